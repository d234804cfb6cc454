// Stands in for Microsoft's System.DirectoryServices.AccountManagement (PrincipalContext, ContextType, IdentityType),
// which Mono does not have; works over Mono's LDAP library (Novell.Directory.Ldap) against an LDAP server (slapd, stubs/ldap).
// The server is "host[:port]" (port 389 when none is given). The login is either a full DN (it holds "=") or a
// sAMAccountName / userPrincipalName (a "DOMAIN\" prefix is dropped), which is looked up anonymously among the
// objectClass=user entries to find the DN to bind with. The base DN is the RootDSE's first namingContexts.
// A bad login, an empty password or an unreachable server throws, as the constructor does against AD.
using System.Collections.Generic;
using System.Reflection;
using System.Security.Authentication;
using Novell.Directory.Ldap;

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
        // One bound connection per server and login, kept for the process: Mono's LDAP library aborts a
        // connection's reader thread when the connection is closed or finalized, which now and then
        // crashes the runtime, so connections are reused rather than closed.
        static readonly Dictionary<string, LdapConnection> Connections = new Dictionary<string, LdapConnection>();

        readonly string _server;
        readonly string _user;
        readonly string _password;
        readonly LdapConnection _connection;
        readonly string _baseDn;

        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            _server = name.Contains(":") ? name : name + ":389";
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                throw new AuthenticationException("Logon failure: unknown user name or bad password.");
            }
            LdapConnection anonymous = Connect(_server, "", "");
            _baseDn = Search(anonymous, "", LdapConnection.SCOPE_BASE, "(objectClass=*)", "namingContexts")[0].getAttribute("namingContexts").StringValue;

            if (userName.Contains("="))
            {
                _user = userName;
            }
            else
            {
                string login = userName.Substring(userName.IndexOf('\\') + 1);
                // msuser's sAMAccountName and userPrincipalName have no equality rule, so they are compared here
                foreach (LdapEntry e in Search(anonymous, _baseDn, LdapConnection.SCOPE_SUB, "(objectClass=user)", "sAMAccountName", "userPrincipalName"))
                {
                    if (Matches(e, "sAMAccountName", login) || Matches(e, "userPrincipalName", login))
                    {
                        _user = e.DN;
                    }
                }
                if (_user == null)
                {
                    throw new AuthenticationException("Logon failure: unknown user name or bad password.");
                }
            }
            _password = password;
            // binding throws on a bad password
            _connection = Connect(_server, _user, _password);
        }

        static LdapConnection Connect(string pServer, string pDn, string pPassword)
        {
            string key = pServer + "\n" + pDn + "\n" + pPassword;
            lock (Connections)
            {
                LdapConnection connection;
                if (Connections.TryGetValue(key, out connection) && connection.Connected)
                {
                    return connection;
                }
                int colon = pServer.LastIndexOf(':');
                connection = new LdapConnection();
                connection.Connect(pServer.Substring(0, colon), int.Parse(pServer.Substring(colon + 1)));
                if (pDn.Length > 0)
                {
                    connection.Bind(LdapConnection.Ldap_V3, pDn, pPassword);
                }
                Connections[key] = connection;
                return connection;
            }
        }

        static bool Matches(LdapEntry pEntry, string pAttribute, string pValue)
        {
            LdapAttribute attribute = pEntry.getAttribute(pAttribute);
            return attribute != null && string.Equals(attribute.StringValue, pValue, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A DirectoryEntry for the DN whose properties are already read, so it needs no connection of its own.
        /// </summary>
        internal DirectoryEntry Entry(string pDn)
        {
            var entry = new DirectoryEntry("LDAP://" + _server + "/" + pDn, _user, _password);
            var properties = (PropertyCollection)Activator.CreateInstance(typeof(PropertyCollection), true);
            foreach (LdapEntry e in Search(_connection, pDn, LdapConnection.SCOPE_BASE, "(objectClass=*)"))
            {
                foreach (LdapAttribute attribute in e.getAttributeSet())
                {
                    properties[attribute.Name].AddRange(attribute.StringValueArray);
                }
            }
            typeof(DirectoryEntry).GetField("_Properties", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entry, properties);
            GC.SuppressFinalize(entry);
            return entry;
        }

        static List<LdapEntry> Search(LdapConnection pConnection, string pRootDn, int pScope, string pFilter, params string[] pAttributes)
        {
            var list = new List<LdapEntry>();
            lock (pConnection)
            {
                LdapSearchResults results = pConnection.Search(pRootDn, pScope, pFilter, pAttributes.Length == 0 ? null : pAttributes, false);
                while (results.hasMore())
                {
                    list.Add(results.next());
                }
            }
            return list;
        }

        /// <summary>
        /// DNs of the entries under the base that match the filter.
        /// </summary>
        internal List<string> FindDns(string pFilter)
        {
            var dns = new List<string>();
            foreach (LdapEntry e in Search(_connection, _baseDn, LdapConnection.SCOPE_SUB, pFilter, "1.1"))
            {
                dns.Add(e.DN);
            }
            return dns;
        }

        /// <summary>
        /// The entry's structural AD class ("group" or "user"), or null when it is neither or is absent.
        /// </summary>
        internal string ClassOf(string pDn)
        {
            foreach (LdapEntry e in Search(_connection, _baseDn, LdapConnection.SCOPE_SUB, "(entryDN=" + Escape(pDn, true) + ")", "objectClass"))
            {
                foreach (string c in e.getAttribute("objectClass").StringValueArray)
                {
                    if (string.Equals(c, "group", StringComparison.OrdinalIgnoreCase)
                        || string.Equals(c, "user", StringComparison.OrdinalIgnoreCase))
                    {
                        return c.ToLowerInvariant();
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
