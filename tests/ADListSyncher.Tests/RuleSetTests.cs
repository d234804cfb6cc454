using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calranex.Unity.Connection.ADListSyncher;
using Calranex.Utility;
using IBM.Data.Informix;
using Xunit;

namespace ADListSyncher.Tests
{
    /// <summary>
    /// The rules the pairing jobs rest on, against the demo data of stubs/connection-db and stubs/ldap:
    /// rule set operators and special properties, user/contact conflicts per member type, the sync
    /// modes, VPIM contacts and nested groups and lists.
    /// </summary>
    public class RuleSetTests
    {
        private const string JsmithId = "8d0c6b1e-0000-4000-8000-000000000101";
        private const string BbrownId = "8d0c6b1e-0000-4000-8000-000000000103";
        private const string AkhanContactId = "8d0c6b1e-0000-4000-8000-000000000201";
        private const string LogonRule = "[AD:Logon ID] {equals} [CxN:Alias]";

        public RuleSetTests()
        {
            TestEnvironment.Start();
        }

        [Theory]
        // Operators (users only); values chosen so that a neighbouring operator would give another answer.
        [InlineData(MembershipType.UsersOnly, LogonRule, "SamName= JSmith ", "jsmith")]
        [InlineData(MembershipType.UsersOnly, "[AD:Department] {equals} [CxN:Department]\n[AD:Logon ID] {does not equal} [CxN:Alias]", "Department=Sales;SamName=jsmith", "mjones")]
        [InlineData(MembershipType.UsersOnly, "[AD:Logon ID] {contains} [CxN:Alias]", "SamName=JON", "mjones")]
        [InlineData(MembershipType.UsersOnly, "[AD:Logon ID] {starts with} [CxN:Alias]", "SamName=m", "mjones")]
        [InlineData(MembershipType.UsersOnly, "[AD:Logon ID] {ends with} [CxN:Alias]", "SamName=s", "mjones")]
        // Special Connection properties, for users and for contacts (other joins).
        [InlineData(MembershipType.UsersOnly, "[AD:IP phone] {equals} [CxN:Any Extension (Including Alternates)]", "IpPhoneNumber=5551001", "jsmith")]
        [InlineData(MembershipType.ContactsOnly, "[AD:IP phone] {equals} [CxN:Any Extension (Including Alternates)]", "IpPhoneNumber=2001", "vpim_akhan")]
        [InlineData(MembershipType.UsersOnly, "[AD:Email address] {equals} [CxN:Any SMTP Proxy Address]", "EmailAddress=Mary.Jones@example.local", "mjones")]
        [InlineData(MembershipType.ContactsOnly, "[AD:Email address] {equals} [CxN:Any SMTP Proxy Address]", "EmailAddress=akhan@example.local", "vpim_akhan")]
        [InlineData(MembershipType.UsersOnly, "[AD:First name] {equals} [CxN:AltFirstName]", "FirstName=Robert", "bbrown")]
        [InlineData(MembershipType.ContactsOnly, "[AD:First name] {equals} [CxN:AltFirstName]", "FirstName=Ameer", "vpim_akhan")]
        [InlineData(MembershipType.UsersOnly, "[AD:Last name] {equals} [CxN:AltLastName]", "LastName=Jones", "mjones")]
        // Rule sets are ORed: the second set matches when the first does not.
        [InlineData(MembershipType.UsersOnly, LogonRule + "|[AD:Email address] {equals} [CxN:SMTPAddress]", "SamName=nobody;EmailAddress=bbrown@example.local", "bbrown")]
        public void OperatorsAndSpecialPropertiesMatchTheRightObject(MembershipType pType, string pRuleSets, string pUser, string pExpected)
        {
            Assert.Equal(pExpected, Match(pType, pRuleSets, pUser));
        }

