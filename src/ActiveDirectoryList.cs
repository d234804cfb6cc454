using System;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// A directory group as shown in list pickers; equality uses the DN, while sorting uses the
    /// display name.
    /// </summary>
    public class ActiveDirectoryList : IEquatable<ActiveDirectoryList>, IComparable
    {
        /// <summary>
        /// Display Name, from activedirectory name attribute
        /// </summary>
        public string DisplayName = "";

        /// <summary>
        ///  From activedirectory samaccountname attribute
        /// </summary>
        public string Name = "";

        /// <summary>
        /// Distinguished Name, from activedirectory distinguishedName attribute
        /// </summary>
        public string DistinguishedName = "";

        /// <summary>
        /// Email
        /// </summary>
        public string EmailAddress = "";

        public ActiveDirectoryList(string pDistinguishedName)
        {
            DistinguishedName = pDistinguishedName;
        }

        /// <summary>
        /// Overrides the default ToString,
        /// so the display name can appear in box
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Equality uses only the DN, with the same case-sensitive rule as ActiveDirectoryUser.
        /// </summary>
        public bool Equals(ActiveDirectoryList pOther)
        {
            if (ReferenceEquals(pOther, null))
            {
                return false;
            }

            return DistinguishedName == pOther.DistinguishedName;
        }

        /// <summary>
        /// Orders by DisplayName using culture-sensitive string comparison. Any other object type
        /// throws ArgumentException.
        /// </summary>
        public int CompareTo(object pOther)
        {
            if (pOther is ActiveDirectoryList)
            {
                // A null DisplayName on this instance throws NullReferenceException here; a null
                // on the other side sorts first.
                return DisplayName.CompareTo((pOther as ActiveDirectoryList).DisplayName);
            }

            throw new ArgumentException("Object is not a List");
        }
    }
}
