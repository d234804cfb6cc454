/*
 * Walks the wizard as a user would: logging into the Connection server on Page1, pairing the Sales
 * AD group with an existing list and syncing it, and creating a new list on Page3. It checks the
 * messages shown and what lands in the settings database, the Connection database and the results
 * CSV. Handlers run through Ui.Click or the pages' public click methods, and message boxes are
 * collected and answered through Ui.Answering. Pages are shared Default instances and
 * Logger.SuppressPopups is static, so each test restores the Page1 action, pop-up suppression and
 * page visibility in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calranex.Unity.Connection.ADListSyncher;
using Calranex.Utility;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace ADListSyncher.Tests
{
    /// <summary>
    /// Log into Connection on Page1, pair an AD group with an existing list,
    /// and create a new list on Page3; driven through the pages as a user would.
    /// </summary>
    public class PairingJobTests
    {
        /// <summary>
        /// TestEnvironment.Start runs before each test, since xUnit builds a new instance of this
        /// class for every test.
        /// </summary>
        public PairingJobTests()
        {
            TestEnvironment.Start();
        }

        [Fact]
        public void Page1RefusesNextUntilLoggedInThenLeadsToEachAction()
        {
            var page = Page1_MainForm.Default;
            page.Show();
            try
            {
                // Disposing the current server connection leaves the session logged out, so Next
                // must refuse with a single message.
                GlobalItems.CurrentConnectionServer.Dispose();
                Assert.Equal(new[] { "You must log into a Connection server first." }, Next(page));

                // A wrong password reports the failure, Next is still refused, and Page1 stays
                // visible.
                Assert.Contains("Login to Connection server localhost failed", string.Join("|", Login(page, "wrong")));
                Assert.Equal(new[] { "You must log into a Connection server first." }, Next(page));
                Assert.True(page.Visible);

                // A good login shows no message at all, and it must then be remembered in the
                // settings database.
                Assert.Empty(Login(page, TestEnvironment.CxnPassword));
                Assert.True(SettingsAccessDatabaseFunctions.GetConnectionServerLogin(TestEnvironment.Server, out string login, out string password));
                Assert.Equal(new[] { TestEnvironment.CxnLogin, TestEnvironment.CxnPassword }, new[] { login, password });
                // Each Page1 action maps to the page that Next must lead to; both list association
                // actions lead to Page2_SelectAdList.
                var actions = new Dictionary<RadioButton, Form>
                {
                    { page.radioActionCreateNewListAssociationExistingDL, Page2_SelectAdList.Default },
                    { page.radioActionCreateNewListAssociationNewDL, Page2_SelectAdList.Default },
                    { page.radioActionSyncronizedListsNow, Page2_SelectListsForSync.Default },
                    { page.radioActionEditExistingListAssociations, Page2_EditExistingListAssociations.Default },
                    { page.radioManageListAssignmentsAndScheduler, Page5_Execute.Default }
                };
                foreach (var action in actions)
                {
                    action.Key.Checked = true;
                    // bOKToProceed alone: showing Page2_SelectListsForSync with pop-ups suppressed starts a silent run.
                    Assert.True(page.bOKToProceed());
                    // formNext must be the same Default instance, not a new form.
                    Assert.Same(action.Value, page.formNext);
                }
            }
            finally
            {
                // The existing-list action is left selected as the default that other tests
                // expect.
                page.radioActionCreateNewListAssociationExistingDL.Checked = true;
                page.Hide();
                // If the test stopped before the good login, the session is logged in again so the
                // tests that follow have a database.
                if (GlobalItems.CurrentConnectionServer.DatabaseConnectionStatus != ConnectionStatus.DatabaseServerConnectionAndAuthenticationGood)
                    GlobalItems.CurrentConnectionServer.LoginDatabase(TestEnvironment.Server, TestEnvironment.CxnLogin, TestEnvironment.CxnPassword);
                // A new login replaces the database functions the list functions were attached to.
                ConnectionListFunctions.AttachToDb(GlobalItems.CurrentConnectionServer.DatabaseFunctions);
            }
        }

        [Fact]
        public void PairsSalesWithAnExistingListAndSyncsIt()
        {
            // The list already exists in Connection and starts with no members, which matters for
            // the CSV counts checked below.
            string alias = TestEnvironment.Unique("paired");
            string listId = TestEnvironment.CreateList(alias, true);
            Page1_MainForm.Default.radioActionCreateNewListAssociationExistingDL.Checked = true;
            // Hiding pages 2 to 5 first means each Visible assertion shows that this test's Next
            // calls reached the page.
            HidePages();
            try
            {
                // Page2: log into the DC; a stale remembered login is replaced by the one that worked.
                ExtendedSettingsAccessDatabaseFunctions.AddDomainControllerLoginInfo(TestEnvironment.Server, TestEnvironment.Dc, TestEnvironment.DcLogin, "stale");
                var page2 = Page2_SelectAdList.Default;
                page2.Show();
                Ui.Field<ComboBox>(page2, "cmbDomainController").Text = TestEnvironment.Dc;
                Ui.Field<TextBox>(page2, "txtUserName").Text = TestEnvironment.DcLogin;
                // Sets the password, clicks attach, answers any message with OK, and waits until
                // buttonAttachToDC is enabled again, which marks the end of the attempt.
                Action<string> attach = password =>
                {
                    Ui.Field<TextBox>(page2, "txtPassword").Text = password;
                    Ui.Answering(DialogResult.OK, () =>
                    {
                        Ui.Click(page2, "ButtonAttachToDc_Click");
                        Ui.Pump(() => Ui.Field<Button>(page2, "buttonAttachToDC").Enabled);
                    });
                };
                attach(TestEnvironment.DcPassword);
                var grid = Ui.Field<UltraGrid>(page2, "gridGroups");
                // Sales must be listed and NoMail must not.
                var names = grid.Rows.Select(r => r.Cells["Name"].Value.ToString()).ToList();
                Assert.Contains("Sales", names);
                Assert.DoesNotContain("NoMail", names);
                // The login that worked must replace the stale password stored above.
                ExtendedSettingsAccessDatabaseFunctions.GetDcServerLoginInfo(TestEnvironment.Dc, out string dcLogin, out string dcPassword);
                Assert.Equal(new[] { TestEnvironment.DcLogin, TestEnvironment.DcPassword }, new[] { dcLogin, dcPassword });
                // A failed login after it empties the grid and keeps the login that worked.
                attach("wrong");
                Assert.Equal("List count: 0", Ui.Field<Label>(page2, "labelListCount").Text);
                ExtendedSettingsAccessDatabaseFunctions.GetDcServerLoginInfo(TestEnvironment.Dc, out dcLogin, out dcPassword);
                Assert.Equal(TestEnvironment.DcPassword, dcPassword);
                // The good login is repeated to fill the grid again before Sales is selected.
                attach(TestEnvironment.DcPassword);
                // The selection is cleared first, so Next takes only the Sales row.
                grid.Selected.Rows.Clear();
                grid.Selected.Rows.Add(grid.Rows.First(r => r.Cells["Name"].Value.ToString() == "Sales"));
                page2.buttonNext_Click(page2, EventArgs.Empty);

                // Page3: the list is found with FrmSearchForDL.
                var page3 = Page3_SelectTargetConnectionList.Default;
                // Page3 is visible only if Page2's Next accepted the selection.
                Assert.True(page3.Visible);
                FindList(page3, alias);
                // The object id comes from the list picked in FrmSearchForDL, so it must equal the
                // id of the list made for this test.
                Assert.Equal(listId, Ui.Field<TextBox>(page3, "textDLObjectId").Text);
                page3.buttonNext_Click(page3, EventArgs.Empty);

                // Page4: one rule set, saved on Next.
                var page4 = Page4_SelectDirectorySearchOptions.Default;
                // The map "Logon ID equals Alias" is added, then added to the search criteria as
                // one rule set; Next saves it in the form checked below.
                Ui.Field<ListBox>(page4, "listADProperties").SelectedItem = "Logon ID";
                Ui.Field<ComboBox>(page4, "cmbPropertyRelationship").SelectedItem = "equals";
                Ui.Field<ListBox>(page4, "listConnectionProperties").SelectedItem = "Alias";
                Ui.Click(page4, "btnAddMap_Click");
                Ui.Click(page4, "btnAddPropertySetToSearchCriteria_Click");
                // Page5's Load runs a silent sync when pop-ups are suppressed.
                Logger.SuppressPopups = false;
                page4.buttonNext_Click(page4, EventArgs.Empty);
                ExtendedSettingsAccessDatabaseFunctions.GetPropertySetInfo(TestEnvironment.Server, listId, out List<string> ruleSets);
                Assert.Equal(new[] { "[AD:Logon ID] {equals} [CxN:Alias]" }, ruleSets);

                // Page4b: add and remove, users only.
                var page4b = Page4b_SelectMemberSyncOptions.Default;
                // The ticks are placed through the helper and directly because only
                // radioIncludeUserMemberOnly is reachable as a field of the page.
                Ui.Field<RadioButton>(page4b, "radioMemberSyncAddAndRemove").Checked = true;
                page4b.radioIncludeUserMemberOnly.Checked = true;
                page4b.buttonNext_Click(page4b, EventArgs.Empty);

                // Page5: Go, with the group's mail as proxy address.
                var page5 = Page5_Execute.Default;
                Assert.True(page5.Visible);
                Ui.Field<CheckBox>(page5, "checkAddAdListEmailAsProxy").Checked = true;
                // A log must be running before Go, because the pump below waits for the log file
                // name to become empty as the sign that Go has finished.
                if (Logger.CurrentLogFileName.Length == 0) Logger.StartLogging("ADListSyncherTests");
                // "Complete - view log file now?" is answered with No so no viewer opens; the
                // other texts are kept for the assertion.
                var texts = Ui.Answering(DialogResult.No, () =>
                {
                    page5.ButtonGo_Click(page5, EventArgs.Empty);
                    Ui.Pump(() => Logger.CurrentLogFileName.Length == 0);
                });
                Assert.Contains("Complete - view log file now?", texts);

                Assert.True(ExtendedSettingsAccessDatabaseFunctions.DoesListPairingExist(TestEnvironment.Server, listId));
                // The three Sales users must be the list's members, in this order.
                Assert.Equal(new[] { "bbrown", "jsmith", "mjones" }, TestEnvironment.Members(listId));
                // For a list that starts empty: start count 0, end 3, AD count 3, added 3, removed
                // 0.
                string csv = GlobalItems.CsvOutput.CurrentFileName;
                // The results CSV must be written to the Logs directory under the test's base
                // directory.
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"), Path.GetDirectoryName(csv));
                // Mode, list, group, start and end list counts, AD count, added, removed.
                Assert.Contains("AddAndRemoveMembers," + alias + ",\"" + TestEnvironment.SalesGroupDn + "\",0,3,3,3,0,",
                    File.ReadAllText(csv), StringComparison.OrdinalIgnoreCase);
                // With the proxy box ticked, exactly one proxy row with the group's mail address
                // must exist for the list; the values are passed as query parameters.
                Assert.Equal(1, GlobalItems.CurrentConnectionServer.DatabaseFunctions.GetCount(
                    "SELECT COUNT(*) FROM vw_smtpproxyaddress WHERE object_distributionlistobjectid=? AND smtpaddress=?",
                    new object[] { listId, "sales@example.local" }));
            }
            finally
            {
                // Pop-ups are suppressed again and a log is left running for the tests that
                // follow.
                Logger.SuppressPopups = true;
                if (Logger.CurrentLogFileName.Length == 0) Logger.StartLogging("ADListSyncherTests");
                HidePages();
            }
        }

        [Fact]
        public void Page3CreatesANewListAndRefusesBadInput()
        {
            // The new-list action makes Page3 work with its new-list fields.
            Page1_MainForm.Default.radioActionCreateNewListAssociationNewDL.Checked = true;
            var page3 = Page3_SelectTargetConnectionList.Default;
            page3.Show();
            // Pop-ups stay enabled so that each refusal is shown and its text can be collected.
            Logger.SuppressPopups = false;
            try
            {
                string alias = TestEnvironment.Unique("newlist");
                string taken = TestEnvironment.Unique("taken");
                // A list made with this alias makes the later create attempt with the same alias
                // collide.
                TestEnvironment.CreateList(taken, false);
                // Create joins all shown messages with "|", so each refusal must produce exactly
                // one message for Equal to pass.
                Assert.Equal("You must enter an alias for the new distribution list.", Create(page3, "", alias, ""));
                Assert.Equal("You must enter a display name for the new distribution list.", Create(page3, alias, "", ""));
                Assert.Equal("An extension can contain digits only.", Create(page3, alias, alias, "12a4"));
                Assert.StartsWith("That alias is in use by another distribution list", Create(page3, taken, alias, ""));
                // Before a list has been created, bOKToProceed must refuse with a single message.
                Assert.Equal(new[] { "You must create a new Connection distribution list first" },
                    Ui.Answering(DialogResult.OK, () => Assert.False(page3.bOKToProceed())));

                // The extension is "9" plus six random digits, for example 9123456, so reruns are
                // unlikely to reuse one already taken.
                string extension = "9" + new Random().Next(100000, 999999);
                // The apostrophe in the display name checks that quoting on the insert keeps the
                // name whole.
                Assert.Equal("Distribution list created.", Create(page3, alias, "O'Brien " + alias, extension));
                string id = Ui.Field<TextBox>(page3, "textNewDLObjectId").Text;
                // The query joins alias, display name and extension with "|" using SQL ||, so a
                // single comparison checks all three fields of the new list.
                Assert.Equal(alias + "|O'Brien " + alias + "|" + extension, GlobalItems.CurrentConnectionServer.DatabaseFunctions.GetSingleValueFromQuery(
                    "SELECT alias || '|' || displayname || '|' || dtmfaccessid FROM vw_distributionlist WHERE objectid=?", true, "", new object[] { id }));
                Assert.True(page3.bOKToProceed());
                // The page must report the new list's object id as its target list.
                Assert.Equal(id, page3.ConnectionListObjectId);
            }
            finally
            {
                Logger.SuppressPopups = true;
                // The existing-list action and hidden Page3 are the state the other tests start
                // from.
                Page1_MainForm.Default.radioActionCreateNewListAssociationExistingDL.Checked = true;
                page3.Hide();
            }
        }

        /// <summary>
        /// Clicks Next and returns the texts of the message boxes it showed, each answered with OK.
        /// </summary>
        private static List<string> Next(FrmWizardPageBase pPage)
        {
            return Ui.Answering(DialogResult.OK, () => pPage.buttonNext_Click(pPage, EventArgs.Empty));
        }

        /// <summary>
        /// Fills in Page1's login fields with the given password, clicks Login and returns the
        /// message texts, answered with OK.
        /// </summary>
        private static List<string> Login(Page1_MainForm pPage, string pPassword)
        {
            Ui.Field<ComboBox>(pPage, "comboConnectionServer").Text = TestEnvironment.Server;
            Ui.Field<TextBox>(pPage, "textLogin").Text = TestEnvironment.CxnLogin;
            Ui.Field<TextBox>(pPage, "textPassword").Text = pPassword;
            return Ui.Answering(DialogResult.OK, () => Ui.Click(pPage, "ButtonLogin_Click"));
        }

        /// <summary>Clicks Find, searches FrmSearchForDL for the alias and picks the first list found.</summary>
        private static void FindList(Page3_SelectTargetConnectionList pPage, string pAlias)
        {
            // FrmSearchForDL is modal, so the click on Find blocks; a timer ticking every 100 ms
            // on the UI thread fills in the dialog once it is shown.
            Exception failure = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = FrmSearchForDL.Default;
                    // Ticks do nothing until the dialog is visible; the timer is then stopped so
                    // the work runs only once.
                    if (!dialog.Visible) return;
                    timer.Stop();
                    try
                    {
                        Ui.Field<TextBox>(dialog, "textSearch").Text = pAlias;
                        Ui.Click(dialog, "ButtonSearch_Click");
                        var grid = Ui.Field<DataGridView>(dialog, "gridLists");
                        // Making the first row current picks the first list found, which OK then
                        // takes.
                        grid.CurrentCell = grid.Rows[0].Cells[0];
                        Ui.Click(dialog, "ButtonOK_Click");
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        // Cancelling closes the modal dialog, so the click on Find returns and the
                        // error can be raised after it.
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                Ui.Click(pPage, "ButtonFindDL_Click");
            }
            // The captured exception is rethrown with its original stack trace.
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>
        /// Fills in the three new-list fields, clicks Create, and returns the shown messages joined
        /// with "|", or an empty string if none were shown.
        /// </summary>
        private static string Create(Page3_SelectTargetConnectionList pPage, string pAlias, string pName, string pExtension)
        {
            Ui.Field<TextBox>(pPage, "textNewDLAlias").Text = pAlias;
            Ui.Field<TextBox>(pPage, "textNewDLDisplayName").Text = pName;
            Ui.Field<TextBox>(pPage, "textNewDLExtension").Text = pExtension;
            return string.Join("|", Ui.Answering(DialogResult.OK, () => Ui.Click(pPage, "buttonNewDLCreate_Click")));
        }

        /// <summary>
        /// Hides wizard pages 2 to 5 but leaves Page1 alone.
        /// </summary>
        private static void HidePages()
        {
            foreach (Form page in new Form[] { Page2_SelectAdList.Default, Page3_SelectTargetConnectionList.Default,
                Page4_SelectDirectorySearchOptions.Default, Page4b_SelectMemberSyncOptions.Default, Page5_Execute.Default })
                page.Hide();
        }
    }
}