        [Theory]
        // Two users (jsmith and mjones are in Sales): a conflict in both member types that look at users.
        [InlineData(MembershipType.UsersOnly, "[AD:Department] {equals} [CxN:Department]", "Department=Sales", "")]
        [InlineData(MembershipType.UsersAndContactsMembers, "[AD:Department] {equals} [CxN:Department]", "Department=Sales", "")]
        // A user and a contact (bbrown and VPIM_akhan end in "n"): each type takes its own; both is a conflict.
        [InlineData(MembershipType.UsersOnly, "[AD:Logon ID] {ends with} [CxN:Alias]", "SamName=n", "bbrown")]
        [InlineData(MembershipType.ContactsOnly, "[AD:Logon ID] {ends with} [CxN:Alias]", "SamName=n", "vpim_akhan")]
        [InlineData(MembershipType.UsersAndContactsMembers, "[AD:Logon ID] {ends with} [CxN:Alias]", "SamName=n", "")]
        // A single contact, or a single user, is taken when both types are included.
        [InlineData(MembershipType.UsersOnly, "[AD:Last name] {equals} [CxN:LastName]", "LastName=Khan", "")]
        [InlineData(MembershipType.UsersAndContactsMembers, "[AD:Last name] {equals} [CxN:LastName]", "LastName=Khan", "vpim_akhan")]
        [InlineData(MembershipType.UsersAndContactsMembers, LogonRule, "SamName=jsmith", "jsmith")]
        public void MemberTypesSettleUserAndContactConflicts(MembershipType pType, string pRuleSets, string pUser, string pExpected)
        {
            Assert.Equal(pExpected, Match(pType, pRuleSets, pUser));
        }

        [Theory]
        [InlineData(MembershipSyncMode.ReportOnly, "NoDescription", "jsmith")]
        [InlineData(MembershipSyncMode.AddMembersOnly, "NoDescription", "jsmith,mjones")]
        [InlineData(MembershipSyncMode.AddAndRemoveMembers, "NoDescription", "mjones")]
        // A group that cannot be read (renamed or gone) is not taken for an empty one.
        [InlineData(MembershipSyncMode.AddAndRemoveMembers, "Renamed", "jsmith")]
        public void SyncModesDecideWhatIsAddedAndRemoved(MembershipSyncMode pMode, string pGroup, string pExpected)
        {
            // The group NoDescription holds mjones; the list starts with jsmith only.
            string alias = TestEnvironment.Unique("sync");
            string listId = TestEnvironment.CreateList(alias, true);
            Assert.True(ConnectionListFunctions.AddUserToConnectionList(new List<ConnectionUser> { new ConnectionUser(JsmithId, "jsmith") }, listId));
            ExtendedSettingsAccessDatabaseFunctions.AddPropertySetInfo(TestEnvironment.Server, listId, new List<string> { LogonRule });
            Assert.True(GlobalItems.AdFunctions.AttachToDc(TestEnvironment.Dc, TestEnvironment.DcLogin, TestEnvironment.DcPassword));
            SetMemberType(MembershipType.UsersOnly);
            var page5 = Page5_Execute.Default;
            Ui.Field<System.Windows.Forms.CheckBox>(page5, "checkAddAdListEmailAsProxy").Checked = false;
            var csvOutput = GlobalItems.CsvOutput;
            GlobalItems.CsvOutput = new LoggingEx("");
            try
            {
                Run((Task)Ui.Call(page5, "UpdateMembershipInformationForList", "cn=" + pGroup + ",ou=Groups,dc=example,dc=local",
                    listId, alias, pMode, MembershipType.UsersOnly));
            }
            finally
            {
                GlobalItems.CsvOutput = csvOutput;
            }
            Assert.Equal(pExpected, string.Join(",", TestEnvironment.Members(listId)));
        }

        [Fact]
        public void VpimContactIsAddedOnlyToAListThatAllowsContacts()
        {
            var contact = new List<ConnectionUser> { new ConnectionUser(AkhanContactId, "VPIM_akhan") };
            string refusing = TestEnvironment.CreateList(TestEnvironment.Unique("nocontact"), false);
            string allowing = TestEnvironment.CreateList(TestEnvironment.Unique("contact"), true);
            Assert.True(ConnectionListFunctions.AddUserToConnectionList(contact, refusing));
            Assert.True(ConnectionListFunctions.AddUserToConnectionList(contact, allowing));
            Assert.Empty(TestEnvironment.Members(refusing));
            Assert.Equal(new[] { "vpim_akhan" }, TestEnvironment.Members(allowing));
        }

