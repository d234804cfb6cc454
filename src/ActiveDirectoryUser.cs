using System;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// A directory user flattened to strings; every field starts as an empty string so unset
    /// attributes read as empty, not null.
    /// </summary>
    public class ActiveDirectoryUser : IEquatable<ActiveDirectoryUser>
    {
        /// <summary>
        /// First name, from activedirectory givenname attribute
        /// </summary>
        public string FirstName = "";

        /// <summary>
        /// Last name, from activedirectory sn attribute
        /// </summary>
        public string LastName = "";

        /// <summary>
        /// Display Name, from activedirectory name attribute
        /// </summary>
        public string DisplayName = "";

        /// <summary>
        /// Company Name, LDAP company attribute
        /// </summary>
        public string CompanyName = "";

        /// <summary>
        /// Country Name, LDAP country attribute
        /// </summary>
        public string CountryCode = "";

        /// <summary>
        /// Department, LDAP department attribute
        /// </summary>
        public string Department = "";

        /// <summary>
        /// Sam name, LDAP sAMAccountName attribute
        /// </summary>
        public string SamName = "";

        /// <summary>
        /// Logon name, LDAP userPrincipalName attribute
        /// </summary>
        public string LogonName = "";

        /// <summary>
        /// Email
        /// </summary>
        public string EmailAddress = "";

        /// <summary>
        /// VoicePhone
        /// </summary>
        public string BusinessPhoneNumber = "";

        /// <summary>
        /// Home Phone
        /// </summary>
        public string HomePhoneNumber = "";

        /// <summary>
        /// Mobile Phone
        /// </summary>	
        public string MobilePhoneNumber = "";

        /// <summary>
        /// IP Phone
        /// </summary>
        public string IpPhoneNumber = "";

        /// <summary>
        /// Distinguished Name
        /// </summary>
        public string DistinguishedName = "";

        /// <summary>
        /// Employee Id
        /// </summary>
        public string EmployeeId = "";

        /// <summary>
        /// Employee Number
        /// </summary>
        public string EmployeeNumber = "";

        /// <summary>
        /// OU
        /// </summary>
        public string Ou = "";

        /// <summary>
        /// Only the distinguished name is set here; the other fields are filled by object
        /// initialisers after construction.
        /// </summary>
        public ActiveDirectoryUser(string pDistinguishedName)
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
            return DisplayName;
        }

        /// <summary>
        /// Identity is the distinguished name alone, so two instances with different contact
        /// details but the same DN are equal.
        /// </summary>
        public bool Equals(ActiveDirectoryUser other)
        {
            //Check whether the compared object is null.
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // The comparison is ordinal and case-sensitive, so DNs that differ only in letter case
            // count as different users.
            return DistinguishedName == other.DistinguishedName;
        }

        /// <summary>
        /// Hashes what Equals compares, so equal users meet in hash sets, Distinct and Union.
        /// </summary>
        public override int GetHashCode()
        {
            return DistinguishedName == null ? 0 : DistinguishedName.GetHashCode();
        }

        /// <summary>
        /// Builds one line per attribute with the label right-aligned to 15 characters, e.g. "
        /// DN: CN=x". Labels longer than 15, such as "Employee number", are not truncated and push
        /// that line's value to the right.
        /// </summary>
        public string DisplayAllAttributes()
        {
            return string.Format("{0,15}: {1}", "DN", DistinguishedName + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "First name", FirstName + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Last name", LastName + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Company name", CompanyName + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Country code", CountryCode + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Department", Department + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Logon ID", SamName + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Logon name", LogonName + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Employee ID", EmployeeId + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Employee number", EmployeeNumber + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Email address", EmailAddress + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Home phone", HomePhoneNumber + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Business phone", BusinessPhoneNumber + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "IP phone", IpPhoneNumber + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "Mobile phone", MobilePhoneNumber + Environment.NewLine)
                   + string.Format("{0,15}: {1}", "OU", Ou + Environment.NewLine);
        }
    }
}
