// Stands in for Microsoft's System.DirectoryServices.AccountManagement (Principal, UserPrincipal, GroupPrincipal),
// which Mono does not have. A principal found in the directory reads its attributes from a DirectoryEntry filled
// through the context's connection; a principal made with new GroupPrincipal(context) is a query-by-example filter whose
// set properties PrincipalSearcher turns into LDAP filter terms ("*" meaning "present").
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal : IDisposable
    {
        internal readonly PrincipalContext Context;
        internal readonly Dictionary<string, string> QueryValues = new Dictionary<string, string>();
        readonly DirectoryEntry _entry;

        internal Principal(PrincipalContext pContext, string pDn)
        {
            Context = pContext;
            DistinguishedName = pDn;
            if (pDn != null)
            {
                _entry = pContext.Entry(pDn);
            }
        }

        public string DistinguishedName { get; }

        public string Name => Get("cn");

        public string SamAccountName => Get("sAMAccountName");

        public string DisplayName
        {
            get => Get("displayName");
            set => QueryValues["displayName"] = value;
        }

        public string Description
        {
            get => Get("description");
            set => QueryValues["description"] = value;
        }

        internal string Get(string pAttribute)
        {
            if (_entry == null)
            {
                return QueryValues.TryGetValue(pAttribute, out string v) ? v : null;
            }
            return _entry.Properties.Contains(pAttribute) ? _entry.Properties[pAttribute][0].ToString() : null;
        }

        internal PropertyValueCollection GetAll(string pAttribute)
        {
            return _entry.Properties[pAttribute];
        }

        public object GetUnderlyingObject()
        {
            return _entry;
        }

        /// <summary>
        /// The body is empty in this stub; the real Principal.Dispose releases the underlying
        /// directory objects.
        /// </summary>
        public void Dispose()
        {
            // the entry holds no connection (see PrincipalContext.Entry)
        }

        /// <summary>
        /// The DN when an entry of that class has it, else null.
        /// </summary>
        internal static string Find(PrincipalContext pContext, string pObjectClass, string pDn)
        {
            List<string> dns = pContext.FindDns("(&(objectClass=" + pObjectClass + ")(entryDN=" + PrincipalContext.Escape(pDn, true) + "))");
            return dns.Count > 0 ? dns[0] : null;
        }
    }

    public class UserPrincipal : Principal
    {
        internal UserPrincipal(PrincipalContext pContext, string pDn) : base(pContext, pDn)
        {
        }

        /// <summary>
        /// identityType is ignored in this stub, so identityValue is always taken as a
        /// distinguished name; the real FindByIdentity reads identityValue according to
        /// identityType.
        /// </summary>
        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            string dn = Find(context, "user", identityValue);
            return dn == null ? null : new UserPrincipal(context, dn);
        }

        public string GivenName => Get("givenName");

        public string Surname => Get("sn");

        public string EmailAddress => Get("mail");

        public string EmployeeId => Get("employeeID");

        public string VoiceTelephoneNumber => Get("telephoneNumber");
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) : base(context, null)
        {
        }

        internal GroupPrincipal(PrincipalContext pContext, string pDn) : base(pContext, pDn)
        {
        }

        /// <summary>
        /// As in UserPrincipal.FindByIdentity, this stub ignores identityType and takes
        /// identityValue as a distinguished name, unlike the real class.
        /// </summary>
        public static GroupPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            string dn = Find(context, "group", identityValue);
            return dn == null ? null : new GroupPrincipal(context, dn);
        }

        /// <summary>
        /// The direct members (the member attribute's values).
        /// </summary>
        public PrincipalCollection Members => new PrincipalCollection(GetAll("member").Count);

        /// <summary>
        /// Direct members; with recursive, the users of nested groups instead of the groups, each once.
        /// </summary>
        public PrincipalSearchResult<Principal> GetMembers(bool recursive)
        {
            var found = new List<Principal>();
            AddMembers(this, recursive, found, new HashSet<string>(StringComparer.OrdinalIgnoreCase) { DistinguishedName });
            return new PrincipalSearchResult<Principal>(found);
        }

        void AddMembers(GroupPrincipal pGroup, bool pRecursive, List<Principal> pFound, HashSet<string> pSeen)
        {
            foreach (object m in pGroup.GetAll("member"))
            {
                string dn = m.ToString();
                if (!pSeen.Add(dn))
                {
                    continue;
                }
                string objectClass = Context.ClassOf(dn);
                if (objectClass == "user")
                {
                    pFound.Add(new UserPrincipal(Context, dn));
                }
                else if (objectClass == "group" && !pRecursive)
                {
                    pFound.Add(new GroupPrincipal(Context, dn));
                }
                else if (objectClass == "group")
                {
                    using (var nested = new GroupPrincipal(Context, dn))
                    {
                        AddMembers(nested, true, pFound, pSeen);
                    }
                }
            }
        }
    }
}
