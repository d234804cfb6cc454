/*
 * Matches Active Directory users to Connection users or contacts by turning text rule sets into
 * Informix SQL queries, and reads, adds and removes distribution list members and SMTP proxy
 * addresses. AttachToDb must be called first. It stores the database object in a static field, and
 * every other public method checks that object and its open connection before doing anything.
 * FillConnectionUsersFromAdUserList tries each AD user against each rule set through
 * EvaluateRuleSet. That method asks GenerateWhereClause for FROM and WHERE text, and
 * GenerateWhereClause builds that text from the parsing helpers and GetPropertyMappingWhereClause.
 * Radio buttons on Page4b_SelectMemberSyncOptions decide whether users, contacts or both are
 * searched. The add and remove methods call stored procedures, and they treat an alias starting
 * with VPIM_ as a contact.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading.Tasks;
using Calranex.Utility;
using IBM.Data.Informix;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// All state lives in two static members, so every caller in the process shares one attached
    /// database object and one sleep setting.
    /// </summary>
    public static class ConnectionListFunctions
    {
        // Uses the ODBC connection that is created through the ConnectionServer class.
        private static ConnectionAdoNetDatabaseFunctions _dbFunctions;

        /// <summary>
        /// Milliseconds passed to Thread.Sleep before each user query in EvaluateRuleSet. Every
        /// successful AttachToDb resets it to 5, so any value set earlier is overwritten by
        /// attaching.
        /// </summary>
        public static int SleepTimeForExecutionPriority { get; set; }

        /// <summary>
        /// Passing null clears a previously attached object and returns false, so a failed attach
        /// also detaches. The connection state is not checked here; each later call checks it.
        /// </summary>
        public static bool AttachToDb(ConnectionAdoNetDatabaseFunctions pDbFunctions)
        {
            if (pDbFunctions == null)
            {
                _dbFunctions = null;
                return false;
            }

            _dbFunctions = pDbFunctions;

            SleepTimeForExecutionPriority = 5;

            return true;
        }

        // Fills pMemberList with the Connection users who are members of the given list. If this list has groups, the parameter pRecursive will
        // determine if the sublists should also be processed.
        public static void GetGroupMembers(string pListObjectId, bool pRecursive, ref List<ConnectionUser> pMemberList)
        {
            Logger.Log("[debug] Entering GetGroupMembers on ConnectionListFunctions.cs", true);

            // Bails out with an empty result if the attach step was skipped or the connection has
            // closed.
            if ((_dbFunctions == null) ||
                (_dbFunctions.GetIfxConnectionStatus() != ConnectionState.Open))
            {
                Logger.Log("(error) _dbFunctions interface has not been established in GetGroupMembers on ConnectionListfunctions.cs");
                return;
            }

            Logger.Log("[Processing group membership details - group objectID=" + pListObjectId + "]");

            if (pMemberList == null)
            {
                Logger.Log(
                    "(error) null pMemberList parameter passed to GetGroupMembers on ActiveDirectoryFunctions.cs");
                return;
            }

            DataSet dsListInfo;
            // The list ID is bound to the single ? placeholder from the object array.
            // IsUserTemplate=0 leaves template rows out of the member set.
            var result = _dbFunctions.FillDataSetBlocking(
                   "SELECT * FROM vw_DistributionListMember WHERE IsUserTemplate=0 AND DistributionListObjectID=?",
                   out dsListInfo, false, new object[] { pListObjectId });

            if (!result.Successful)
            {
                Logger.Log(
                    "(error) fetching dataset for list members in GetGroupMembers for ObjectID=" + pListObjectId +
                    ", error=" + result.ErrorDetails);
                return;
            }

            // Each row is tested in a fixed order: nested list ID first, then global user ID, then
            // contact ID. A row with all three empty adds nothing.
            foreach (DataRow row in dsListInfo.Tables[0].Rows)
            {
                if (!string.IsNullOrEmpty(row["MemberDistributionListObjectID"].ToString()))
                {
                    // This subscriber is a distribution list member, so recursively call this function if the
                    // pRecursive value is set.
                    if (pRecursive)
                    {
                        // Nested members go into the same pMemberList and pass through the same
                        // Contains check, so a user reached through two sub-lists is added once,
                        // as far as ConnectionUser equality treats the entries as equal.
                        GetGroupMembers(row["MemberDistributionListObjectID"].ToString(), true, ref pMemberList);
                    }
                    continue;
                }

                // Assuming the member is either user or contact,
                // Check whether the member is UserObject or ContactObject. If it's the subscriber, then the column MemberGlobalUserObjectID 
                // will contain its object ID else there will be a contact's object ID in MemberContactObjectId column.
 
                if (!string.IsNullOrEmpty(row["MemberGlobalUserObjectID"].ToString()))
                {
                    // The user's object ID comes from MemberGlobalUserObjectID and its alias from
                    // the view's Alias column.
                    var newMemberUser = new ConnectionUser(row["MemberGlobalUserObjectID"].ToString());
                    newMemberUser.Alias = row["Alias"].ToString();
                    if (!pMemberList.Contains(newMemberUser))
                    {
                        pMemberList.Add(newMemberUser);
                    }
                }
                else if(!string.IsNullOrEmpty(row["MemberContactObjectId"].ToString()))
                {
                    // Contacts land in the same list as users. Later add and remove calls tell
                    // them apart only by whether the alias starts with VPIM_.
                    var newMemberUser = new ConnectionUser(row["MemberContactObjectId"].ToString());
                    newMemberUser.Alias = row["Alias"].ToString();
                    if(!pMemberList.Contains(newMemberUser))
                    {
                        pMemberList.Add(newMemberUser);
                    }
                }
            }

            dsListInfo.Dispose();

        } // GetGroupMembers

        // Takes as input a list of AD users, and the list of search criteria.
        // It takes each value from the AD users list and evaluates the search criteria to see if
        // there is a Connection match.  If there is, a Connection user is added to the return list.
        public static async Task<List<ConnectionUser>> FillConnectionUsersFromAdUserList(List<ActiveDirectoryUser> pAdUserList, List<string> pSearchCriteria)
        {
            // Returned unchanged (empty) when not attached. Each AD user adds at most one entry,
            // but two AD users matching the same Connection user add it twice, because nothing
            // checks for duplicates here.
            List<ConnectionUser> cxnUsersFromAdUserList = new List<ConnectionUser>();
            Logger.Log("[debug] Entering FillConnectionUsersFromAdUserList on ConnectionListFunctions.cs", true);

            if ((_dbFunctions == null) ||
                (_dbFunctions.GetIfxConnectionStatus() != ConnectionState.Open))
            {
                Logger.Log("(error) _dbFunctions interface has not been established in FillConnectionUsersFromAdUserList on ConnectionListfunctions.cs");
                return cxnUsersFromAdUserList;
            }

            // The whole loop runs on a thread-pool thread, so the awaiting caller is not blocked
            // while the many blocking queries run.
            await Task.Run(() =>
            {
                int iterationCounter = 0;
                int userCounter = 0;

                foreach (ActiveDirectoryUser currAdUser in pAdUserList)
                {
                    iterationCounter++;
                    userCounter++;

                    // The counter resets to 0 once it passes 100. The connection is therefore
                    // cycled when processing users 101, 202, 303 and so on, and userCounter logs
                    // that running total, e.g. 101.
                    if (iterationCounter > 100)
                    {
                        iterationCounter = 0;
                        Logger.Log("Cycling ODBC connection to release memory");
                        _dbFunctions.CycleDatabaseConnection();
                        GlobalItems.DumpHeapInfo();
                        Logger.Log("Users from AD list processed:" + userCounter);
                    }

                    // since we are processing a set of rules here, we are going under the assumption that each individual rule inside pSearchCriteria
                    // collection is an OR clause. --the switch to Page4b_SelectMemberSyncOptions:IncludeContact and IncludeUsers is based upon this assumption.

                    bool bMatched = false;
                    // Rule sets act as alternatives. The first one that yields a match wins, and
                    // the break skips the remaining rule sets for that AD user.
                    foreach (string currSearchCriteria in pSearchCriteria)
                    {
                        ConnectionUser cxnMatch;
                        // EvaluateRuleSet returns true only for an unambiguous single match;
                        // conflicts and failures both come back false and count as no match.
                        if (EvaluateRuleSet(currSearchCriteria, currAdUser, out cxnMatch))
                        {
                            Logger.Log("Connection directory match found for AD user:" + currAdUser.SamName + " = " + cxnMatch.Alias + ", using ruleset=" + currSearchCriteria);
                            cxnUsersFromAdUserList.Add(cxnMatch);
                            bMatched = true;
                            break;
                        }
                    }
                    if (!bMatched)
                    {
                        Logger.Log("[debug] No Connection directory match found for AD user:" + currAdUser.SamName, true);
                    }
                }
            });

            return cxnUsersFromAdUserList;
        }

        // Takes an enclosing rule set and an AD user object, and checks to see if there is a
        // user on the Connection system that matches the rules.  If there is, the method returns
        // true and passes back the Connection user object.
        private static bool EvaluateRuleSet(string pRuleSet, ActiveDirectoryUser pAdUser, out ConnectionUser pNewCxnUser)
        {
            // bFound is the single result flag. The user section may set it, and the contact
            // section may set or clear it.
            bool bFound = false;
            pNewCxnUser = null;

            Logger.Log("[debug] Entering ConstructSQLQueryFromRuleSet on ConnectionListFunctions.cs", true);


            DataSet dsVPIM = new DataSet();//to store the matches returned by the current query
            // Holds the user matches, or an empty table of the same shape, for comparison with the
            // contact counts. It starts with no tables and gets its table from a Clone or Copy
            // below.
            DataSet dsUser = new DataSet();//to store all Users matches on Connection

            string currQuery;

            try
            {
                // Generating where clause for User matches on Connection
                if (!Page4b_SelectMemberSyncOptions.Default.radioIncludeContactsMemberOnly.Checked)
                {
                    string strFromClause;
                    string strWhereClause;

                    // With vw_GlobalUser_Admin as the base view, the helper views are joined on
                    // global user columns. A rule set that cannot be turned into SQL returns false
                    // before any query runs.
                    if (!GenerateWhereClause(pRuleSet, pAdUser, "vw_GlobalUser_Admin", out strFromClause, out strWhereClause))
                    {
                        return false;
                    }

                    // GROUP BY ObjectID and Alias collapses the repeated rows that joins to
                    // extension, proxy address or alternate name views produce. For example, a
                    // user with two extensions that both match gives two joined rows but one
                    // group, so one match.
                    currQuery =
                        string.Format(
                            "SELECT vw_GlobalUser_Admin.ObjectID, vw_GlobalUser_Admin.Alias FROM {0} WHERE {1} GROUP BY vw_GlobalUser_Admin.ObjectID, vw_GlobalUser_Admin.Alias",
                            strFromClause, strWhereClause);

                    Logger.Log("[debug] SQL query for EvaluateRuleSet=" + currQuery, true);

                    System.Threading.Thread.Sleep(SleepTimeForExecutionPriority);    //in place to ensure that the UI in some cases isn't starved for resources to complete.

                    // This query has no placeholders. The AD values are already embedded as
                    // literals by GetPropertyMappingWhereClause.
                    DbFetchResult userFetchResult = _dbFunctions.FillDataSetBlocking(currQuery, out dsVPIM);


                    // When contacts are also searched, dsUser becomes an empty table with the user
                    // result's columns. The contact checks then see zero user rows unless the
                    // users-and-contacts option copies real rows in below.
                    if (!Page4b_SelectMemberSyncOptions.Default.radioIncludeUserMemberOnly.Checked)
                    {               //Empty copy of the user result structure, compared against the contact matches below
                        dsUser = dsVPIM.Clone();
                    }

                    if (dsVPIM == null)
                    {
                        return false;
                    }

                    if (!userFetchResult.Successful)
                    {
                        Logger.Log("(error) fetching user match in EvaluateRuleSet, error=" + userFetchResult.ErrorDetails +
                                   "\n\rQuery=" + currQuery);
                        return false;
                    }

                    // Exactly one user row is accepted here. Under the users-and-contacts option
                    // the contact section can still clear bFound if contacts also match; with zero
                    // contact rows the user match stands.
                    if (dsVPIM.Tables[0].Rows.Count == 1)
                    {              // Set Bfound to true for single CxN user match
                        bFound = true;
                        pNewCxnUser = new ConnectionUser(dsVPIM.Tables[0].Rows[0]["objectid"].ToString(),
                                                         dsVPIM.Tables[0].Rows[0]["alias"].ToString());
                        // process conflicts for users 
                    }
                    else if (!Page4b_SelectMemberSyncOptions.Default.radioIncludeUserAndContactsBoth.Checked &&
                             dsVPIM.Tables[0].Rows.Count > 1)
                    {
                        Logger.Log("**** Conflict Occurs in User's Matches on Connection ****");
                        Logger.Log("(warning) For RuleSet : " + pRuleSet +
                                   ", more than one User’s matches found on Connection with respect of single AD's User; Logon Name : " +
                                   pAdUser.LogonName);
                        Logger.Log("Skipping all these User's matches.");
                        foreach (DataRow dr in dsVPIM.Tables[0].Rows)
                        {
                            Logger.Log("User's Alias : " + dr["alias"] + " Object ID : " + dr["objectid"]);
                        }
                    }

                    // Copy (not Clone) keeps the rows, so the contact section can compare real
                    // user counts against contact counts.
                    if (Page4b_SelectMemberSyncOptions.Default.radioIncludeUserAndContactsBoth.Checked && dsVPIM.Tables[0].Rows.Count > 0)
                    {               // Contains the valuse carried out from Sql-query
                        dsUser = dsVPIM.Copy();
                    }

                    // Releases the user result so the same variable can receive the contact query
                    // result below; the finally block disposes whatever it holds last.
                    dsVPIM.Dispose();
                }

                // Generating where clause for Contact's matches on Connection

                if (!Page4b_SelectMemberSyncOptions.Default.radioIncludeUserMemberOnly.Checked)
                {

                    string strFromClause;
                    string strWhereClause;

                    // Passing vw_Contact as the base makes GenerateWhereClause join the helper
                    // views on contact columns instead of global user columns.
                    if (!GenerateWhereClause(pRuleSet, pAdUser, "vw_Contact", out strFromClause, out strWhereClause))
                    {
                        return false;
                    }

                    currQuery =
                        string.Format(
                            "SELECT vw_Contact.ObjectID, vw_Contact.Alias FROM {0} WHERE {1} GROUP BY vw_Contact.ObjectID, vw_Contact.Alias",
                            strFromClause, strWhereClause);

                    DbFetchResult contactFetchResult = _dbFunctions.FillDataSetBlocking(currQuery, out dsVPIM);

                    if (dsVPIM == null)
                    {
                        return false;
                    }

                    // In contacts-only mode the user section never ran, so dsUser is still a new
                    // DataSet with no tables. Cloning the contact result gives it the empty
                    // Tables[0] that the count checks below read.
                    if (Page4b_SelectMemberSyncOptions.Default.radioIncludeContactsMemberOnly.Checked)
                    {              //Empty user result structure, as user accounts are not searched
                        dsUser = dsVPIM.Clone();
                    }

                    if (!contactFetchResult.Successful)
                    {
                        Logger.Log("(error) fetching user match in EvaluateRuleSet, error=" + contactFetchResult.ErrorDetails +
                                   "\n\rQuery=" + currQuery);
                        return false;
                    }
                    // Contacts=1 with users=0 is a match. Contacts>1 with users=0 is a conflict.
                    // Contacts>0 with users>0 is a conflict. Contacts=0 with users>1 is a
                    // conflict. Contacts=0 with users=1 keeps the user result, and contacts=0 with
                    // users=0 finds nothing.
                    if (dsVPIM.Tables[0].Rows.Count == 1 && dsUser.Tables[0].Rows.Count == 0)
                    {                //Checking VPIM conatct's exist or not , Count only single VPIM Contact and no user sccounts exists
                        bFound = true;
                        pNewCxnUser = new ConnectionUser(dsVPIM.Tables[0].Rows[0]["objectid"].ToString(),
                                                         dsVPIM.Tables[0].Rows[0]["alias"].ToString());
                        // Process conflicts for Contacts
                    }
                    else if (dsVPIM.Tables[0].Rows.Count > 1 && dsUser.Tables[0].Rows.Count == 0)
                    {
                        // A multiple-contact match is logged and skipped rather than resolved, so
                        // that AD user ends up with no entry from this rule set.
                        Logger.Log("**** Conflict Occurs in VPIM Contact's Metches on Connection ****");
                        Logger.Log("(warning) For RuleSet : " + pRuleSet +
                                   ",more then one VPIM Contact's matches are found on Connection with respect of single AD's User; Logon Name : " +
                                   pAdUser.LogonName);
                        Logger.Log("Skipping all these VPIM Contact matches: ");
                        foreach (DataRow drVIPM in dsVPIM.Tables[0].Rows)
                        {
                            Logger.Log("VPIM Contact's; Alias : " + drVIPM["alias"] + " Object ID : " +
                                       drVIPM["objectid"]);
                        }
                        bFound = false;
                    }
                    else if (dsVPIM.Tables[0].Rows.Count > 0 && dsUser.Tables[0].Rows.Count > 0)
                    {
                        // A user row and a contact row both matching one AD user is treated as
                        // ambiguous, even when each side has only one row.
                        Logger.Log("**** Conflict Occurs in both User's and VPIM Contact's metches on Connection ****");
                        Logger.Log("(warning) For RuleSet : " + pRuleSet +
                                   ",number of User's and VPIM Contact's matches are found on Connection with respect of single AD's User; Logon Name : " +
                                   pAdUser.LogonName);

                        Logger.Log("Skipping all these Matches :");
                        foreach (DataRow drVPIM in dsUser.Tables[0].Rows)
                        {
                            Logger.Log("User's alias : " + drVPIM["alias"] + " and Object ID : " + drVPIM["objectid"]);
                        }
                        foreach (DataRow drVPIM in dsVPIM.Tables[0].Rows)
                        {
                            Logger.Log("Contact's alias : " + drVPIM["alias"] + " and Object ID : " +
                                       drVPIM["objectid"]);
                        }
                        bFound = false;
                    }
                    else if (dsVPIM.Tables[0].Rows.Count == 0 && dsUser.Tables[0].Rows.Count > 1)
                    {
                        Logger.Log("**** Conflict Occurs in User's Matches on Connection ****");
                        Logger.Log("(warning) For RuleSet : " + pRuleSet +
                                   ",more than one User’s matches found on Connection with respect of single AD's User: Logon Name : " +
                                   pAdUser.LogonName);
                        Logger.Log("Skipping all these User's matches.");
                        foreach (DataRow drVPIM in dsUser.Tables[0].Rows)
                        {
                            Logger.Log("User's Alias : " + drVPIM["alias"] + " Object ID : " + drVPIM["objectid"]);
                        }
                        bFound = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log("(error) in ConnectionListFunctions:" + ex);
            }
            finally
            {
                // dsUser needs no null test because it is created at declaration and later
                // replaced only by Clone or Copy results.
                if (dsVPIM != null)
                {
                    dsVPIM.Dispose();
                }
                dsUser.Dispose();
            }

            return bFound;
        }

        // This provides the where clause string for a single CxN=AD pair evaluation.
        private static string GetPropertyMappingWhereClause(string pCxnPropertyName, string pAdValue, string strPropertyPair)
        {
            string propertyMappingWhereClause = "";

            switch (GetOperatorFromPropertyPair(strPropertyPair))
            {
                // The wildcard position sets the semantics: a leading % means ends with, % on both
                // sides means contains, and a trailing % means starts with.
                case PropertyOperator.EndsWith:
                    propertyMappingWhereClause += string.Format("(fn_tolower({0}) LIKE '%{1}')", pCxnPropertyName, pAdValue.ToLower().Trim().QuerySafe());
                    break;
                case PropertyOperator.Contains:
                    propertyMappingWhereClause += string.Format("(fn_tolower({0}) LIKE '%{1}%')", pCxnPropertyName, pAdValue.ToLower().Trim().QuerySafe());
                    break;
                case PropertyOperator.Equals:
                    propertyMappingWhereClause += string.Format("(fn_tolower({0}) = '{1}')", pCxnPropertyName, pAdValue.ToLower().Trim().QuerySafe());
                    break;
                case PropertyOperator.StartsWith:
                    propertyMappingWhereClause += string.Format("(fn_tolower({0}) LIKE '{1}%')", pCxnPropertyName, pAdValue.ToLower().Trim().QuerySafe());
                    break;
                case PropertyOperator.NotEqualTo:
                    propertyMappingWhereClause += string.Format("(fn_tolower({0}) != '{1}')", pCxnPropertyName, pAdValue.ToLower().Trim().QuerySafe());
                    break;
                default:
                    Logger.Log("(error) invalid operator encountered in GetPropertyMappingWhereClause on ConnectonListFunctions.cs. Property pair=" + strPropertyPair);
                    return "";
            }

            return propertyMappingWhereClause;
        }

        // This function assumes that there will be a bracketed expression of the property AND {operator} portion of the string with
        // nothing before it.
        private static PropertyOperator GetOperatorFromPropertyPair(string pPropertyPair)
        {
            if (string.IsNullOrEmpty(pPropertyPair))
            {
                Logger.Log("(error) empty property pair string passed to GetOperatorFromPropertyPair on ConnectionListFunctions.cs");
                return PropertyOperator.Invalid;
            }

            int i = pPropertyPair.IndexOf(" {");

            if (i < 0)
            {
                Logger.Log("(error) unable to find operator property in GetOperatorFromPropertyPair on ConnectionListFunctions.cs:" + pPropertyPair);

                return PropertyOperator.Invalid;
            }

            string strThirdBracketChunk = pPropertyPair.Substring(i + 2);

            // Remove the third bracketed chunk (property operator)
            i = strThirdBracketChunk.IndexOf("} ");
            // The closing brace must be followed by a space. Without it the pair is treated as
            // malformed and Invalid is returned.
            if (i < 0)
            {
                Logger.Log("(error) malformed property pair in GetOperatorFromPropertyPair  on ConnectionListFunctions.cs:" + pPropertyPair);
                return PropertyOperator.Invalid;
            }
            strThirdBracketChunk = strThirdBracketChunk.Substring(0, i);

            // Operator text is matched after lower-casing, so "Starts With" and "starts with" are
            // equivalent. Any other wording yields Invalid.
            switch (strThirdBracketChunk.ToLower())
            {
                case "equals":
                    return PropertyOperator.Equals;
                case "does not equal":
                    return PropertyOperator.NotEqualTo;
                case "contains":
                    return PropertyOperator.Contains;
                case "starts with":
                    return PropertyOperator.StartsWith;
                case "ends with":
                    return PropertyOperator.EndsWith;
                default:
                    Logger.Log("(error) invalid operator encountered in GetOperatorFromProperPair on ConnectionListFunctions.cs" + pPropertyPair);
                    return PropertyOperator.Invalid;
            }
        }

        // This function assumes a third bracketed chunk.  It is in the form of [CxN:Connection Property Name]
        private static string GetConnectionPropertyNameFromPropertyPair(string pPropertyPair)
        {
            if (string.IsNullOrEmpty(pPropertyPair))
            {
                Logger.Log("(error) empty property pair string passed to GetConnectionPropertyNameFromPropertyPair on ConnectionListFunctions.cs");
                return "";
            }

            int i = pPropertyPair.IndexOf("[CxN:");

            if (i < 1)
            {
                Logger.Log("(error) unable to find Connection property in GetConnectionPropertyNameFromPropertyPair on ConnectionListFunctions.cs:" + pPropertyPair);

                return "";
            }

            i += 5;

            return pPropertyPair.Substring(i, pPropertyPair.Length - i - 1);
        }

        /// <summary>
        /// Returns the text between "[AD:" and the first "] ". For "[AD:Logon ID] {equals}
        /// [CxN:Alias]" that is "Logon ID". An empty string signals a missing marker or a missing
        /// "] ".
        /// </summary>
        private static string GetAdPropertyNameFromPropertyPair(string pPropertyPair)
        {
            int i = 0;

            if (string.IsNullOrEmpty(pPropertyPair))
            {
                Logger.Log("(error) empty property pair string passed to GetAdPropertyNameFromPropertyPair on ConnectionListFunctions.cs");
                return "";
            }

            i = pPropertyPair.IndexOf("[AD:");

            if (i < 0)
            {
                Logger.Log("(error) unable to find AD property in GetAdPropertyNameFromPropertyPair on ConnectionListFunctions.cs:" + pPropertyPair);
                return "";
            }

            string strPropertyName = pPropertyPair.Substring(i + 4);

            i = strPropertyName.IndexOf("] ");

            if (i < 0)
            {
                Logger.Log("(error) malformed property pair in GetAdPropertyNameFromPropertyPair on ConnectionListFunctions.cs:" + pPropertyPair);
                return "";
            }

            return strPropertyName.Substring(0, i);
        }

        /// <summary>
        /// Maps the AD display name, case-insensitively, to an ActiveDirectoryUser property. "logon
        /// id" reads SamName, not LogonName. An unknown or empty name breaks into an attached
        /// debugger and returns an empty string, so the rule then compares the Connection column
        /// against an empty value instead of failing.
        /// </summary>
        private static string GetAdValueFromPropertyPair(string pPropertyPair, ActiveDirectoryUser pAdUser)
        {
            string strAdPropertyName = GetAdPropertyNameFromPropertyPair(pPropertyPair);

            switch (strAdPropertyName.ToLower())
            {
                case "logon id":
                    return pAdUser.SamName;
                case "first name":
                    return pAdUser.FirstName;
                case "last name":
                    return pAdUser.LastName;
                case "business phone":
                    return pAdUser.BusinessPhoneNumber;
                case "company name":
                    return pAdUser.CompanyName;
                case "department":
                    return pAdUser.Department;
                case "display name":
                    return pAdUser.DisplayName;
                case "email address":
                    return pAdUser.EmailAddress;
                case "employee id":
                    return pAdUser.EmployeeId;
                case "employee number":
                    return pAdUser.EmployeeNumber;
                case "home phone":
                    return pAdUser.HomePhoneNumber;
                case "ip phone":
                    return pAdUser.IpPhoneNumber;
                case "mobile phone":
                    return pAdUser.MobilePhoneNumber;
                case "organizational unit":
                    return pAdUser.Ou;
                default:
                    if (Debugger.IsAttached) Debugger.Break();
                    Logger.Log("(error) invalid AD property name encountered in GetAdValueFromPropertyPair on ConnectionListFunctions.cs:" + pPropertyPair);
                    return "";
            }
        }

        // Adds the proxy address to the Connection native list. Returns true if
        // successful, false otherwise.  
        public static bool AddProxyAddressForConnectionList(string pConnectionDLObjectID, string pEmailAddress)
        {
            Logger.Log("[debug] Entering AddProxyAddressForConnectionList on ConnectionListFunctions.cs for DLObjectID=" + pConnectionDLObjectID, true);

            // Same attach guard as the other public methods; this method returns false when it
            // fails.
            if ((_dbFunctions == null) ||
                (_dbFunctions.GetIfxConnectionStatus() != ConnectionState.Open))
            {
                Logger.Log("(error) _dbFunctions interface has not been established in AddProxyAddressForConnectionList on ConnectionListfunctions.cs");
                return false;
            }

            if ((string.IsNullOrEmpty(pEmailAddress)) ||
                (string.IsNullOrEmpty(pConnectionDLObjectID)))
            {
                Logger.Log("(error) empty values passed for one or more parameters in AddProxyAddressForConnectionList on ConnectionListFunctions");
                return false;
            }

            Logger.Log("Adding proxy address to List ObjectID=" + pConnectionDLObjectID);

            // we need to check to see if this smtp proxy address currently exists because the stored procedure does not check for existing values.
            long lNumHits = _dbFunctions.GetCount("SELECT COUNT(*) FROM vw_SMTPAddress WHERE SMTPAddress=? AND object_distributionlistobjectid=?",
                new object[] { pEmailAddress.ToLower(), pConnectionDLObjectID });

            if (lNumHits > 0)
            {
                Logger.Log("    The address is already listed as a proxy for this list:" + pEmailAddress);
                return true;
            }

            /* use csp_SMTPProxyAddressCreate(pObject_DistributionListObjectID char(41), pSMTPAddress nvarchar(128)) */
            _dbFunctions.StartNewCommand("csp_SMTPProxyAddressCreate", true);
            _dbFunctions.AddCommandParam("pObject_DistributionListObjectID", IfxType.Char, pConnectionDLObjectID);
            _dbFunctions.AddCommandParam("pSMTPAddress", IfxType.NVarChar, pEmailAddress);

            string strSprocReturn;
            DbFetchResult result = _dbFunctions.ExecuteProc(out strSprocReturn);
            if (result.Successful)
            {
                Logger.Log("    Added Proxy address:" + pEmailAddress);
                return true;
            }

            Logger.Log("(warning) Proxy address not added:" + result.ErrorDetails);
            return false;
        }

        // Takes as input a list of ConnectionUser objects who should be added to the 
        // Connection system list.
        public static bool AddUserToConnectionList(List<ConnectionUser> pGlobalUsers, string pSystemListObjectId)
        {
            Logger.Log("[debug] Entering AddUserToConnectionList on ConnectionListFunctions.cs for DLObjectID=" + pSystemListObjectId, true);

            if ((_dbFunctions == null) ||
                (_dbFunctions.GetIfxConnectionStatus() != ConnectionState.Open))
            {
                Logger.Log("(error) _dbFunctions interface has not been established in AddUserToConnectionList on ConnectionListfunctions.cs");
                return false;
            }

            if ((pGlobalUsers == null) ||
                (string.IsNullOrEmpty(pSystemListObjectId)))
            {
                Logger.Log("(error) empty values passed for one or more parameters in AddUserToConnectionList on ConnectionListFunctions");
                return false;
            }

            Logger.Log("Adding members to List ObjectID=" + pSystemListObjectId);
            int iterationCounter = 0;
            int userCounter = 0;

            foreach (ConnectionUser conGlobalUser in pGlobalUsers)
            {
                iterationCounter++;
                userCounter++;

                // Same cycling rule as in FillConnectionUsersFromAdUserList: the counter passes
                // 100 on members 101, 202 and so on, and the connection is cycled then.
                if (iterationCounter > 100)
                {
                    iterationCounter = 0;
                    Logger.Log("Cycling ODBC connection to release memory");
                    _dbFunctions.CycleDatabaseConnection();
                    GlobalItems.DumpHeapInfo();
                    Logger.Log("Users added to CxN list:" + userCounter);
                }

                // The list's AllowContacts value is queried again for every VPIM_ member. This
                // query goes through GlobalItems.CurrentConnectionServer.DatabaseFunctions rather
                // than the attached _dbFunctions.
                if (conGlobalUser.Alias.StartsWith("VPIM_"))
                {
                    // Check if Particular DL allows VPIM contacts to case on conditions when AD user match found VPIM contact on Connetion
                    string strQuery = "SELECT AllowContacts FROM vw_distributionlist where ObjectId =?";
                    DataSet dsDistributionList;

                    if (!GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataSetBlocking(strQuery, out dsDistributionList, false, new object[] { pSystemListObjectId }).Successful)
                    {
                        Logger.Log("Unable to get details of Connection Distribution List : " + pSystemListObjectId);
                        return false;
                    }

                    // Only the text "0" in the first column causes the contact to be skipped; any
                    // other value lets it be added.
                    if (dsDistributionList.Tables[0].Rows[0][0].ToString() == "0")
                    {                // if Connection membership doesn’t allow VPIM Contacts then skip this record.
                        Logger.Log("Skiping adding VPIM contact: " + conGlobalUser.Alias + " as Connection distributiob list " + pSystemListObjectId + " will not allow VPIM Contacts");
                        continue;
                    }
                }

                /*  Use the following stored procedure to add a new list member: DistributionListMemberCreate (pDistributionListObjectID char(41), pMemberContactObjectId char(41),
                               pMemberDistributionListObjectID char(41), pMemberGlobalUserObjectID char(41), pNoOpIfAlreadyExists char(1)) */
                _dbFunctions.StartNewCommand("csp_DistributionListMemberCreate", true);
                _dbFunctions.AddCommandParam("pDistributionListObjectID", IfxType.Char, pSystemListObjectId);

                // Exactly one member ID parameter is supplied: the contact ID for VPIM_ aliases
                // and the global user ID otherwise. The nested-list member parameter is never set
                // here.
                if (conGlobalUser.Alias.StartsWith("VPIM_"))
                {
                    _dbFunctions.AddCommandParam("pMemberContactObjectId", IfxType.Char, conGlobalUser.ObjectId);
                }
                else
                {
                    _dbFunctions.AddCommandParam("pMemberGlobalUserObjectID", IfxType.Char, conGlobalUser.ObjectId);
                }

                _dbFunctions.AddCommandParam("pNoOpIfAlreadyExists", IfxType.SmallInt, "1");//1= NO

                string strSprocReturn;
                DbFetchResult result = _dbFunctions.ExecuteProc(out strSprocReturn);
                // The VPIM_ test only chooses the log wording; success or failure comes from
                // result.Successful.
                if (conGlobalUser.Alias.StartsWith("VPIM_") && result.Successful)
                {
                    Logger.Log("  Added VPIM Contact :  " + conGlobalUser.Alias);
                }
                else if (result.Successful)
                {
                    Logger.Log("    Added subscriber:" + conGlobalUser.Alias);
                }
                else
                {
                    Logger.Log("(error) adding member :" + conGlobalUser.Alias + ",error=" + result.ErrorDetails);
                }
            }

            Logger.Log("    Completed membership add.");
            return true;

        } // AddUserToConnectionList

        // Takes as input a list of ConnectionUser objects who should be removed from the specified list.
        public static async Task<bool> RemoveUserFromConnectionList(List<ConnectionUser> pGlobalUsers, string pSystemListObjectId)
        {
            Logger.Log("[debug] Entering RemoveUserFromConnectionList on ConnectionListFunctions.cs for DLObjectID=" + pSystemListObjectId, true);

            if ((_dbFunctions == null) ||
                (_dbFunctions.GetIfxConnectionStatus() != ConnectionState.Open))
            {
                Logger.Log("(error) _dbFunctions interface has not been established in RemoveUserFromConnectionList on ConnectionListfunctions.cs");
                return false;
            }

            return await Task.Run(() =>
            {
                foreach (ConnectionUser conUser in pGlobalUsers)
                {
                    string strObjectId;
                    // The query fetches the membership row's own ObjectID, matched by list and
                    // member. The delete procedure is then called with that row ID, not the
                    // member's ID.
                    if (conUser.Alias.StartsWith("VPIM_"))
                    {
                        /* get the object ID for the subscriber to remove */
                        strObjectId = _dbFunctions.GetSingleValueFromQuery("SELECT ObjectID FROM vw_DistributionListMember WHERE DistributionListObjectID=?" +
                            " AND MemberContactObjectId=?", true, "", new object[] { pSystemListObjectId, conUser.ObjectId });
                    }
                    else
                    {
                        /* get the object ID for the subscriber to remove */
                        strObjectId = _dbFunctions.GetSingleValueFromQuery("SELECT ObjectID FROM vw_DistributionListMember WHERE DistributionListObjectID=?" +
                            " AND MemberGlobalUserObjectID=?", true, "", new object[] { pSystemListObjectId, conUser.ObjectId });
                    }

                    // An empty result means the member is not a direct member of this list, so the
                    // member is skipped and the loop continues.
                    if (string.IsNullOrEmpty(strObjectId))
                    {
                        Logger.Log("(information) user with alias=" + conUser.Alias + " not found in the top level of this distribution list and cannot be removed.");
                        continue;
                    }

                    _dbFunctions.StartNewCommand("csp_DistributionListMemberDelete", true);
                    _dbFunctions.AddCommandParam("pObjectID", IfxType.NVarChar, strObjectId);

                    DbFetchResult result = _dbFunctions.ExecuteProc();
                    if (conUser.Alias.StartsWith("VPIM_") && result.Successful)
                    {
                        Logger.Log("    Removed Contact: " + conUser.Alias);
                    }
                    else if (result.Successful)
                    {
                        Logger.Log("    Removed subscriber: " + conUser.Alias);
                    }
                    else
                    {
                        Logger.Log("(error) removing subscriber: " + conUser.Alias + ", error= " + result.ErrorDetails);
                    }
                }

                Logger.Log("    Completed membership removal.");
                return true;
            });
        } // RemoveUserFromConnectionList

        // Takes a ruleset and generates the where clause to match the first parameter.  Fills the out parameters
        // with the appropriate values for the where clause and the from clause.
        // The design of this relies on the GUI not allowing duplicate properties in the from clause, then converts it
        // to a where clause for the Connection database.
        private static bool GenerateWhereClause(string pRuleSet, ActiveDirectoryUser pAdUser, string initialFromClause, out string strFromClause, out string strWhereClause)
        {
            strWhereClause = "";
            strFromClause = initialFromClause;

            // The first rule that fails to produce a clause returns false with whatever partial
            // text has been built, and the caller then skips the whole rule set.
            foreach (string currRule in pRuleSet.Split('\n'))
            {
                string strCxnPropertyName = GetConnectionPropertyNameFromPropertyPair(currRule);    // format is [AD:adPropertyName] {operator} [CxN:cxnPropertyName]
                string strAdValue = GetAdValueFromPropertyPair(currRule, pAdUser);
                string strPropertyWhereClause;

                // The Connection name is lower-cased only for this switch. In the plain-column
                // branch it is inserted into the SQL exactly as written in the rule.
                switch (strCxnPropertyName.ToLowerInvariant())
                {
                    case "any extension (including alternates)":
                        // The separator is added before this rule's join condition, so earlier
                        // rules and this one stay joined with AND.
                        if (strWhereClause.Length > 0) strWhereClause += " AND ";
                        // The Contains test adds each helper view to FROM only once, even when
                        // several rules refer to it.
                        if (!strFromClause.Contains("vw_DTMFAccessId")) strFromClause += ", vw_DTMFAccessId";
                        // The join column depends on whether the base view is vw_Contact, because
                        // contacts and global users link to the DTMF view through different parent
                        // columns.
                        if (strFromClause.Contains("vw_Contact"))
                        {
                            strWhereClause += "(vw_DTMFAccessID.Parent_ContactObjectId=vw_Contact.objectid) AND ";
                        }
                        else
                        {
                            strWhereClause += "(vw_DTMFAccessID.parent_globaluserobjectid=vw_globaluser_admin.objectid) AND ";
                        }
                        strPropertyWhereClause = GetPropertyMappingWhereClause("vw_DTMFAccessID.DTMFAccessID", strAdValue, currRule);
                        if (strPropertyWhereClause.Length == 0)
                        {
                            Logger.Log("(error) unable to get WHERE clause from property pair=" + currRule +
                                " in GenerateWhereClause on ConnectionListFunctions. Entire property set failed.");
                            return false;
                        }
                        strWhereClause += strPropertyWhereClause;
                        break;
                    case "any smtp proxy address":
                        if (strWhereClause.Length > 0) strWhereClause += " AND ";
                        if (!strFromClause.Contains("vw_SMTPProxyAddress")) strFromClause += ", vw_SMTPProxyAddress";
                        // Same contact-versus-user choice as for extensions, applied here to the
                        // proxy address view's object columns.
                        if (strFromClause.Contains("vw_Contact"))
                        {
                            strWhereClause += "(vw_smtpproxyaddress.Object_ContactObjectId=vw_Contact.objectid) AND ";
                        }
                        else
                        {
                            strWhereClause += "(vw_smtpproxyaddress.object_globaluserobjectid=vw_globaluser_admin.objectid) AND ";
                        }
                        strPropertyWhereClause = GetPropertyMappingWhereClause("vw_SMTPPRoxyAddress.SMTPAddress", strAdValue, currRule);
                        if (strPropertyWhereClause.Length == 0)
                        {
                            Logger.Log("(error) unable to get WHERE clause from property pair=" + currRule +
                                " in GenerateWhereClause on ConnectionListFunctions. Entire property set failed.");
                            return false;
                        }
                        strWhereClause += strPropertyWhereClause;
                        break;
                    default:
                        // Any name starting with ALT, in any case, goes through vw_alternatename.
                        // The column is chosen by exact-case comparison: AltFirstName maps to
                        // firstname and AltLastName maps to lastname.
                        if ((strCxnPropertyName.StartsWith("ALT", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            if (strWhereClause.Length > 0) strWhereClause += " AND ";
                            if (!strFromClause.Contains("vw_alternatename")) strFromClause += ", vw_alternatename";
                            if (strFromClause.Contains("vw_Contact"))
                            {
                                strWhereClause += "(vw_alternatename.ContactObjectId=vw_Contact.objectid) AND ";
                            }
                            else
                            {
                                strWhereClause += "(vw_alternatename.globaluserobjectid=vw_globaluser_admin.objectid) AND ";
                            }
                            string AltNamecol = String.Empty;
                            if (strCxnPropertyName.Equals("AltFirstName"))
                            {
                                AltNamecol = "firstname";
                            }
                            else if (strCxnPropertyName.Equals("AltLastName"))
                            {
                                AltNamecol = "lastname";
                            }
                            strPropertyWhereClause = GetPropertyMappingWhereClause("vw_alternatename." + AltNamecol, strAdValue, currRule);
                            if (strPropertyWhereClause.Length == 0)
                            {
                                Logger.Log("(error) unable to get WHERE clause from property pair=" + currRule +
                                    " in GenerateWhereClause on ConnectionListFunctions. Entire property set failed.");
                                return false;
                            }
                            strWhereClause += strPropertyWhereClause;
                        }
                        else
                        {
                            if (strWhereClause.Length > 0) strWhereClause += " AND ";
                            // Names matching none of the special cases are used directly as an
                            // unqualified column of the base view.
                            strPropertyWhereClause = GetPropertyMappingWhereClause(strCxnPropertyName, strAdValue, currRule);
                            if (strPropertyWhereClause.Length == 0)
                            {
                                Logger.Log("(error) unable to get WHERE clause from property pair=" + currRule +
                                    " in GenerateWhereClause on ConnectionListFunctions. Entire property set failed.");
                                return false;
                            }
                            strWhereClause += strPropertyWhereClause;
                        }
                        break;
                }
            }

            // safety catch, this should never happen given the previous code
            if (strFromClause.Length < 1 || strWhereClause.Length < 1)
            {
                if (Debugger.IsAttached) Debugger.Break();
                Logger.Log("(error) no query generated in GenerateWhereClause on ConnectionListFunctions.cs.  Rule set=" + pRuleSet);
                return false;
            }

            return true;
        }

        // different property operators that we will need to process
        internal enum PropertyOperator
        {
            Equals,
            Contains,
            StartsWith,
            EndsWith,
            NotEqualTo,
            /// <summary>
            /// Returned by GetOperatorFromPropertyPair for empty, malformed or unknown operator
            /// text. It falls to the default case in GetPropertyMappingWhereClause, which yields an
            /// empty clause.
            /// </summary>
            Invalid
        }
    }
}
