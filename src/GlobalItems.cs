/*
 * Holds state and helpers for the whole application in one static class: the current connection
 * server, the Active Directory helper, the schedule set values and the command-line text.
 * FinalExit shuts down in a fixed order. It optionally asks the user, stops logging, disposes the
 * connection server, and then kills the process. OpenHelpFile opens the bundled HTML help, and
 * DumpHeapInfo logs memory use after a forced collection.
 */
using System;
using System.Diagnostics;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public static class GlobalItems
    {
        /// <summary>
        /// Not assigned in this class.
        /// </summary>
        internal static Calranex.Utility.LoggingEx CsvOutput;
        internal static ConnectionServer CurrentConnectionServer = new ConnectionServer();
        internal static ActiveDirectoryFunctions AdFunctions = new ActiveDirectoryFunctions();
        internal static int ScheduleSetId { get; set; }
        internal static string ScheduleSetName { get; set; }
        internal static string SSetName = string.Empty;
        internal static string CliArguments { get; set; }

        internal static void DumpHeapInfo()
        {

            Calranex.Utility.Logger.Log("** Forcing garbage colleciton", true, true, false, false, false, false, false);
            // Waiting for finalizers after the collection lets memory they free be counted in the
            // figure below.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            // Dividing bytes by 1024 gives KB; for example, 2,097,152 bytes is logged as 2048.
            long Heap = GC.GetTotalMemory(true) / 1024;
            Calranex.Utility.Logger.Log($"** Current app memory usage={Heap} KB", false, true, false, false, false, false, false);
        }

        internal static void FinalExit(bool bAskToExit)
        {
            // The prompt appears only when bAskToExit is true; answering No returns and leaves the
            // application running.
            if ((bAskToExit) && (System.Windows.Forms.MessageBox.Show("Are you sure you want to exit?", "Exit application?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)) return;
            Calranex.Utility.Logger.StopLogging();
            if (GlobalItems.CurrentConnectionServer != null)
            {
                try
                {
                    GlobalItems.CurrentConnectionServer.Dispose();
                }
                catch (Exception ex)
                {
                    // Errors are only written to the console, so shutdown still reaches the Kill
                    // step.
                    Console.WriteLine("ConnectionServer disposal error:" + ex.ToString());
                }
            }

            try
            {
                // Killing the current process ends it at once, so the close handlers of other open
                // pages do not run.
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exit failure:" + ex.ToString());
            }
        }

        internal static void OpenHelpFile()
        {
            // Looks for the help page in a Help folder beside the executable, joined with a
            // backslash.
            string appPath = System.IO.Directory.GetParent(System.Windows.Forms.Application.ExecutablePath) + "\\Help\\ConnectionADListSyncher.htm";
            if (System.IO.File.Exists(appPath))
            {
                try
                {
                    // The .htm file is opened by whatever program the system associates with it.
                    Process.Start(appPath);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Error launching help file: " + appPath + System.Environment.NewLine + "Error=" + ex.Message);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Help file not found under install directory");
            }
        }
    }
}
