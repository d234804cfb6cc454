/*
 * Tests the schedule-set screens. One test adds a set through ManageSchedulerSet, checking its
 * messages for a name with a space and for a duplicate, moves a DefaultSet pairing into the new
 * set through the grid, deletes the set and checks that the pairing falls back to DefaultSet and
 * that DefaultSet itself cannot be removed. The other picks a set in FrmCreateSheduler with
 * SCHTASKS_DIR pointing at a temporary folder and reads the recorded task line, checking that its
 * command runs the silent sync for that server and set. Message boxes are answered through
 * Ui.Answering, and their full texts are compared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calranex.Unity.Connection.ADListSyncher;
using Xunit;

namespace ADListSyncher.Tests
{
    /// <summary>Manage list-association sets; schedule a sync of a set.</summary>
    public class ScheduleJobTests
    {
        public ScheduleJobTests()
        {
            TestEnvironment.Start();
        }

        private static string Server
        {
            get { return SavedPairingJobTests.Server; }
        }

        [Fact]
        public void ManageSets_AddMoveDelete_PairingsGoBackToDefaultSet()
        {
            string alias = TestEnvironment.Unique("sets");
            string id = SavedPairingJobTests.MakePairing(alias, "DefaultSet", MembershipSyncMode.ReportOnly, MembershipType.UsersOnly, SavedPairingJobTests.LogonIdRule);
            int defaultId = SavedPairingJobTests.SetId("DefaultSet");
            // A unique name keeps repeated runs clear of the "already exists" message.
            string set = TestEnvironment.Unique("Set");

            using (var form = new ManageSchedulerSet())
            {
                form.Show();
                TextBox name = Ui.Field<TextBox>(form, "textBoxScheduleSetName");
                // Sets the name box, clicks Add, answers OK and returns the texts shown.
                Func<string, List<string>> add = text =>
                {
                    name.Text = text;
                    return Ui.Answering(DialogResult.OK, () => Ui.Click(form, "buttonAddSSet_Click"));
                };
                Assert.Equal(new[] { "Spaces are not allowed." }, add("with space"));
                // The refused name must not have been stored.
                Assert.False(ExtendedSettingsAccessDatabaseFunctions.IsSSetExistsWithName("with space", Server));
                Assert.Equal(new[] { "Added successfully." }, add(set));
                Assert.Equal(new[] { "Schedule set name already exists. Please try another schedule set name." }, add(set));
                int setId = SavedPairingJobTests.SetId(set);
                Assert.True(setId > 0);

                // A click on the tick cell ticks the pairing, one on its set cell leaves the tick; pick the new set there.
                DataGridView grid = Ui.Field<DataGridView>(form, "dataGridUserSetData");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ConnectionDLObjectID"].Value.ToString() == id);
                // The tick must still be set after each click, so a click on the set cell never
                // unticks the pairing.
                foreach (string column in new[] { "selected", "SSetName" })
                {
                    Ui.Call(form, "dataGridUserSetData_CellClick", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row.Index));
                    Assert.Equal(true, row.Cells["selected"].Value);
                }
                // setId is converted to the type the cell already holds before it is stored.
                row.Cells["SSetName"].Value = Convert.ChangeType(setId, row.Cells["SSetName"].Value.GetType());
                Ui.Click(form, "buttonSave_Click");
                Assert.Equal(setId, SavedPairingJobTests.SetIdOfPairing(id));

                ComboBox sets = Ui.Field<ComboBox>(form, "comboBoxSSetNames");
                // With nothing selected, Remove only reports that no set is available.
                sets.SelectedIndex = -1;
                Assert.Equal(new[] { "No list assignment set name available." }, Ui.Answering(DialogResult.OK, () => Ui.Click(form, "buttonRemove_Click")));
                sets.SelectedIndex = sets.Items.IndexOf(set);
                Assert.Equal(new[] { "Deleted successfully." }, Ui.Answering(DialogResult.OK, () => Ui.Click(form, "buttonRemove_Click")));
                Assert.False(ExtendedSettingsAccessDatabaseFunctions.IsSSetExistsWithName(set, Server));
                // Deleting the set moves its pairings back to DefaultSet's id.
                Assert.Equal(defaultId, SavedPairingJobTests.SetIdOfPairing(id));

                sets.SelectedIndex = sets.Items.IndexOf("DefaultSet");
                Assert.Equal(new[] { "'DefaultSet' is not deletable." }, Ui.Answering(DialogResult.OK, () => Ui.Click(form, "buttonRemove_Click")));
                Assert.True(ExtendedSettingsAccessDatabaseFunctions.IsSSetExistsWithName("DefaultSet", Server));
                form.Close();
            }
        }

        [Fact]
        public void CreateScheduler_RecordsTaskRunningTheSilentSyncOfTheSet()
        {
            string set = TestEnvironment.Unique("Nightly");
            Assert.True(ExtendedSettingsAccessDatabaseFunctions.AddScheduleSetName(set, Server));
            string dir = Path.Combine(Path.GetTempPath(), TestEnvironment.Unique("schtasks"));
            // The scheduler call is read back from tasks.txt in this folder.
            Environment.SetEnvironmentVariable("SCHTASKS_DIR", dir);
            try
            {
                using (var form = new FrmCreateSheduler())
                {
                    form.Show();
                    ComboBox sets = Ui.Field<ComboBox>(form, "comboBoxSSetNames");
                    sets.SelectedIndex = sets.Items.IndexOf(set);
                    Assert.Equal(new[] { "Task scheduled" }, Ui.Answering(DialogResult.OK, () => Ui.Click(form, "buttonCreateScheduler_Click")));
                    form.Close();
                }
                // One tab-separated line of arguments; Single fails when no task or more than one
                // was recorded.
                string[] task = File.ReadAllLines(Path.Combine(dir, "tasks.txt")).Single().Split('\t');
                Assert.Equal("/Create", task[0]);
                // The argument after /TR is the command, which must end with the silent switch
                // naming server and set.
                Assert.EndsWith(" /Silent=[" + Server + ",ScheduleSet=" + set + "]", task[Array.IndexOf(task, "/TR") + 1]);
                Assert.Contains("/SC", task);
            }
            finally
            {
                // The variable is cleared and the folder deleted even when an assertion fails.
                Environment.SetEnvironmentVariable("SCHTASKS_DIR", null);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
