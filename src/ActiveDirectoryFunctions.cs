/*
 * Reads groups and their user members from a domain controller through one shared
 * PrincipalContext. AttachToDc must succeed first, because it builds the _ctx that every lookup
 * below passes to the AccountManagement calls. The group methods run their blocking directory
 * calls inside Task.Run. Most errors are caught and logged, and the caller then gets null, zero or
 * false instead of an exception. Member data is copied into plain ActiveDirectoryUser objects and
 * group data into ActiveDirectoryList objects. The attribute getters from
 * AccountManagementExtensions read the values that the principal types do not expose as
 * properties.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Threading.Tasks;
using System.Linq;
using System.Reflection;
using Calranex.Utility;
using System.Runtime;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public sealed class ActiveDirectoryFunctions
    {
        public string ServerName { get; private set; }


        public string UserName { get; private set; }


        public string Password { get; private set; }

        /// <summary>
        /// Shared context read by every lookup in this class. It is null until AttachToDc succeeds,
        /// and none of the methods check for that before using it.
        /// </summary>
        PrincipalContext _ctx;

        /// <summary>
        /// Starting from empty strings means the connection properties are never null, even before
        /// any attach.
        /// </summary>
        public ActiveDirectoryFunctions()
        {
            ServerName = "";
            UserName = "";
            Password = "";
        }

        /// <summary>
        /// Attach to a DC 
        /// </summary>
        /// <param name="pServerName">DNS format name of Domain Controller</param>
        /// <param name="pUserName">User name to authenticate</param>
        /// <param name="pPassword">Password for Auth</param>
        /// <returns></returns>
        public bool AttachToDc(string pServerName, string pUserName, string pPassword)
        {
            try
            {
                // this could go wrong in may ways, e.g. 
                // service unavailable
                // Logon failure: unknown user name or bad password. 
                _ctx = new PrincipalContext(ContextType.Domain, pServerName, pUserName, pPassword);

                // These are set only after the context constructor has returned, so they describe
                // a context that was actually built.
                ServerName = pServerName;
                UserName = pUserName;
                Password = pPassword;
                Logger.Log("Attached to Domain Controller=" + pServerName + " as user=" + pUserName, true, true, false, true, false, false, false);
                return true;
            }
            catch (Exception ex)
            {
                // Clearing all four values makes the object look unattached after any failure.
                // This also drops a connection that an earlier successful attach had set up.
                _ctx = null;
                ServerName = "";
                UserName = "";
                Password = "";
                Logger.Log("Failed to attached to directory controler:" + pServerName + " authenticating as user="
                                 + pUserName
                                 + ". Error=" + ex.Message + "\n" + ex.InnerException, true, true, false, false, true, false, false);
                return false;
            }
        }




        /// <summary>
        /// Gets members of a group
        /// </summary>
        /// <param name="pListDn">Distinguished name of the group</param>
        /// <returns>The members, or null when the group could not be found or read in full</returns>
        public async Task<List<ActiveDirectoryUser>> GetGroupMembers(string pListDn, bool pRecursive)
        {
            Logger.Log("[Processing group membership details - group DN=" + pListDn + "]", true, true, false, false, false, false, false);
            var memberList = new List<ActiveDirectoryUser>();
            // The lambda captures this flag and writes it inside the task. The await means its
            // final value is the one read when the result is chosen at the end.
            bool bFetched = false;
            Logger.Log("[DEBUG] fetching group by distinguished name", true, true, false, true, false, false, false);
            Logger.FlushLogging();
            // The directory calls block, so they run on a thread-pool task; errors are logged, and
            // the caller gets null unless every member was read.
            await Task.Run(() =>
            {
                GroupPrincipal group = null;

                try
                {
                    // If lookup throws, group stays null and the method returns null.
                    group = GroupPrincipal.FindByIdentity(_ctx, IdentityType.DistinguishedName, pListDn);
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) fetching group principal in GetGroupMembers:" + ex, true, true, false, false, false, false, false);
                }

                if (group != null)
                {
                    try
                    {
                        // lRecordCounter drives the periodic heap dump and progress log and is
                        // reset each time. lTotalCounter counts every member that is enumerated,
                        // whether or not it resolves as a user.
                        int lRecordCounter = 0;
                        int lTotalCounter = 0;
                        Logger.Log("[DEBUG] Group found, fetching members", true, true, false, true, false, false, false);
                        Logger.FlushLogging();
                        // Each member is looked up again as a user, so nested groups and computers,
                        // which do not resolve as users, are skipped.
                        foreach (Principal p in group.GetMembers(pRecursive))
                        {
                            // The member's DN is looked up in the same shared context. A null
                            // result skips the member, but it is still disposed and counted below.
                            UserPrincipal user = UserPrincipal.FindByIdentity(_ctx, IdentityType.DistinguishedName,
                                p.DistinguishedName);
                            if (user != null)
                            {
                                Console.WriteLine("    " + user.Name);
                                // GetProperty returns empty strings for missing attributes, while
                                // values such as VoiceTelephoneNumber come straight from the
                                // UserPrincipal. DistinguishedName is taken from the member
                                // principal p, not from the looked-up user.
                                var aduser = new ActiveDirectoryUser(p.DistinguishedName)
                                {
                                    CompanyName = user.GetCompany(),
                                    BusinessPhoneNumber = user.VoiceTelephoneNumber,
                                    CountryCode = user.GetProperty("countryCode"),
                                    Department = user.GetDepartment(),
                                    DisplayName = user.DisplayName,
                                    EmailAddress = user.EmailAddress,
                                    EmployeeId = user.EmployeeId,
                                    FirstName = user.GivenName,
                                    EmployeeNumber = user.GetProperty("employeeNumber"),
                                    HomePhoneNumber = user.GetHomePhone(),
                                    IpPhoneNumber = user.GetIpPhone(),
                                    LastName = user.Surname,
                                    LogonName = user.GetProperty("userPrincipalName"),
                                    MobilePhoneNumber = user.GetProperty("mobile"),
                                    Ou = user.GetProperty("ou"),
                                    SamName = user.SamAccountName,
                                };
                                memberList.Add(aduser);
                                // Only the copied strings are kept. So this principal, and the
                                // member principal disposed below, are released on each pass
                                // rather than held for the whole group.
                                user.Dispose();
                            }
                            p.Dispose();
                            lRecordCounter++;
                            lTotalCounter++;
                            // The check first passes on the 101st member, because the counter
                            // reaches 101 before it is tested and then restarts at 0. Progress
                            // logs therefore show totals of 101, 202, 303 and so on.
                            if (lRecordCounter > 100)
                            {
                                GlobalItems.DumpHeapInfo();
                                lRecordCounter = 0;
                                Logger.Log("Users loaded from list:" + lTotalCounter, false, true, false, false, false, false, false);
                            }
                        }
                        Logger.Log("Total members fetched for group=" + memberList.Count, false, true, false, false, false, false, false);
                        Logger.FlushLogging();
                        bFetched = true;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("(error) in GetGroupMembers " + ex, true, true, false, false, false, false, false);
                    }
                    // The catch above does not return, so the group is disposed on both the
                    // success path and the error path.
                    group.Dispose();
                    
                    return;
                }
                return;
            });

               return bFetched ? memberList : null;
        }

        /// <summary>
        /// Gets the member count of a group
        /// </summary>
        /// <param name="pListDn">Distinguished name of the group</param>
        /// <returns></returns>
        public async Task<int> GetGroupMemberCount(string pListDn, bool pRecursive)
        {
            Logger.Log("[Processing GetGroupMemberCount - group DN=" + pListDn + "]", true, true, false, false, false, false, false);
            Logger.Log("[DEBUG] fetching group by distinguished name", true, true, false, true, false, false, false);
            Logger.FlushLogging();
            // Counts failed attempts across loop passes. The loop tries at most three times: after
            // the first and second failures it continues, and after the third it logs and returns
            // 0.
            int iTry = 0;
            return await Task.Run(() =>
            {
                // This lookup sits outside any try, so its errors are not retried. They reach the
                // caller through the awaited task. A group that is not found returns 0, the same
                // value as an empty group.
                using (var group = GroupPrincipal.FindByIdentity(_ctx, IdentityType.DistinguishedName,
                    pListDn))
                {
                    if (group != null)
                    {
                        while (true)
                        {
                            try
                            {
                                // ENUMERATING   group.Members can trigger 3013 for large groups 
                                // even in a non-recursive fetch. PrincipalCollection.cs
                                // suggests using the Count property instead, which
                                // is purely an optimisation
                                Logger.Log("[DEBUG] Group found, fetching members", true, true, false, true, false, false, false);
                                Logger.FlushLogging();
                                return group.Members.Count;
                            }
                            catch (Exception ex)
                            {
                                iTry++;
                                if (iTry < 3)
                                {
                                    continue;
                                }
                                Logger.Log("(error) in GetGroupMemberCount " + ex, true, true, false, false, false, false, true);
                                return 0;
                            }
                        }
                    }
                }

                return 0;
            });
        }

        /// <summary>
        /// Gets a List of all visible Associated Lists 
        /// </summary>
        /// <returns></returns>
        public async Task<List<ActiveDirectoryList>> GetNestedGroups(bool bIncludeListsWithNoDisplayName = true, bool pIncludeListsWithEmptyEmailAddress = true, bool pIncludeListsWithEmptyDescriptions = true)
        {
            Logger.Log("[DEBUG] Entering GetNestedGroups", true, true, false, true, false, false, false);
            var groupList = new List<ActiveDirectoryList>();
            return await Task.Run(() =>
            {
                try
                {
                    // An unsaved GroupPrincipal used as a query-by-example filter. Only the
                    // properties set on it become search conditions, so with every include flag
                    // left true it matches all groups the context can see.
                    var groupFilter = new GroupPrincipal(_ctx);
                    // prune filters to remove data that we don't wish to see in visible all-list set 
                    if (!bIncludeListsWithNoDisplayName)
                    {
                        groupFilter.DisplayName = "*"; // ensures list has display name
                    }
                    if (!pIncludeListsWithEmptyDescriptions)
                    {
                        // The same wildcard idea as the display name: only groups that have some
                        // description value match.
                        groupFilter.Description = "*";
                    }
                    Logger.Log("[DEBUG] Starting group filter request", true, true, false, true, false, false, false);
                    Logger.FlushLogging();
                    var search = new System.DirectoryServices.AccountManagement.PrincipalSearcher(groupFilter);
                    Logger.Log("[DEBUG] group filter request complete, getting FindAll filter from principalsearcher interface", true, true, false, true, false, false, false);
                    Logger.FlushLogging();

                    var blFirstTime = true;
                    // Errors raised while the results are being enumerated land in the catch
                    // below, just like errors from building the searcher.
                    foreach (Principal lista in search.FindAll())
                    {
                        // The email condition is checked here, per result, because it was not put
                        // into the search filter. With the default true every found group is kept;
                        // with false, only groups whose mail attribute is non-empty are kept.
                        if (pIncludeListsWithEmptyEmailAddress || !string.IsNullOrEmpty(lista.GetEmail()))
                        {
                            var adList = new ActiveDirectoryList(lista.DistinguishedName);
                            // blFirstTime only gates the one-off debug logs around the first kept
                            // group. It is cleared after that group is added, so groups dropped by
                            // the email filter never clear it.
                            if (blFirstTime)
                            {
                                Logger.Log("[DEBUG] First ActiveDirectoryList instance created", true, true, false, true, false, false, false);
                                Logger.FlushLogging();
                            }

                            adList.DisplayName = lista.DisplayName;
                            // Reads mail directly, the same attribute that GetEmail reads, so a
                            // missing address becomes an empty string.
                            adList.EmailAddress = lista.GetProperty("mail");
                            adList.Name = lista.Name;

                            if (blFirstTime)
                            {

                                Logger.Log("[DEBUG] First List details added to ActiveDirectoryList instance", true, true, false, true, false, false, false);
                                Logger.FlushLogging();
                            }

                            groupList.Add(adList);
                            if (blFirstTime)
                            {
                                Logger.Log("[DEBUG] First list added to group pGroupList return structure", true, true, false, true, false, false, false);
                                Logger.FlushLogging();
                                blFirstTime = false;
                            }
                        }

                    }
                    Logger.Log("[DEBUG] full results list constructed for " + groupList.Count + " lists, returning...", true, true, false, true, false, false, false);
                    Logger.FlushLogging();
                }
                catch (Exception ex)
                {
                    Logger.Log("(error) in GetNestedGroups:" + ex, true, true, false, false, false, false, false);
                    // A search that fails partway returns null, not the groups gathered before it.
                    return null;
                }
                return groupList;
            });
        }

        /// <summary>
        /// Get info for a single group only
        /// </summary>
        /// <param name="pGroupDn"></param>
        /// <param name="pAdList"></param>
        /// <returns></returns>
        public bool GetGroupInfo(string pGroupDn, out ActiveDirectoryList pAdList)
        {
            // An out parameter must be assigned on every path, so this is done before any check.
            // After a false return the caller still holds an object with only the DN and empty
            // names.
            pAdList = new ActiveDirectoryList(pGroupDn);

            if (string.IsNullOrEmpty(pGroupDn))
            {
                Logger.Log("(error) empty GroupDN passed to GetGroupInfo on ActiveDirectoryFunctions.cs", true, true, false, false, false, false, false);
                return false;
            }
            try
            {
                // Unlike the group methods, this runs synchronously on the caller's thread. A
                // missing group and a failed lookup both end in a logged false.
                GroupPrincipal lista = GroupPrincipal.FindByIdentity(_ctx, IdentityType.DistinguishedName, pGroupDn);

                if (lista == null)
                {
                    Logger.Log("(error) could not find group by DN=" + pGroupDn, true, true, false, false, false, false, false);
                    return false;
                }

                pAdList.DisplayName = lista.DisplayName;
                pAdList.EmailAddress = lista.GetEmail();
                pAdList.Name = lista.Name;
                lista.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Log("(error) getting group in fo in GetGroupInfo on ActiveDirectoryFunctions.cs:" + ex, true, true, false, false, false, false, false);
                return false;
            }
            // True only when the group was found and its three display fields were copied into
            // pAdList.
            return true;
        }

    }
}
