/*
 * Lets the user pick a list association set and register a Windows scheduled task that reruns this
 * same executable silently for that set on the current connection server. On load the drop-down is
 * filled from the extended settings database. Create then builds a Scheduler, composes the command
 * line, logs it, and asks the scheduler to add the task. If scheduling fails or returns false, the
 * path and parameters are shown so the user can create the task by hand.
 */
using System;
using System.Windows.Forms;
using Calranex.Utility;

namespace Calranex.Unity.Connection.ADListSyncher {
    public partial class FrmCreateSheduler {
        public FrmCreateSheduler() {
            InitializeComponent();
        }

        #region EventHandlers

        /// <summary>
        /// The set list depends on GlobalItems.CurrentConnectionServer, so that must be set before
        /// this form is shown.
        /// </summary>
        private void FrmCreateSheduler_Load(object sender, EventArgs e) {
            ExtendedSettingsAccessDatabaseFunctions.FillInDropDownCxnPDLSets(comboBoxSSetNames, GlobalItems.CurrentConnectionServer.DatabaseServerName);
        }

        private void buttonCreateScheduler_Click(object sender, EventArgs e) {
            // A null or empty selection drops to the warning branch, so no task is attempted
            // without a set name.
            if (comboBoxSSetNames.SelectedItem != null && !string.IsNullOrEmpty(comboBoxSSetNames.SelectedItem.ToString())) {
                Calranex.Utility.Scheduler taskScheduler = null;

                try {
                    taskScheduler = new Calranex.Utility.Scheduler(GlobalItems.CurrentConnectionServer.DatabaseServerName, Logger.ApplicationName,
                        "Scheduled AD List Synch");
                } catch (Exception ex) {
                    Logger.Log("(error) creating scheduler instance:" + ex, true, true, false, false, false, false, false);
                    MessageBox.Show("Could not create instance of Windows scheduler, check log for error", "Windows Scheduler Fail",
                        MessageBoxButtons.OK);
                    // Stops here if the scheduler object cannot be built; unlike the later
                    // failures, no manual fallback text is shown.
                    return;
                }

                // The scheduled task points at the running executable itself, not at a separate
                // tool.
                string pathToEXE = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                // Example: server "DB01" and selected set " Sales " give
                // /Silent=[DB01,ScheduleSet=Sales]; only the set name is trimmed.
                string paramsText = "/Silent=[" + GlobalItems.CurrentConnectionServer.DatabaseServerName + ",ScheduleSet=" + comboBoxSSetNames.SelectedItem.ToString().Trim() + "]";
                string description = "Scheduled AD List Synch for Connection server: " + GlobalItems.CurrentConnectionServer.DatabaseServerName;

                Logger.Log("Launching Windows scheduler:", true, true, false, false, false, false, false);
                Logger.Log("    Path to EXE:" + pathToEXE, true, true, false, false, false, false, false);
                Logger.Log("    Params:" + paramsText, true, true, false, false, false, false, false);
                Logger.Log("    Description:" + description, true, true, false, false, false, false, false);

                try {
                    // Both a false return and an exception end by showing the path and parameters
                    // for manual scheduling.
                    if (taskScheduler.ScheduleNewTask(pathToEXE, paramsText, description, true)) {
                        MessageBox.Show("Task scheduled");
                    } else {
                        MessageBox.Show("Task not scheduled");
                        MessageBox.Show("You can manually create your own schedule in Windows using:" + Environment.NewLine + "Path to EXE: "
                                        + pathToEXE + Environment.NewLine + "Parameters: " + paramsText);
                    }
                } catch (Exception ex) {
                    Logger.Log("(error) launching scheduler instance:" + ex, true, true, false, false, false, false, false);
                    MessageBox.Show("Could not launch instance of Windows scheduler, check log for error");
                    MessageBox.Show("You can manually create your own schedule in Windows using:" + Environment.NewLine + "Path to EXE: "
                                    + pathToEXE + Environment.NewLine + "Parameters: " + paramsText);
                }
            } else {
                MessageBox.Show("No list assignment set name available. Please create list association set name first.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            Close();
        }
        #endregion
    }
}
