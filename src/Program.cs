using System;
using System.Windows.Forms;
using Calranex.Utility;

namespace Calranex.Unity.Connection.ADListSyncher
{
    internal static class Program
    {
        /// <summary>
        /// Interactive runs open the wizard's first page. "/Silent=[server,ScheduleSet=name]", the
        /// command line FrmCreateSheduler schedules, syncs the pairings of that set (of the whole
        /// server without ScheduleSet) with no window shown, and ends by itself.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            GlobalItems.CliArguments = string.Join(" ", args);
            string serverName;
            string scheduleSetName;
            bool silent = ParseSilentArguments(GlobalItems.CliArguments, out serverName, out scheduleSetName);
            Logger.SuppressPopups = silent;
            Logger.StartLogging("ConnectionADListSyncher");

            if (!SettingsAccessDatabaseFunctions.OpenSettingsDatabase())
            {
                Logger.Log("(error) the settings database could not be opened - exiting", true, true, false, false, true, false, false);
                GlobalItems.FinalExit(false);
                return;
            }

            if (!silent)
            {
                Application.Run(Page1_MainForm.Default);
                return;
            }

            GlobalItems.SSetName = scheduleSetName;
            Logger.Log("Scheduled run started with arguments:" + GlobalItems.CliArguments, true, true, false, false, false, true, false);
            string login;
            string password;
            if (!SettingsAccessDatabaseFunctions.GetConnectionServerLogin(serverName, out login, out password)
                || !GlobalItems.CurrentConnectionServer.LoginDatabase(serverName, login, password))
            {
                Logger.Log("(error) scheduled sync cannot log into Connection server:" + serverName + " with its saved login - exiting", true, true, false, false, false, true, false);
                GlobalItems.FinalExit(false);
                return;
            }

            // Page5 reads Page1's action to run the ticked pairings of Page2_SelectListsForSync,
            // whose Load ticks the set's pairings and goes on to Page5.
            Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked = true;
            Application.Run(Page2_SelectListsForSync.Default);
        }

        /// <summary>
        /// Reads "/Silent=[server]" or "/Silent=[server,ScheduleSet=name]" from the command line;
        /// false when the command line holds no silent switch.
        /// </summary>
        internal static bool ParseSilentArguments(string pCommandLine, out string pServerName, out string pScheduleSetName)
        {
            pServerName = string.Empty;
            pScheduleSetName = string.Empty;
            const string switchText = "/Silent=[";
            int start = (pCommandLine ?? string.Empty).IndexOf(switchText, StringComparison.OrdinalIgnoreCase);
            if (start < 0) return false;
            start += switchText.Length;
            int end = pCommandLine.IndexOf(']', start);
            string[] parts = (end < 0 ? pCommandLine.Substring(start) : pCommandLine.Substring(start, end - start)).Split(',');
            pServerName = parts[0].Trim();
            for (int i = 1; i < parts.Length; i++)
            {
                string[] pair = parts[i].Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("ScheduleSet", StringComparison.OrdinalIgnoreCase))
                    pScheduleSetName = pair[1].Trim();
            }
            return pServerName.Length > 0;
        }
    }
}
