// Stands in for Microsoft's System.DirectoryServices.AccountManagement (PrincipalContext, ContextType, IdentityType),
// which Mono does not have; works over Mono's System.DirectoryServices against an LDAP server (slapd, stubs/ldap).
// The server is "host[:port]" (port 389 when none is given). The login is either a full DN (it holds "=") or a
// sAMAccountName / userPrincipalName (a "DOMAIN\" prefix is dropped), which is looked up anonymously among the
// objectClass=user entries to find the DN to bind with. The base DN is the RootDSE's first namingContexts.
// A bad login, an empty password or an unreachable server throws, as the constructor does against AD.
using System.Collections.Generic;
using System.Security.Authentication;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Domain = 1
    }

    public enum IdentityType
    {
        DistinguishedName = 3
    }

    public class PrincipalContext
    {
        readonly string _server;
        string _user;
        string _password;
        string _baseDn = "";

        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            _server = name.Contains(":") ? name : name + ":389";
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                throw new AuthenticationException("Logon failure: unknown user name or bad password.");
            }
            _baseDn = Search("", SearchScope.Base, "(objectClass=*)", "namingContexts")[0].Properties["namingContexts"][0].ToString();

            if (userName.Contains("="))
            {
                _user = userName;
            }
            else
            {
                string login = userName.Substring(userName.IndexOf('\\') + 1);
                // msuser's sAMAccountName and userPrincipalName have no equality rule, so they are compared here
                foreach (SearchResult r in Search(_baseDn, SearchScope.Subtree, "(objectClass=user)", "entryDN", "sAMAccountName", "userPrincipalName"))
                {
                    if (Matches(r, "sAMAccountName", login) || Matches(r, "userPrincipalName", login))
                    {
                        _user = r.Properties["entryDN"][0].ToString();
                    }
                }
                if (_user == null)
                {
                    throw new AuthenticationException("Logon failure: unknown user name or bad password.");
                }
            }
            _password = password;
            // the first search with the credentials binds, and throws on a bad password
            Search(_baseDn, SearchScope.Base, "(objectClass=*)", "entryDN");
        }

        static bool Matches(SearchResult pResult, string pAttribute, string pValue)
        {
            return pResult.Properties.Contains(pAttribute)
                   && string.Equals(pResult.Properties[pAttribute][0].ToString(), pValue, StringComparison.OrdinalIgnoreCase);
        }

        internal DirectoryEntry Entry(string pDn)
        {
            return new DirectoryEntry("LDAP://" + _server + "/" + pDn, _user, _password);
        }

        internal List<SearchResult> Search(string pRootDn, SearchScope pScope, string pFilter, params string[] pAttributes)
        {
            var list = new List<SearchResult>();
            var root = Entry(pRootDn);
            var searcher = new DirectorySearcher(root, pFilter, pAttributes, pScope);
            try
            {
                foreach (SearchResult r in searcher.FindAll())
                {
                    list.Add(r);
                }
            }
            finally
            {
                Close(searcher);
                Close(root);
            }
            return list;
        }

        /// <summary>
        /// Disposes, ignoring the NullReferenceException that Mono's LDAP library now and then
        /// throws while closing a connection whose work is done.
        /// </summary>
        internal static void Close(IDisposable pDisposable)
        {
            try
            {
                pDisposable?.Dispose();
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// DNs of the entries under the base that match the filter.
        /// </summary>
        internal List<string> FindDns(string pFilter)
        {
            var dns = new List<string>();
            foreach (SearchResult r in Search(_baseDn, SearchScope.Subtree, pFilter, "entryDN"))
            {
                dns.Add(r.Properties["entryDN"][0].ToString());
            }
            return dns;
        }

        /// <summary>
        /// The entry's structural AD class ("group" or "user"), or null when it is neither or is absent.
        /// </summary>
        internal string ClassOf(string pDn)
        {
            foreach (SearchResult r in Search(_baseDn, SearchScope.Subtree, "(entryDN=" + Escape(pDn, true) + ")", "objectClass"))
            {
                foreach (object c in r.Properties["objectClass"])
                {
                    if (string.Equals(c.ToString(), "group", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(c.ToString(), "user", StringComparison.OrdinalIgnoreCase))
                    {
                        return c.ToString().ToLowerInvariant();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Escapes a value for an LDAP filter (RFC 4515); pEscapeStar false keeps "*" as a wildcard.
        /// </summary>
        internal static string Escape(string pValue, bool pEscapeStar)
        {
            string s = pValue.Replace("\\", "\\5c").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
            return pEscapeStar ? s.Replace("*", "\\2a") : s;
        }
    }
}
