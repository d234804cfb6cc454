using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Calranex.Utility;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public partial class Page5_Execute : FrmWizardPageBase
    {
        internal string TargetConnectionListAlias { get; private set; }
        internal string TargetConnectionListObjectId { get; private set; }
        internal string SourceAdListDistinguishedName { get; private set; }
        private static Page5_Execute _defaultInstance;

        public Page5_Execute()
        {
            try
            {
                InitializeComponent();

                if (_defaultInstance == null)
                    _defaultInstance = this;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception thrown in Page5 constructor:" + ex);
            }
        }

        /// <summary>
        /// This is a lazily created shared instance. The constructor also claims the slot if it is
        /// empty, so the first page constructed becomes Default. Closing the Default instance
        /// clears the slot, and the next access builds a fresh one.
        /// </summary>
        public static Page5_Execute Default
        {

            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page5_Execute();
                    _defaultInstance.FormClosed += new FormClosedEventHandler(DefaultInstance_FormClosed);
                }
                return _defaultInstance;
            }
        }

        private static void DefaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            _defaultInstance = null;
        }


        /// <summary>
        /// This runs each time the page becomes visible. It picks the Previous page from the Page1
        /// mode and, in manage mode, disables Go and the proxy option. It then snapshots the target
        /// list and AD list so the one-off sync uses them even if those pages change later.
        /// </summary>
        private void ReloadData()
        {
            //Determine previous form based on earlier user selections
            if (Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked)
            {
                formPrev = Page2_SelectListsForSync.Default;
            }
            else if (Page1_MainForm.Default.radioManageListAssignmentsAndScheduler.Checked)
            {
                checkAddAdListEmailAsProxy.Enabled = false;
                formPrev = Page1_MainForm.Default;
                buttonGO.Enabled = false;
            }
            else
            {
                formPrev = Page4b_SelectMemberSyncOptions.Default;
            }

            //Set form text fields
            labelTitle.Text = "Execute List Membership Tasks";
            formNext = null;
            buttonNext.Enabled = false;

            //Save current settings in the event we have to jump back to a previous form
            TargetConnectionListObjectId = Page3_SelectTargetConnectionList.Default.ConnectionListObjectId;
            TargetConnectionListAlias = Page3_SelectTargetConnectionList.Default.ConnectionListAlias;
            SourceAdListDistinguishedName = Page2_SelectAdList.Default.ActiveDirectoryListDn;
        }

        /// <summary>
        /// This handler is async void, so it catches and logs what the sync throws itself. It is
        /// also called directly from Page5_Execute_Load for scheduled runs.
        /// </summary>
        internal async void ButtonGo_Click(System.Object sender, System.EventArgs e)
        {
            //Setup logging
            Logger.AttachRichTextEditControl(textProgress);
            textProgress.Clear();
            ProgressBar1.Minimum = 0;
            ProgressBar1.Value = 0;

            //Disable button until complete
            buttonGO.Enabled = false;
            buttonPrevious.Enabled = false;

            //Set logger into debug mode
            Logger.DebugMode = menuDebugMode.Checked;

            //Adjust sleep time variable for program priority specified in options
            if (menuPriorityHigh.Checked)
            {
                //Just a small pause to make the display more realtime for datastore logging output
                ConnectionListFunctions.SleepTimeForExecutionPriority = 5;
            }
            else if (menuPriorityMedium.Checked)
            {
                ConnectionListFunctions.SleepTimeForExecutionPriority = 100;
            }
            else
            {
                ConnectionListFunctions.SleepTimeForExecutionPriority = 200;
            }

            //Startup output file
            GlobalItems.CsvOutput = new LoggingEx("");
            // The CSV file is opened and its header written before any sync starts.
            // UpdateMembershipInformationForList writes a row for each list and assumes CsvOutput
            // is already set.
            GlobalItems.CsvOutput.StartLogging("Results", GlobalItems.CurrentConnectionServer.DatabaseServerName, "CSV", true, null);
            GlobalItems.CsvOutput.LogAsCsv(new string[] { "Date", "UnityServerName", "Mode", "UnityListAlias", "ADListDn",
				"StartUnityCount", "EndUnityCount", "ADListCount", "UsersAdded", "UsersRemoved", "WarningCount", "ErrorCount" });

            //Perform membership update(s)
            try
            {
                await SaveListConfigurationSettings();
            }
            catch (Exception ex)
            {
                Logger.Log("(error) in list membership update:" + ex, true, true, false, false, false, false, false);
                UseWaitCursor = false;
            }

            Logger.Log("Operation Complete", true, true, false, false, false, false, false);
            GlobalItems.CsvOutput.StopLogging();

            //If a scheduled update was being run, send the results notification and exit,
            //otherwise offer to show the log in notepad
            if (Logger.SuppressPopups)
            {
                if (String.IsNullOrEmpty(GlobalItems.SSetName))
                {
                    Logger.Log("Scheduled updates of all lists complete for Connection server:"
                               + GlobalItems.CurrentConnectionServer.DatabaseServerName, true, true, false, false, false, true, false);
                }
                else
                {
                    Logger.Log("Scheduled updateds of all lists complete associated with schedule set name: '" + GlobalItems.SSetName
                               + "' for Connection server:" + GlobalItems.CurrentConnectionServer.DatabaseServerName, true, true, false, false, false, true, false);
                }

                // Logging is stopped before the email is sent, so the log file is complete when it
                // is zipped. Any errors SendEmailNotificationOfResults logs after this point are
                // not in the attachment.
                Logger.StopLogging();
                SendEmailNotificationOfResults();
                GlobalItems.FinalExit(false);
            }
            else
            {
                // The file name is captured before StopLogging, so notepad can still be pointed at
                // the finished log.
                string logFileName = Logger.CurrentLogFileName;
                Logger.StopLogging();

                if (MessageBox.Show("Complete - view log file now?", "Complete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Process.Start("notepad.exe", logFileName);
                }
            }
        }


        /// <summary>
        /// Perform list membership sync.  Only handle a single row that was configured as part
        /// of our options form.  This reflects the fact that they user only wants to sync one list.
        /// </summary>
        /// <exception cref="Exception">On unforseen error conditions.</exception>
        private async Task UpdateMembershipForOneOffList()
        {
            // Without a domain controller from Page2 nothing is saved or synced.
            if (Page2_SelectAdList.Default.DomainController == null)
            {
                Logger.Log("No domain selected in UpdateMembershipForOneOffList - exiting.", true, true, false, false, false, false, false);
                return;
            }

            //Remember pairing in datastore so sync can happen at schedule runtime
            Logger.Log("Domain controller=" + Page2_SelectAdList.Default.DomainController, true, true, false, false, false, false, false);
            // The pairing is saved before syncing, so it is recorded even if the sync then fails.
            // It is tied to the current ScheduleSetId, which SaveListConfigurationSettings has
            // just set.
            ExtendedSettingsAccessDatabaseFunctions.AddListParingInfo(
                GlobalItems.CurrentConnectionServer.DatabaseServerName,
                Page2_SelectAdList.Default.DomainController,
                Page2_SelectAdList.Default.ActiveDirectoryListDn,
                Page2_SelectAdList.Default.ActiveDirectoryListDisplayName,
                Page3_SelectTargetConnectionList.Default.ConnectionListObjectId,
                Page3_SelectTargetConnectionList.Default.ConnectionListAlias,
                Page3_SelectTargetConnectionList.Default.ConnectionListDisplayName,
                Page4b_SelectMemberSyncOptions.Default.SyncMode,
                Page4b_SelectMemberSyncOptions.Default.MemberType,
                GlobalItems.ScheduleSetId);

            //Update membership based on values given to this form
            await UpdateMembershipInformationForList(SourceAdListDistinguishedName, TargetConnectionListObjectId,
                TargetConnectionListAlias, Page4b_SelectMemberSyncOptions.Default.SyncMode,
                Page4b_SelectMemberSyncOptions.Default.MemberType);
        }

        /// <summary>
        /// Perform list membership sync.  Only handle rows that have been selected by the 
        /// user for syncing purposes.
        /// </summary>
        /// <exception cref="Exception">On unforseen error conditions.</exception>
        private async Task UpdateMembershipForListsSelectedOnGrid()
        {
            //Collect just the Unity distribution list objectID values for which updates will occur
            List<string> ConnectionDls = new List<string>();
            if (Page2_SelectListsForSync.Default.gridListPairings.Rows.Count < 1)
            {
                Logger.Log("(error) no rows in grid selection found in UpdateMembershipForListSelectedOnGrid", true, true, false, false, false, false, false);
                return;
            }

            foreach (UltraGridRow row in Page2_SelectListsForSync.Default.gridListPairings.Rows)
            {
                // A "selected" cell never ticked holds no bool and counts as unticked.
                if (true.Equals(row.Cells["selected"].Value))
                {
                    ConnectionDls.Add(row.Cells["ConnectionDLObjectID"].Value.ToString());
                }
            }

            if (ConnectionDls.Count < 1)
            {
                Logger.Log("(error) no selected lists encountered in UpdateMembershpForListSelectedOnGrid", true, true, false, false, false, false, false);
                return;
            }

            //Update membership for chosen lists on the gird
            await UpdateMembershipForTargetConnectionServerLists(ConnectionDls);
        }


        /// <summary>
        /// Perform list membership sync on only with the given linkages between Connection target list and source AD list
        /// in on Connection server.
        /// </summary>
        /// <param name="pTargetConnectionDistributionLists">List of Connection objectID's in which syncs are required.</param>
        /// <exception cref="Exception">On unforseen error conditions.</exception>
        private async Task UpdateMembershipForTargetConnectionServerLists(List<string> pTargetConnectionDistributionLists)
        {
            //Initialize
            string DcAccountName;
            string DcPassword;

            //Begin
            if (pTargetConnectionDistributionLists.Count < 1)
            {
                Logger.Log("(error) empty list of objectID values passed to UpdateMembershipForTargetConnectionServerLists", true, true, false, false, false, false, false);
                return;
            }

            Logger.Log("Updating list membership for " + pTargetConnectionDistributionLists.Count + " lists in UpdateMembershipForTargetConnectionServerLists", false, true, false, false, false, false, false);

            foreach (string ConnectionDistributionListObjectId in pTargetConnectionDistributionLists)
            {
                //Retrieve parings information for a current list object id
                ListPairingDetails oPairing;
                // The pairing is looked up by server name and list objectID. The DC credentials
                // are then loaded for that pairing's own domain controller, so pairings can use
                // different DCs.
                ExtendedSettingsAccessDatabaseFunctions.GetServerPairingInfo(
                    GlobalItems.CurrentConnectionServer.DatabaseServerName,
                    ConnectionDistributionListObjectId,
                    out oPairing);

                ExtendedSettingsAccessDatabaseFunctions.GetDcServerLoginInfo(oPairing.DomainController,
                    out DcAccountName, out DcPassword);

                Logger.Log("================================================", false, true, false, false, false, false, false);
                Logger.Log(string.Format("Processing list pair:" + Environment.NewLine
                    + "    Connection system distribution list target:{0}" + Environment.NewLine
                    + "    Active Directory group source:{1}",
                    oPairing.ConnectionListAlias,
                    oPairing.ADListDn), false, true, false, false, false, true, false);
                Logger.Log("================================================", false, true, false, false, false, false, false);

                //Make sure to connect to AD source for list membership - throw warning and skip on error
                if (!GlobalItems.AdFunctions.AttachToDc(oPairing.DomainController, DcAccountName, DcPassword))
                {
                    Logger.Log("(error) could not attach to domain controller:" + oPairing.DomainController
                        + " using login name:" + DcAccountName + " and password provided.  Skipping membership update for this list.", true, true, false, false, false, false, false);
                    continue;
                }

                //Reset membership inclusion on form so that internal functions can work based on the syncmode sored in the database
                switch (oPairing.MemberType)
                {
                    case MembershipType.UsersOnly:
                        {
                            Page4b_SelectMemberSyncOptions.Default.radioIncludeUserMemberOnly.Checked = true;
                            break;
                        }
                    case MembershipType.ContactsOnly:
                        {
                            Page4b_SelectMemberSyncOptions.Default.radioIncludeContactsMemberOnly.Checked = true;
                            break;
                        }
                    case MembershipType.UsersAndContactsMembers:
                        {
                            Page4b_SelectMemberSyncOptions.Default.radioIncludeUserAndContactsBoth.Checked = true;
                            break;
                        }
                    default:
                        {
                            Logger.Log("(error) invalid members type passed to UpdateMembershipForTargetConnectionServerLists on Page5_Execute.cs:" + oPairing.MemberType, true, true, false, false, false, false, false);
                            continue;
                        }
                }

                await UpdateMembershipInformationForList(oPairing.ADListDn, ConnectionDistributionListObjectId, oPairing.ConnectionListAlias, oPairing.SyncMode, oPairing.MemberType);
            }
        }


        /// <summary>
        /// This method does the real work to compare source AD lists with target Connection distribution lists.  It
        /// handles users or contacts as selected on a Connection server that is passed to the routine.
        /// Summary results for the list are written out to the CSV output file.
        /// </summary>
        /// <param name="pActiveDirectoryListDn">Exact distinguished name of Active Directory source list for which to perform sync on.</param>
        /// <param name="pConnectionListObjectId">Connection objectID of target list for which to perform sync on.</param>
        /// <param name="pConnectionListAlias">Connection list's alias associated with the objectID value passed in.</param>
        /// <param name="pSyncMode">Configured sync mode (reporting only, add members only, add and remove members).</param>
        /// <param name="pMemberType">Configured sync membership source and destination types (users only, contacts only, users & contacts)</param>
        /// <exception cref="Exception">On unforseen error conditions.</exception>
        private async Task UpdateMembershipInformationForList(string pActiveDirectoryListDn, string pConnectionListObjectId,
                string pConnectionListAlias, MembershipSyncMode pSyncMode, MembershipType pMemberType)
        {
            // The warning and error counters are captured here so the CSV row can hold just this
            // list's delta. Logger's counters keep running for the whole run and also feed the
            // email totals.
            long StartingWarningCount = Logger.WarningCount;
            long StartErrorCount = Logger.ErrorCount;

            //Set membership type
            switch (pMemberType)
            {
                case MembershipType.UsersOnly:
                    {
                        Logger.Log("[Include User Only.]", false, true, false, false, false, false, false);
                        break;
                    }
                case MembershipType.ContactsOnly:
                    {
                        Logger.Log("[Include Contacts Only.]", false, true, false, false, false, false, false);
                        break;
                    }
                case MembershipType.UsersAndContactsMembers:
                    {
                        Logger.Log("[Include Both, Users and Contacts.]", false, true, false, false, false, false, false);
                        break;
                    }
                default:
                    {
                        Logger.Log("(error) invalid members type passed to UpdateMembershpInformationForList on Page5_Execute.cs:" + pMemberType, true, true, false, false, false, false, false);
                        // An invalid member type or sync mode returns before UseWaitCursor is set
                        // and before any CSV row is written, so the list is missing from the
                        // results file.
                        return;
                    }
            }

            //Set sync mode
            switch (pSyncMode)
            {
                case MembershipSyncMode.ReportOnly:
                    {
                        Logger.Log("[Report only mode.]", false, true, false, false, false, false, false);
                        break;
                    }
                case MembershipSyncMode.AddMembersOnly:
                    {
                        Logger.Log("[Only adding users, not removing them from target lists]", false, true, false, false, false, false, false);
                        break;
                    }
                case MembershipSyncMode.AddAndRemoveMembers:
                    {
                        Logger.Log("[Adding and removing users from target lists]", false, true, false, false, false, false, false);
                        break;
                    }
                default:
                    {
                        Logger.Log("(error) invalid sync mode passed to UpdateMembershpInformationForList on Page5_Execute.cs:" + pSyncMode, true, true, false, false, false, false, false);
                        return;
                    }
            }

            Logger.Log("Extracting membership information from source list in Active Directory=" + pActiveDirectoryListDn, false, true, false, false, false, false, false);
            // Every early return below resets the wait cursor, as the end does.
            UseWaitCursor = true;

            //This is the limiting step on large lists
            List<ActiveDirectoryUser> adListUsers = await GlobalItems.AdFunctions.GetGroupMembers(pActiveDirectoryListDn, true);
            // A group that could not be read is not taken for an empty one: the list is left as it is.
            if (adListUsers == null)
            {
                Logger.Log("(error) could not read the members of Active Directory group=" + pActiveDirectoryListDn + " - skipping membership update for this list.", true, true, false, false, false, false, false);
                UseWaitCursor = false;
                return;
            }
            Logger.Log("Active Directory Users found in List:" + adListUsers.Count, false, true, false, false, false, false, false);

            foreach (ActiveDirectoryUser oUser1 in adListUsers)
            {
                Logger.Log(oUser1.DisplayAllAttributes(), false, false, false, false, false, false, false);
            }

            //Connect to Connection server
            ConnectionListFunctions.AttachToDb(GlobalItems.CurrentConnectionServer.DatabaseFunctions);

            //Add AD list email address as a proxy on the target Connection list if the user checked the option to do this
            if (checkAddAdListEmailAsProxy.Checked)
            {
                ActiveDirectoryList oAdList;
                if (!GlobalItems.AdFunctions.GetGroupInfo(pActiveDirectoryListDn, out oAdList))
                {
                    Logger.Log("(error) failed to get top level AD group information for adding proxy address information in UpdateMembershipInformationForList on Page5_Execute", true, true, false, false, false, false, false);
                }
                else
                {
                    // This assumes EmailAddress is never null. An empty address only logs that the
                    // proxy step was skipped.
                    if (oAdList.EmailAddress.Length > 0)
                    {
                        Logger.Log("    Adding email as proxy address on target Connection list:" + oAdList.EmailAddress, true, true, false, false, false, false, false);
                        ConnectionListFunctions.AddProxyAddressForConnectionList(pConnectionListObjectId, oAdList.EmailAddress);
                    }
                    else
                    {
                        Logger.Log("    Group does not have email address defined in AD, skipping request to add email as proxy address on target Connection list", true, true, false, false, false, false, false);
                    }
                }
            }

            //Get list of all propertyset names we intend to apply from this source list
            List<string> SetNamesToBeUsed;
            ExtendedSettingsAccessDatabaseFunctions.GetPropertySetInfo(GlobalItems.CurrentConnectionServer.DatabaseServerName, pConnectionListObjectId, out SetNamesToBeUsed);
            // If the pairing has no rule sets, the method logs a warning and stops with no
            // membership change and no CSV row. The lookup is keyed on the Connection list
            // objectID alone.
            if (SetNamesToBeUsed.Count == 0)
            {
                Logger.Log("(warning) no rule sets defined for this pairing of Connection server and system distribution list.", true, true, false, false, false, false, false);
                UseWaitCursor = false;
                return;
            }

            //All memberships are recorded as user objects - Connection contact machines create contact objects - hence we 
            //must convert the AD members - users or contacts - to match this
            List<ConnectionUser> adListMatchedToCxnUsers = await ConnectionListFunctions.FillConnectionUsersFromAdUserList(adListUsers, SetNamesToBeUsed);
            Logger.Log("Connection Members Found in Active Directory List:" + adListMatchedToCxnUsers.Count, false, true, false, false, false, false, false);
            if (adListMatchedToCxnUsers.Count == 0)
            {
                Logger.Log("No Connection Members Found in Active Directory List.", false, true, false, false, false, false, false);
            }
            else
            {
                foreach (ConnectionUser oAdCxnUser in adListMatchedToCxnUsers)
                {
                    Logger.Log(oAdCxnUser.ToString(), false, false, false, false, false, false, false);
                }
            }

            //Retrieve target list membership from Connection
            List<ConnectionUser> cxnListUsers = new List<ConnectionUser>();
            ConnectionListFunctions.GetGroupMembers(pConnectionListObjectId, true, ref cxnListUsers);
            GlobalItems.DumpHeapInfo();

            Logger.Log("Members Found in Target List on Connection:" + cxnListUsers.Count, false, true, false, false, false, false, false);
            if (cxnListUsers.Count == 0)
            {
                Logger.Log("No Members Found in Target Distribution List on Connection.", false, true, false, false, false, false, false);
            }
            else
            {
                foreach (ConnectionUser oCxnUser in cxnListUsers)
                {
                    Logger.Log(oCxnUser.ToString(), false, false, false, false, false, false, false);
                }
            }

            //Get list of users in AD list that aren't in the Connection target list
            List<ConnectionUser> oUsersToBeAdded =
                    (from oUser in adListMatchedToCxnUsers
                     where cxnListUsers.Contains(oUser) == false
                     select oUser).ToList();

            Logger.Log("Members to be added to Connection List:" + oUsersToBeAdded.Count, false, true, false, false, false, false, false);
            if (oUsersToBeAdded.Count == 0)
            {
                Logger.Log("No Members to be added to Connection Distribution List.", false, true, false, false, false, false, false);
            }
            else
            {
                Logger.Log("List Name=" + pConnectionListAlias + "ObjectID=" + pConnectionListObjectId, false, false, false, false, false, false, false);
                foreach (ConnectionUser oUser in oUsersToBeAdded)
                {
                    Logger.Log(oUser.ToString(), false, false, false, false, false, false, false);
                }
            };

            //Are we just reporting?
            if (pSyncMode == MembershipSyncMode.ReportOnly)
            {
                Logger.Log("**** Reporting only mode - not adding any users ****", false, true, false, false, false, false, false);
            }
            else if (oUsersToBeAdded.Count != 0)  //Else go ahead with adding new members
            {
                Logger.Log("**** Adding Members to Connection System List ****", false, true, false, false, false, false, false);
                ConnectionListFunctions.AddUserToConnectionList(oUsersToBeAdded, pConnectionListObjectId);
                GlobalItems.DumpHeapInfo();
            }

            //Get list of users in Cxn target list that aren't in the AD list
            List<ConnectionUser> oUsersToBeRemoved =
                    (from oUser in cxnListUsers
                     where adListMatchedToCxnUsers.Contains(oUser) == false
                     select oUser).ToList();

            Logger.Log("Members to be removed from Connection Distribution List:" + oUsersToBeRemoved.Count, false, true, false, false, false, false, false);
            if (oUsersToBeRemoved.Count == 0)
            {
                Logger.Log("No Members to be removed from Connection Distribution List.", false, true, false, false, false, false, false);
            }
            else
            {
                foreach (ConnectionUser oUser in oUsersToBeRemoved)
                {
                    Logger.Log(oUser.ToString(), false, false, false, false, false, false, false);
                }
            }

            //Are we just reporting?
            if (pSyncMode == MembershipSyncMode.ReportOnly)
            {
                Logger.Log("**** Reporting only mode - not removing any users ****", false, true, false, false, false, false, false);
            }
            else if (pSyncMode == MembershipSyncMode.AddMembersOnly)
            {
                Logger.Log("**** Only adding users option set - skipping user removal ****", false, true, false, false, false, false, false);
            }
            else if (oUsersToBeRemoved.Count != 0)  //Else go ahead with removing members
            {
                Logger.Log("**** Removing users from Connection System List ****", false, true, false, false, false, false, false);
                await ConnectionListFunctions.RemoveUserFromConnectionList(oUsersToBeRemoved, pConnectionListObjectId);
                GlobalItems.DumpHeapInfo();
            }

            //Retrieve final target list membership from Connection
            List<ConnectionUser> cxnFinalListUsers = new List<ConnectionUser>();
            // The target list is read again after the changes, so EndUnityCount reflects what
            // Connection actually holds rather than a figure computed from the diff.
            ConnectionListFunctions.GetGroupMembers(pConnectionListObjectId, true, ref cxnFinalListUsers);

            //Log as CSV file as well
            GlobalItems.CsvOutput.LogAsCsv(new string[] {DateTime.Now.ToString(), GlobalItems.CurrentConnectionServer.DatabaseServerName,
                pSyncMode.ToString(), pConnectionListAlias, pActiveDirectoryListDn,
                cxnListUsers.Count.ToString(), cxnFinalListUsers.Count.ToString(),
                adListUsers.Count.ToString(), oUsersToBeAdded.Count.ToString(), oUsersToBeRemoved.Count.ToString(),
                (Logger.WarningCount - StartingWarningCount).ToString(), (Logger.ErrorCount - StartErrorCount).ToString()});

            //End
            UseWaitCursor = false;
        }


        #region Events for controls on the form

        private void ButtonOptions_Click(System.Object sender, System.EventArgs e)
        {
            // The options menu opens at the cursor's current position rather than at the button.
            contextMenuStrip.Show(Control.MousePosition);
        }

        private void MenuPriorityHigh_Click(System.Object sender, System.EventArgs e)
        {
            menuPriorityHigh.Checked = true;
            menuPriorityMedium.Checked = false;
            menuPriorityLow.Checked = false;
        }

        private void MenuPriorityMedium_Click(object sender, EventArgs e)
        {
            menuPriorityHigh.Checked = false;
            menuPriorityMedium.Checked = true;
            menuPriorityLow.Checked = false;
        }

        private void MenuPriorityLow_Click(System.Object sender, System.EventArgs e)
        {
            menuPriorityHigh.Checked = false;
            menuPriorityMedium.Checked = false;
            menuPriorityLow.Checked = true;
        }

        private void MenuScheduledOptionsEmailNotifications_Click(System.Object sender, System.EventArgs e)
        {
            FrmEmailConfiguration.Default.ShowDialog();
        }

        private void ButtonCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Confirming only disables the button and changes its caption. Nothing in this class
            // reads that state.
            if (MessageBox.Show("Are you sure you want to cancel?", "Confirm Cancel", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                buttonCancel.Enabled = false;
                buttonCancel.Text = "Canceling...";
            }
        }

        private void MenuSaveSettings_Click(System.Object sender, System.EventArgs e)
        {
            //Save settings items for a scheduled copy
            ExtendedSettingsAccessDatabaseFunctions.AddListParingInfo(
                GlobalItems.CurrentConnectionServer.DatabaseServerName,
                Page2_SelectAdList.Default.DomainController,
                Page2_SelectAdList.Default.ActiveDirectoryListDn,
                Page2_SelectAdList.Default.ActiveDirectoryListDisplayName,
                Page3_SelectTargetConnectionList.Default.ConnectionListObjectId,
                Page3_SelectTargetConnectionList.Default.ConnectionListAlias,
                Page3_SelectTargetConnectionList.Default.ConnectionListDisplayName,
                Page4b_SelectMemberSyncOptions.Default.SyncMode,
                Page4b_SelectMemberSyncOptions.Default.MemberType,
                GlobalItems.ScheduleSetId);

            MessageBox.Show("Settings saved");
        }

        #endregion


        #region Form shown/load


        private void Page5_Execute_VisibleChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Go and the proxy checkbox are re-enabled here before ReloadData runs. This lets
                // ReloadData disable them again in manage mode.
                if (Visible)
                {
                    buttonGO.Enabled = true;
                    checkAddAdListEmailAsProxy.Enabled = true;
                    ReloadData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception in Page5 visible changed routine:" + ex);
            }
        }


        private void Page5_Execute_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                //If this form is running a schedule, skip all code on this form and kick things off now
                if (Logger.SuppressPopups)
                {
                    Visible = false;
                    Logger.Log("Starting scheduled sync of all lists associated with Connection server:"
                        + GlobalItems.CurrentConnectionServer.DatabaseServerName, true, true, false, false, false, true, false);
                    ButtonGo_Click(sender, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in Page5 load:" + ex);
            }
        }

        #endregion


        private void SendEmailNotificationOfResults()
        {
            string Status = null;
            string strSmtpSrv;
            string strUserName;
            string strPassword;
            int intMailPort;
            string strSubjectLine;
            string strFrom;
            string strTo;
            bool bEmailNotifyEnabled;
            bool bUseSSL;
            if (!ExtendedSettingsAccessDatabaseFunctions.GetEmailNotificationSettings(out strSmtpSrv, out strUserName, out strPassword, out intMailPort,
                out strSubjectLine, out strFrom, out strTo, out bEmailNotifyEnabled, out bUseSSL))
            {
                return;
            }
            // Email is sent only when the settings load and notification is enabled. Either
            // failure returns without logging.
            if (!bEmailNotifyEnabled) { return; }

            //Do placeholder substitutions
            string strSubject = strSubjectLine.Replace("%Connection_Server%", GlobalItems.CurrentConnectionServer.DatabaseServerName);

            //Build the body from overall run data to help an admin understand what just happened
            string strBody = "Calranex Unity Connection Active Directory List Syncher info:\n";
            strBody += "Started at:" + Logger.LoggingStartTime + "\n";
            strBody += "Finished at:" + DateTime.Now + "\n";
            strBody += "Run against Connection server:" + GlobalItems.CurrentConnectionServer.DatabaseServerName + "\n";
            strBody += "Launched by:" + WindowsIdentity.GetCurrent().Name + "\n";
            strBody += "Executed on:" + Environment.MachineName + "\n";
            strBody += "Errors encountered in sync:" + Logger.ErrorCount + "\n";
            strBody += "Warnings encountered in sync:" + Logger.WarningCount + "\n";

            //Zip up log file for smaller attachment
            StringBuilder oZipFilename = new StringBuilder(Directory.GetParent(Logger.MostRecentLogFileName) + "\\ADListSync_Log_" + GlobalItems.CurrentConnectionServer.DatabaseServerName + ".ZIP");
            if (File.Exists(oZipFilename.ToString()))
            {
                File.Delete(oZipFilename.ToString());
            }
            if (!CompressedFiles.CompressFilesToZip(oZipFilename.ToString(), false, "", Logger.MostRecentLogFileName))
            {
                Logger.Log("(error) ZIP of log file failed", true, true, false, false, false, false, false);
                strBody += "\n\r(error) Failed zipping log file for inclusion in the email.";
                // If compression fails, the attachment path is set to an empty string and the body
                // notes the failure, so the mail is still sent.
                oZipFilename = new StringBuilder("");
            }

            if (!EmailNotifications.SendMail(strSmtpSrv, strUserName, strPassword, intMailPort, strTo, strSubject, strBody, strFrom,
                oZipFilename.ToString(), ref Status, bUseSSL, false))
            {
                Logger.Log("(error) Email notification of AD List Syncher output failed:" + Status, true, true, false, false, false, true, false);
            }
        }

        private void ManageScheduleSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (ManageSchedulerSet frm = new ManageSchedulerSet())
            {
                frm.ShowDialog();
            }
        }

        private void ScheduleSyncForScheduleSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FrmCreateSheduler frm = new FrmCreateSheduler())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Despite its name, this runs the sync. With "sync now" chosen it runs the lists ticked on
        /// the Page2 grid. Otherwise it makes sure a schedule set named "DefaultSet" exists, points
        /// GlobalItems.ScheduleSetId at it when the lookup gives a positive ID, and then runs the
        /// single pairing from the wizard pages. ButtonGo_Click and the menu item both land here.
        /// </summary>
        private async Task SaveListConfigurationSettings()
        {
            if (Page1_MainForm.Default.radioActionSyncronizedListsNow.Checked)
            {
                //Synchronize now - run over all configured pairings listed on Page2 grid
                await UpdateMembershipForListsSelectedOnGrid();
            }
            else
            {
                //Check if the 'DefaultSet' is available in the database
                int SetID = -1;
                // When the set is missing it is created and then looked up again, because
                // AddScheduleSetName only reports success and does not return the new ID. If any
                // step fails, ScheduleSetId keeps whatever value it had before.
                if (!ExtendedSettingsAccessDatabaseFunctions.IsSSetExistsWithName("DefaultSet", GlobalItems.CurrentConnectionServer.DatabaseServerName))
                {
                    if (ExtendedSettingsAccessDatabaseFunctions.AddScheduleSetName("DefaultSet", GlobalItems.CurrentConnectionServer.DatabaseServerName))
                    {
                        if (ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName("DefaultSet", out SetID, GlobalItems.CurrentConnectionServer.DatabaseServerName))
                        {
                            // An ID of zero or below is treated as not found, so a failed lookup
                            // never overwrites ScheduleSetId.
                            if (SetID > 0)
                                GlobalItems.ScheduleSetId = SetID;
                        }
                    }
                }
                else
                {
                    //Defauly set is already available - get the ID of the set
                    if (ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName("DefaultSet", out SetID, GlobalItems.CurrentConnectionServer.DatabaseServerName))
                    {
                        if (SetID > 0)
                            GlobalItems.ScheduleSetId = SetID;
                    }
                }

                //A single pairing - only update membership for a single AD List and target Unity list combination
                await UpdateMembershipForOneOffList();
            }
        }

        private async void SaveListConfigurationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //The sync writes its row to a results file of its own, as Go's does
            GlobalItems.CsvOutput = new LoggingEx("");
            GlobalItems.CsvOutput.StartLogging("Results", GlobalItems.CurrentConnectionServer.DatabaseServerName, "CSV", true, null);
            try
            {
                await SaveListConfigurationSettings();
            }
            catch (Exception ex)
            {
                Logger.Log("(error) in list membership update:" + ex, true, true, false, false, false, false, false);
                UseWaitCursor = false;
            }
            GlobalItems.CsvOutput.StopLogging();
        }
    }
}
