/*
 * Drives Page5_Execute's menus, the e-mail settings dialog and Page1's Help and Exit as a user
 * would, then checks what the settings database holds afterwards. Handlers are invoked by name
 * through Ui.Click, and the message boxes a handler shows are collected as texts by Ui.Answering,
 * which answers each with the given result. Pages are shared Default instances, and
 * Logger.SuppressPopups, Logger.DebugMode and the execution priority are static, so tests that
 * change them restore them in finally blocks. Help is checked in a separately built process,
 * because it looks beside the running executable.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calranex.Unity.Connection.ADListSyncher;
using Calranex.Utility;
using Xunit;

namespace ADListSyncher.Tests
{
    /// <summary>E-mail settings, Page5's options menu, Help and Exit.</summary>
    public class Page5MenuTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so TestEnvironment.Start runs before every
        /// test; names from TestEnvironment.Unique keep tests apart from records that earlier tests
        /// or runs left behind.
        /// </summary>
        public Page5MenuTests()
        {
            TestEnvironment.Start();
        }

        /// <summary>
        /// The first save uses port "25a" and must be refused with exactly one message and leave
        /// the login unsaved; the second save, with port 2525, must store every field so that it
        /// reads back unchanged.
        /// </summary>
        [Fact]
        public void EmailConfiguration_FromMenu_RefusesNonNumericPort_SavesWhatIsReadBack()
        {
            Page5_Execute page5 = Page5_Execute.Default;
            string login = TestEnvironment.Unique("mailer");
            List<string> refused = null;
            string storedAfterRefusal = null;
            // The callback fills in the dialog while it is open, and the test requires WithDialog
            // to report true.
            Assert.True(SavedPairingJobTests.WithDialog(typeof(FrmEmailConfiguration),
                () => Ui.Click(page5, "MenuScheduledOptionsEmailNotifications_Click"), dialog =>
                {
                    Action<string, string> type = (field, text) => Ui.Field<TextBox>(dialog, field).Text = text;
                    type("textSmtpServer", "mail.example.local");
                    type("textSmtpPort", "25a");
                    type("textSmtpLogin", login);
                    // A space and an apostrophe in the password check that it is stored and read
                    // back unchanged, not cut at the space or broken by quoting.
                    type("textSmtpPassword", "pa ss'word");
                    type("textFromAddress", "from@example.local");
                    type("textToAddress", "to@example.local");
                    // The %Connection_Server% placeholder must be stored literally, not expanded
                    // at save time.
                    type("textSubject", "Results of %Connection_Server%");
                    Ui.Field<CheckBox>(dialog, "checkNotificationEnabled").Checked = true;
                    Ui.Field<CheckBox>(dialog, "checkUseSsl").Checked = true;
                    // The refusal message is answered with OK, and its text is kept for the
                    // assertion after the dialog closes.
                    refused = Ui.Answering(DialogResult.OK, () => Ui.Click(dialog, "ButtonSave_Click"));
                    // Only the login, the second out parameter, is needed here; it is read between
                    // the two saves, so it shows what the refused save left behind.
                    ExtendedSettingsAccessDatabaseFunctions.GetEmailNotificationSettings(out _, out storedAfterRefusal, out _, out _, out _, out _, out _, out _, out _);
                    type("textSmtpPort", "2525");
                    Ui.Click(dialog, "ButtonSave_Click");
                }));
            Assert.Equal(new[] { "The SMTP port must be a number." }, refused);
            // Because the login is unique to this run, a stored value equal to it could only have
            // come from the refused save.
            Assert.NotEqual(login, storedAfterRefusal);

            string server, storedLogin, password, subject, from, to;
            // The port comes back as an int, so the assertion below checks that "2525" was saved
            // as a number.
            int smtpPort;
            bool enabled, ssl;
            Assert.True(ExtendedSettingsAccessDatabaseFunctions.GetEmailNotificationSettings(out server, out storedLogin, out password, out smtpPort,
                out subject, out from, out to, out enabled, out ssl));
            // Comparing two object arrays makes one failing assertion report every field at once.
            Assert.Equal(new object[] { "mail.example.local", login, "pa ss'word", 2525, "Results of %Connection_Server%", "from@example.local", "to@example.local", true, true },
                new object[] { server, storedLogin, password, smtpPort, subject, from, to, enabled, ssl });
        }

        /// <summary>
        /// Builds a pairing from the state held by Page2, Page3 and Page4b, saves it from Page5's
        /// menu, then checks that the list configuration menu moves it to DefaultSet and syncs it.
        /// </summary>
        [Fact]
        public void SaveSettingsAndListConfiguration_StoreThePairingTheWizardPagesHold()
        {
            string alias = TestEnvironment.Unique("menu");
            string id = TestEnvironment.CreateList(alias, true);
            string set = TestEnvironment.Unique("MenuSet");
            Assert.True(ExtendedSettingsAccessDatabaseFunctions.AddScheduleSetName(set, SavedPairingJobTests.Server));
            // The saved pairing must land in the schedule set made here; this is checked after the
            // save.
            GlobalItems.ScheduleSetId = SavedPairingJobTests.SetId(set);

            // Page2: the group picked on the DC; Page3: the existing list; Page4b: the modes.
            Page2_SelectAdList page2 = Page2_SelectAdList.Default;
            // Page2's state is set directly, without attaching to the DC and choosing a row in its
            // grid.
            typeof(Page2_SelectAdList).GetProperty("DomainController").SetValue(page2, TestEnvironment.Dc);
            typeof(Page2_SelectAdList).GetProperty("ActiveDirectoryListDn").SetValue(page2, TestEnvironment.SalesGroupDn);
            typeof(Page2_SelectAdList).GetProperty("ActiveDirectoryListDisplayName").SetValue(page2, "Sales");
            // Page3 checks its fields according to the action chosen on Page1, so the
            // existing-list action is selected only while bOKToProceed runs, and it is cleared
            // afterwards even if the check fails.
            Page1_MainForm.Default.radioActionCreateNewListAssociationExistingDL.Checked = true;
            try
            {
                Page3_SelectTargetConnectionList page3 = Page3_SelectTargetConnectionList.Default;
                page3.textDLObjectId.Text = id;
                page3.textDLAlias.Text = alias;
                page3.textDLDisplayName.Text = alias;
                Assert.True(page3.bOKToProceed());
            }
            finally
            {
                Page1_MainForm.Default.radioActionCreateNewListAssociationExistingDL.Checked = false;
            }
            Page4b_SelectMemberSyncOptions page4b = Page4b_SelectMemberSyncOptions.Default;
            // AddOnly paired with UserAndContactsBoth should be stored as AddMembersOnly and
            // UsersAndContactsMembers, as the assertion below expects.
            Ui.Field<RadioButton>(page4b, "radioMemberSyncAddOnly").Checked = true;
            page4b.radioIncludeUserAndContactsBoth.Checked = true;
            Assert.True(page4b.bOKToProceed());

            Page5_Execute page5 = Page5_Execute.Default;
            // Saving must show exactly one message, "Settings saved", which is answered with OK.
            Assert.Equal(new[] { "Settings saved" }, Ui.Answering(DialogResult.OK, () => Ui.Click(page5, "MenuSaveSettings_Click")));

            ListPairingDetails stored;
            Assert.True(ExtendedSettingsAccessDatabaseFunctions.GetServerPairingInfo(SavedPairingJobTests.Server, id, out stored));
            Assert.Equal(new object[] { TestEnvironment.Dc, TestEnvironment.SalesGroupDn, "Sales", alias, MembershipSyncMode.AddMembersOnly, MembershipType.UsersAndContactsMembers },
                new object[] { stored.DomainController, stored.ADListDn, stored.AdListDisplayName, stored.ConnectionListAlias, stored.SyncMode, stored.MemberType });
            // The pairing must sit in the set chosen by ScheduleSetId, not in DefaultSet, before
            // the list configuration menu moves it.
            Assert.Equal(GlobalItems.ScheduleSetId, SavedPairingJobTests.SetIdOfPairing(id));

            // "Save list configuration settings" moves it to DefaultSet and syncs it into a results file of
            // its own, also before any Go of the session has opened one.
            ExtendedSettingsAccessDatabaseFunctions.AddPropertySetInfo(SavedPairingJobTests.Server, id, new List<string> { SavedPairingJobTests.LogonIdRule });
            Assert.True(GlobalItems.AdFunctions.AttachToDc(TestEnvironment.Dc, TestEnvironment.DcLogin, TestEnvironment.DcPassword));
            // Clearing CsvOutput means no results file is open yet, so the file the pump waits for
            // must be opened by the menu itself.
            GlobalItems.CsvOutput = null;
            // Pop-ups stay enabled while the page is shown, because showing Page5 with pop-ups
            // suppressed starts a silent run.
            Logger.SuppressPopups = false;
            try
            {
                page5.Show();
                // With the proxy box cleared, this sync adds no proxy address for the group.
                Ui.Field<CheckBox>(page5, "checkAddAdListEmailAsProxy").Checked = false;
                Ui.Click(page5, "SaveListConfigurationSettingsToolStripMenuItem_Click");
                // Waits until a results file exists and holds a line for this alias in
                // AddMembersOnly mode, which marks the end of the sync.
                Ui.Pump(() => GlobalItems.CsvOutput != null && File.Exists(GlobalItems.CsvOutput.CurrentFileName)
                    && File.ReadAllText(GlobalItems.CsvOutput.CurrentFileName).Contains("AddMembersOnly," + alias + ","));
            }
            finally
            {
                // Pop-up suppression is restored and the page hidden even when the wait or the
                // click throws.
                Logger.SuppressPopups = true;
                page5.Hide();
            }
            // The list configuration menu must have moved the pairing out of the set chosen above
            // and into DefaultSet.
            Assert.Equal(SavedPairingJobTests.SetId("DefaultSet"), SavedPairingJobTests.SetIdOfPairing(id));
            Assert.Equal(SavedPairingJobTests.SalesMembers, TestEnvironment.Members(id));
        }

        /// <summary>
        /// Each case sets the priority and debug mode from Page5's menu and expects Go to apply
        /// them: High gives 5 ms, Medium 100 ms and Low 200 ms.
        /// </summary>
        [Theory]
        [InlineData("MenuPriorityHigh_Click", true, 5)]
        [InlineData("MenuPriorityMedium_Click", false, 100)]
        [InlineData("MenuPriorityLow_Click", true, 200)]
        public void DebugModeAndPriority_TakeEffectWhenGoRuns(string pPriorityHandler, bool pDebug, int pSleepMs)
        {
            Page5_Execute page5 = Page5_Execute.Default;
            Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked = true;
            try
            {
                // Nothing ticked on Page2: Go runs through without syncing a list.
                Page2_SelectListsForSync page2 = Page2_SelectListsForSync.Default;
                // Reloading and then unticking every list leaves Go with nothing to sync, so the
                // run only applies the settings.
                Ui.Call(page2, "ReloadData");
                page2.SetCheckBoxForAllUsers(false);
                Ui.Field<ToolStripMenuItem>(page5, "menuDebugMode").Checked = pDebug;
                Ui.Click(page5, pPriorityHandler);
                // Setting DebugMode to the opposite of the expected value, and the sleep to -1, a
                // value no case expects, means the assertions pass only if Go itself applies the
                // menu choices.
                Logger.DebugMode = !pDebug;
                ConnectionListFunctions.SleepTimeForExecutionPriority = -1;

                SavedPairingJobTests.RunGo();

                Assert.Equal(pDebug, Logger.DebugMode);
                Assert.Equal(pSleepMs, ConnectionListFunctions.SleepTimeForExecutionPriority);
            }
            finally
            {
                // Restores the defaults that other tests rely on: no Page1 action for sync, debug
                // off, and High priority with its 5 ms sleep.
                Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked = false;
                Ui.Field<ToolStripMenuItem>(page5, "menuDebugMode").Checked = false;
                Ui.Click(page5, "MenuPriorityHigh_Click");
                Logger.DebugMode = false;
                ConnectionListFunctions.SleepTimeForExecutionPriority = 5;
            }
        }

        /// <summary>
        /// A schedule set added for this server must appear in comboBoxSSetNames of whichever
        /// dialog the handler opens.
        /// </summary>
        [Theory]
        [InlineData("ManageScheduleSetToolStripMenuItem_Click", typeof(ManageSchedulerSet))]
        [InlineData("ScheduleSyncForScheduleSetToolStripMenuItem_Click", typeof(FrmCreateSheduler))]
        public void SetMenus_OpenTheirDialogsWithTheServersSets(string pHandler, Type pDialog)
        {
            string set = TestEnvironment.Unique("Shown");
            Assert.True(ExtendedSettingsAccessDatabaseFunctions.AddScheduleSetName(set, SavedPairingJobTests.Server));
            // The result is captured inside the callback while the dialog is open, and checked
            // once the dialog has closed.
            bool listed = false;
            Assert.True(SavedPairingJobTests.WithDialog(pDialog, () => Ui.Click(Page5_Execute.Default, pHandler),
                dialog => listed = Ui.Field<ComboBox>(dialog, "comboBoxSSetNames").Items.Contains(set)));
            Assert.True(listed);
        }

        /// <summary>
        /// Help looks beside the running executable, which in this test run is the test host: so a
        /// small program built beside ConnectionADListSyncher.exe clicks a page's Help and prints
        /// the message boxes it shows.
        /// </summary>
        [Fact]
        public void HelpFindsItsPageBesideTheExe_ExitAnsweredNoKeepsRunning()
        {
            string binDir = AppDomain.CurrentDomain.BaseDirectory;
            // The driver is written beside ConnectionADListSyncher.exe and run from that
            // directory, so Help, which looks beside the running executable, searches the same
            // directory as the real program.
            string driver = Path.Combine(binDir, TestEnvironment.Unique("HelpDriver") + ".exe");
            // Every 50 ms the driver's timer prints the private msgbox_text of each open form
            // whose type is named MessageBoxForm and closes it with OK, so Help's boxes cannot
            // block; "help clicked" is printed only after the handler returns.
            const string source = @"using System; using System.Linq; using System.Reflection; using System.Windows.Forms;
                static class HelpDriver
                {
                    [STAThread]
                    static void Main()
                    {
                        var timer = new Timer { Interval = 50 };
                        timer.Tick += (s, e) =>
                        {
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == ""MessageBoxForm"").ToList())
                            {
                                Console.WriteLine(box.GetType().GetField(""msgbox_text"", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                                box.DialogResult = DialogResult.OK;
                            }
                        };
                        timer.Start();
                        var page = new Calranex.Unity.Connection.ADListSyncher.Page1_MainForm();
                        page.buttonHelp_Click(page, EventArgs.Empty);
                        Console.WriteLine(""help clicked"");
                    }
                }";
            // It references the three framework assemblies and the application's exe, whose public
            // Page1_MainForm and buttonHelp_Click the driver calls.
            var options = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll", Path.Combine(binDir, "ConnectionADListSyncher.exe") }, driver)
            {
                GenerateExecutable = true
            };
            // Any compiler errors are joined into the assertion message, so a failed build shows
            // why it failed.
            CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(built.Errors.HasErrors, string.Join("\n", built.Errors.Cast<CompilerError>()));
            try
            {
                // The driver is run through mono with its path quoted and its output redirected,
                // so the printed message box texts can be read.
                var start = new ProcessStartInfo("mono", "\"" + driver + "\"") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = binDir };
                // MONO_IOMAP=all lets Mono map Windows-style paths, with backslashes or different
                // letter case, onto the file system.
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process run = Process.Start(start))
                {
                    // Output is read to the end before waiting; waiting first could stall if the
                    // child filled the pipe. The wait is limited to 60 seconds.
                    string shown = run.StandardOutput.ReadToEnd();
                    Assert.True(run.WaitForExit(60000));
                    Assert.Contains("help clicked", shown);
                    // A box containing "not found" would mean Help did not find its page.
                    Assert.DoesNotContain("not found", shown);
                }
            }
            finally
            {
                // The built driver is deleted even when the run fails.
                File.Delete(driver);
            }

            FrmWizardPageBase page = Page1_MainForm.Default;
            // Answering No must leave the test host running, so reaching the next assertion shows
            // that Exit honoured No; its only message is the confirmation.
            List<string> exit = Ui.Answering(DialogResult.No, () => page.buttonExit_Click(page, EventArgs.Empty));
            Assert.Equal(new[] { "Are you sure you want to exit?" }, exit);
        }
    }
}
