// Stands in for Microsoft's System.DirectoryServices.AccountManagement (PrincipalSearcher, PrincipalSearchResult,
// PrincipalCollection), which Mono does not have. PrincipalSearcher searches the context's base for entries of the
// query filter's class (group or user) whose attributes match the properties set on the filter; "*" means "present".
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearcher
    {
        readonly Principal _queryFilter;

        public PrincipalSearcher(Principal queryFilter)
        {
            _queryFilter = queryFilter;
        }

        public PrincipalSearchResult<Principal> FindAll()
        {
            bool group = _queryFilter is GroupPrincipal;
            string filter = "(&(objectClass=" + (group ? "group" : "user") + ")"
                            + string.Concat(_queryFilter.QueryValues.Where(q => q.Value != null)
                                                .Select(q => "(" + q.Key + "=" + PrincipalContext.Escape(q.Value, false) + ")"))
                            + ")";
            PrincipalContext context = _queryFilter.Context;
            return new PrincipalSearchResult<Principal>(context.FindDns(filter)
                .Select(dn => group ? (Principal)new GroupPrincipal(context, dn) : new UserPrincipal(context, dn)));
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>
    {
        readonly IEnumerable<T> _items;

        internal PrincipalSearchResult(IEnumerable<T> pItems)
        {
            _items = pItems;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PrincipalCollection
    {
        internal PrincipalCollection(int pCount)
        {
            Count = pCount;
        }

        public int Count { get; }
    }
}