        [Fact]
        public void NestedGroupsAndNestedListsAreFlattened()
        {
            Assert.False(GlobalItems.AdFunctions.AttachToDc(TestEnvironment.Dc, TestEnvironment.DcLogin, "wrong"));
            // Without a directory to read, neither members nor groups come back as empty lists.
            var failedMembers = GlobalItems.AdFunctions.GetGroupMembers(TestEnvironment.SalesGroupDn, true);
            var failedGroups = GlobalItems.AdFunctions.GetNestedGroups();
            Run(failedMembers);
            Run(failedGroups);
            Assert.Null(failedMembers.Result);
            Assert.Null(failedGroups.Result);
            // Sales holds jsmith, mjones and the group SalesNested with bbrown.
            Assert.True(GlobalItems.AdFunctions.AttachToDc(TestEnvironment.Dc, TestEnvironment.DcLogin, TestEnvironment.DcPassword));
            var adTask = GlobalItems.AdFunctions.GetGroupMembers(TestEnvironment.SalesGroupDn, true);
            var directTask = GlobalItems.AdFunctions.GetGroupMembers(TestEnvironment.SalesGroupDn, false);
            Run(adTask);
            Run(directTask);
            Assert.Equal(new[] { "bbrown", "jsmith", "mjones" }, adTask.Result.Select(u => u.SamName.ToLowerInvariant()).OrderBy(a => a));
            Assert.Equal(new[] { "jsmith", "mjones" }, directTask.Result.Select(u => u.SamName.ToLowerInvariant()).OrderBy(a => a));

            // The outer list holds jsmith and the inner list with bbrown.
            string inner = TestEnvironment.CreateList(TestEnvironment.Unique("inner"), true);
            string outer = TestEnvironment.CreateList(TestEnvironment.Unique("outer"), true);
            Assert.True(ConnectionListFunctions.AddUserToConnectionList(new List<ConnectionUser> { new ConnectionUser(BbrownId, "bbrown") }, inner));
            Assert.True(ConnectionListFunctions.AddUserToConnectionList(new List<ConnectionUser> { new ConnectionUser(JsmithId, "jsmith") }, outer));
            var db = GlobalItems.CurrentConnectionServer.DatabaseFunctions;
            db.StartNewCommand("csp_DistributionListMemberCreate", true);
            db.AddCommandParam("pDistributionListObjectID", IfxType.Char, outer);
            db.AddCommandParam("pMemberDistributionListObjectID", IfxType.Char, inner);
            Assert.True(db.ExecuteProc().Successful);
            var flattened = new List<ConnectionUser>();
            ConnectionListFunctions.GetGroupMembers(outer, true, ref flattened);
            var topLevel = new List<ConnectionUser>();
            ConnectionListFunctions.GetGroupMembers(outer, false, ref topLevel);
            Assert.Equal(new[] { "bbrown", "jsmith" }, flattened.Select(u => u.Alias).OrderBy(a => a));
            Assert.Equal(new[] { "jsmith" }, topLevel.Select(u => u.Alias));
            // Users read separately are one user when their object ids match.
            Assert.Equal(2, flattened.Union(topLevel).Count());
        }

        /// <summary>
        /// Matches one directory user ("Field=value;..." of ActiveDirectoryUser) against the rule sets
        /// ("|" between sets) with the member type's radio checked; the matched aliases, comma-joined.
        /// </summary>
        private static string Match(MembershipType pType, string pRuleSets, string pUser)
        {
            var user = new ActiveDirectoryUser("cn=Test User,ou=Users,dc=example,dc=local");
            foreach (string pair in pUser.Split(';'))
            {
                string[] parts = pair.Split('=');
                typeof(ActiveDirectoryUser).GetField(parts[0]).SetValue(user, parts[1]);
            }
            SetMemberType(pType);
            try
            {
                var task = ConnectionListFunctions.FillConnectionUsersFromAdUserList(new List<ActiveDirectoryUser> { user }, pRuleSets.Split('|').ToList());
                Run(task);
                return string.Join(",", task.Result.Select(u => u.Alias.ToLowerInvariant()));
            }
            finally
            {
                SetMemberType(MembershipType.UsersOnly);
            }
        }

        private static void SetMemberType(MembershipType pType)
        {
            var page = Page4b_SelectMemberSyncOptions.Default;
            page.radioIncludeUserMemberOnly.Checked = pType == MembershipType.UsersOnly;
            page.radioIncludeContactsMemberOnly.Checked = pType == MembershipType.ContactsOnly;
            page.radioIncludeUserAndContactsBoth.Checked = pType == MembershipType.UsersAndContactsMembers;
        }

        /// <summary>Waits for a task whose continuations resume on the test thread's message loop.</summary>
        private static void Run(Task pTask)
        {
            Ui.Pump(() => pTask.IsCompleted);
            pTask.GetAwaiter().GetResult();
        }
    }
}
