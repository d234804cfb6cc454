/*
 * Extension methods that read one named attribute from the DirectoryEntry behind a Principal and
 * return it as a string. The named getters only pass a fixed attribute name to GetProperty, so
 * they all return an empty string in the same cases it does.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public static class AccountManagementExtensions
    {
        public static string GetProperty(this Principal principal, string property)
        {
            DirectoryEntry directoryEntry = principal.GetUnderlyingObject() as DirectoryEntry;
            // Both checks must pass before indexing. A principal whose underlying object is not a
            // DirectoryEntry, or which lacks the attribute, yields string.Empty rather than null,
            // so callers can test the result with IsNullOrEmpty.
            return directoryEntry != null && directoryEntry.Properties.Contains(property)
                ? directoryEntry.Properties[property].Value.ToString()
                : string.Empty;
        }

        public static string GetCompany(this Principal principal)
        {
            return principal.GetProperty("company");
        }

        public static string GetDepartment(this Principal principal)
        {
            return principal.GetProperty("department");
        }

        public static string GetHomePhone(this Principal principal)
        {
            return principal.GetProperty("homePhone");
        }

        public static string GetIpPhone(this Principal principal)
        {
            return principal.GetProperty("ipPhone");
        }

        public static string GetEmail(this Principal principal)
        {
            return principal.GetProperty("mail");
        }
    }
}
