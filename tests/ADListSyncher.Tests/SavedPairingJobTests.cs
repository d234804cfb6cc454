/*
 * Drives the wizard's saved-pairing workflows end to end against the demo server and directory.
 * MakePairing stores a pairing straight into the settings database the way the wizard would, and
 * the tests then act through the real pages. One ticks the pairing on Page2, clicks Go on Page5
 * and checks that the list ends up with the Sales group's members. The other selects the pairing
 * on the edit page, saves new modes, reads the rule dialog and deletes the pairing. RunGo and
 * WithDialog answer or inspect the modal boxes so the runs need no one at the keyboard, and
 * ScheduleJobTests reuses these static helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Calranex.Unity.Connection.ADListSyncher;
using Calranex.Utility;
using Xunit;

namespace ADListSyncher.Tests
{
    /// <summary>Synchronize saved pairings now; edit, show and delete a saved pairing.</summary>
    public class SavedPairingJobTests
    {
        internal const string LogonIdRule = "[AD:Logon ID] {equals} [CxN:Alias]";
        /// <summary>
        /// Kept in alphabetical order because it is compared element by element with a list's
        /// members; bbrown comes from the group nested in Sales.
        /// </summary>
        internal static readonly string[] SalesMembers = { "bbrown", "jsmith", "mjones" };

        public SavedPairingJobTests()
        {
            TestEnvironment.Start();
        }

        /// <summary>
        /// Every settings-database call below is keyed on this server name.
        /// </summary>
        internal static string Server
        {
            get { return GlobalItems.CurrentConnectionServer.DatabaseServerName; }
        }

        /// <summary>
        /// Stores, as the wizard does, a pairing of a new Connection list with the Sales group in the set
        /// (added when missing), its DC login and rule sets; returns the list's object id.
        /// </summary>
        internal static string MakePairing(string pAlias, string pSetName, MembershipSyncMode pMode, MembershipType pType, params string[] pRuleSets)
        {
            // true lets the list take contacts, so the same list serves every member type.
            string id = TestEnvironment.CreateList(pAlias, true);
            // The set is added only when missing, so repeated pairings in "DefaultSet" do not fail
            // the add assertion.
            if (!ExtendedSettingsAccessDatabaseFunctions.IsSSetExistsWithName(pSetName, Server))
                Assert.True(ExtendedSettingsAccessDatabaseFunctions.AddScheduleSetName(pSetName, Server));
            // The DC login is stored with the pairing so a run from saved settings can attach to
            // the directory on its own.
            ExtendedSettingsAccessDatabaseFunctions.AddDomainControllerLoginInfo(Server, TestEnvironment.Dc, TestEnvironment.DcLogin, TestEnvironment.DcPassword);
            // The alias is passed for both name arguments; the set id is looked up by name once
            // the set is sure to exist.
            ExtendedSettingsAccessDatabaseFunctions.AddListParingInfo(Server, TestEnvironment.Dc, TestEnvironment.SalesGroupDn, "Sales",
                id, pAlias, pAlias, pMode, pType, SetId(pSetName));
            ExtendedSettingsAccessDatabaseFunctions.AddPropertySetInfo(Server, id, pRuleSets.ToList());
            // Checking here makes a failed store show up at setup rather than as a wrong member
            // list later.
            Assert.True(ExtendedSettingsAccessDatabaseFunctions.DoesListPairingExist(Server, id));
            return id;
        }

        internal static int SetId(string pSetName)
        {
            int id;
            // The lookup's own result is ignored, so callers assert on the returned id itself.
            ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName(pSetName, out id, Server);
            return id;
        }

        /// <summary>The schedule set id stored with a pairing.</summary>
        internal static int SetIdOfPairing(string pListId)
        {
            System.Data.DataTable table;
            ExtendedSettingsAccessDatabaseFunctions.GetAllConnectionListsForServer(Server, out table);
            // Single throws when the list has no row or more than one, which fails the test.
            return Convert.ToInt32(table.Select().Single(r => r["ConnectionDLObjectID"].ToString() == pListId)["ScheduleSetID"]);
        }

        /// <summary>
        /// Clicks Page5's Go as the user does (pop-ups on, so it neither mails nor exits) and waits
        /// until the run has stopped its log, answering "view log file now?" with No.
        /// </summary>
        internal static List<string> RunGo()
        {
            TestEnvironment.Start();
            Page5_Execute page5 = Page5_Execute.Default;
            // The wait below treats an empty log file name as the end of the run, so a log must
            // already be running before the click.
            if (Logger.CurrentLogFileName.Length == 0)
                Logger.StartLogging("ADListSyncherTests");
            // Pop-ups are allowed only for this click and suppressed again in finally, so other
            // tests run without dialogs.
            Logger.SuppressPopups = false;
            try
            {
                // Answering returns the texts of the message boxes it answered; callers look for
                // the completion prompt among them.
                return Ui.Answering(DialogResult.No, () =>
                {
                    page5.ButtonGo_Click(page5, EventArgs.Empty);
                    // Waits up to 180000 ms, three minutes, for the run to stop its log.
                    Ui.Pump(() => Logger.CurrentLogFileName.Length == 0, 180000);
                });
            }
            finally
            {
                Logger.SuppressPopups = true;
                // The run stopped logging, so it is restarted for the code and tests that follow.
                Logger.StartLogging("ADListSyncherTests");
            }
        }

        /// <summary>
        /// Runs a handler that shows a modal dialog of the type; pWhileShown gets the dialog once it
        /// is visible, then the dialog is closed. Returns whether the dialog was seen.
        /// </summary>
        internal static bool WithDialog(Type pDialogType, Action pOpen, Action<Form> pWhileShown)
        {
            bool seen = false;
            Exception failure = null;
            // A WinForms timer ticks on the UI thread, so it still fires every 100 ms while pOpen
            // is held in the dialog's modal loop.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == pDialogType && f.Visible);
                    // seen makes sure only the first visible dialog is handled.
                    if (dialog == null || seen) return;
                    seen = true;
                    timer.Stop();
                    try
                    {
                        pWhileShown(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure = ex; // thrown here it would stop in the message loop
                    }
                    // Closing ends the modal loop so pOpen can return; it is skipped when
                    // pWhileShown already closed the dialog.
                    if (dialog.Visible) dialog.Close();
                };
                timer.Start();
                pOpen();
            }
            // Rethrown once pOpen has returned, keeping the original stack trace.
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            // False when no visible dialog of the type appeared before pOpen returned.
            return seen;
        }

        [Fact]
        public void SyncNow_TickedSavedPairing_ListFollowsAdGroup()
        {
            string alias = TestEnvironment.Unique("syncnow");
            string id = MakePairing(alias, "DefaultSet", MembershipSyncMode.AddAndRemoveMembers, MembershipType.UsersOnly, LogonIdRule);
            Assert.Empty(TestEnvironment.Members(id));

            // Selects the synchronize-now action that Page2 and Go follow; it is unset in finally
            // so it does not carry into other tests.
            Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked = true;
            try
            {
                Page2_SelectListsForSync page2 = Page2_SelectListsForSync.Default;
                // Reloading brings the pairing just stored into the grid.
                Ui.Call(page2, "ReloadData");
                // All ticks are cleared first so only this pairing is synced, not pairings left by
                // other tests.
                page2.SetCheckBoxForAllUsers(false);
                page2.gridListPairings.Rows.Single(r => r.Cells["ConnectionDLObjectID"].Value.ToString() == id).Cells["selected"].Value = true;
                Assert.True(page2.bOKToProceed());

                Assert.Contains("Complete - view log file now?", RunGo());
            }
            finally
            {
                Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked = false;
            }
            // Starting empty with AddAndRemoveMembers, the list ends with all three Sales members.
            Assert.Equal(SalesMembers, TestEnvironment.Members(id));
        }

        [Fact]
        public void EditPairing_ChangeModes_ShowRules_Delete()
        {
            string alias = TestEnvironment.Unique("edit");
            // Together with LogonIdRule this gives two sets, one with a single rule and one with
            // two, so the dialog shows both the OR and the AND layout.
            const string nameRule = "[AD:First Name] {equals} [CxN:FirstName]\n[AD:Last Name] {equals} [CxN:LastName]";
            string id = MakePairing(alias, "DefaultSet", MembershipSyncMode.ReportOnly, MembershipType.UsersOnly, LogonIdRule, nameRule);

            Page2_EditExistingListAssociations page = Page2_EditExistingListAssociations.Default;
            page.Show();
            try
            {
                Func<Infragistics.Win.UltraWinGrid.UltraGridRow> row = () =>
                    page.gridListPairings.Rows.SingleOrDefault(r => r.Cells["ConnectionDLObjectID"].Value.ToString() == id);
                // Selecting the row loads the pairing into the detail controls; the alias label
                // confirms which one.
                row().Selected = true;
                Assert.Equal(alias, Ui.Field<Label>(page, "labelCxnListAlias").Text);
                // The indexes are set from the enum values, so each combo's item order must match
                // MembershipSyncMode and MembershipType.
                Ui.Field<ComboBox>(page, "ComboSyncType").SelectedIndex = (int)MembershipSyncMode.AddAndRemoveMembers;
                Ui.Field<ComboBox>(page, "ComboMemberType").SelectedIndex = (int)MembershipType.UsersAndContactsMembers;
                Ui.Click(page, "ButtonSaveSyncModeChange_Click");

                ListPairingDetails stored;
                // The modes are read back from the database to prove the save reached it, not just
                // the controls.
                Assert.True(ExtendedSettingsAccessDatabaseFunctions.GetServerPairingInfo(Server, id, out stored));
                Assert.Equal(MembershipSyncMode.AddAndRemoveMembers, stored.SyncMode);
                Assert.Equal(MembershipType.UsersAndContactsMembers, stored.MemberType);

                // The rule sets as the dialog shows them: sets joined by OR, a set's rules by AND.
                string shown = null;
                row().Selected = true;
                Assert.True(WithDialog(typeof(FrmShowADSearchRules), () => Ui.Click(page, "buttonShowADSearchRules_Click"),
                    f => shown = Ui.Field<RichTextBox>(f, "txtRuleSets").Text));
                // \r is removed so the comparison does not depend on the box's line endings.
                Assert.Equal("(\n\t" + LogonIdRule + "\n)\nOR\n(\n\t[AD:First Name] {equals} [CxN:FirstName]\n\tAND\n\t[AD:Last Name] {equals} [CxN:LastName]\n)\n",
                    shown.Replace("\r", ""));

                row().Selected = true;
                List<string> texts = Ui.Answering(DialogResult.Yes, () => Ui.Click(page, "btnRemoveMap_Click"));
                // The exact prompt text, spelling included, is the one confirmation answered with
                // Yes.
                Assert.Equal(new[] { "Are you sure you want to delete the rulset for list:" + alias + "?" }, texts);
                Assert.False(ExtendedSettingsAccessDatabaseFunctions.DoesListPairingExist(Server, id));
                List<string> rules;
                // Empty rules show that deleting the pairing also removes its rule sets.
                ExtendedSettingsAccessDatabaseFunctions.GetPropertySetInfo(Server, id, out rules);
                Assert.Empty(rules);
                // row() returns null once the grid no longer lists the pairing.
                Assert.Null(row());
            }
            finally
            {
                // The shared Default page is hidden, not closed.
                page.Hide();
            }
        }
    }
}
