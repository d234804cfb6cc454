/*
 * A wizard page that logs into a chosen domain controller, loads its groups into a grid, and keeps
 * the user's pick for the next pages. On load it sets the page title, links the previous and next
 * pages, and fills the domain controller box. Choosing a controller fills in any saved user name
 * and password. The Login button checks the three fields, attaches, loads the groups through
 * LoadListsFromDc, saves the login once rows appear, and shows the count. bOKToProceed copies the
 * selected row into the public properties, and a timer that fires each minute runs a count query
 * while the database status is good.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calranex.Utility;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public partial class Page2_SelectAdList : FrmWizardPageBase
    {
        /// <summary>
        /// Holds the shared page that Default returns; the FormClosed handler clears it, so the
        /// next read of Default builds a new page instead of handing back a closed one.
        /// </summary>
        private static Page2_SelectAdList _defaultInstance;

        public Page2_SelectAdList()
        {
            InitializeComponent();

            // The first page built, whether by Default or by calling this constructor, becomes the
            // shared instance, but only a page built by Default gets the FormClosed handler that
            // clears it.
            if (_defaultInstance == null)
                _defaultInstance = this;
        }

        /// <summary>
        /// Set only by bOKToProceed, from the selected grid row and the domain controller box; each
        /// stays null until a selection passes its checks.
        /// </summary>
        public string ActiveDirectoryListDn { get; private set; }
        public string ActiveDirectoryListAlias { get; private set; }
        public string ActiveDirectoryListDisplayName { get; private set; }
        public string DomainController { get; private set; }

        public static Page2_SelectAdList Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page2_SelectAdList();
                    _defaultInstance.FormClosed += DefaultInstance_FormClosed;
                }

                return _defaultInstance;
            }
        }

        private static void DefaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            _defaultInstance = null;
        }


        /// <summary>
        /// The fields are checked in the order controller, user name, password, and the first empty
        /// one ends the click with its own message. The three buttons are disabled while the attach
        /// and load run and are enabled again at the end, whatever the outcome.
        /// </summary>
        private async void ButtonAttachToDc_Click(object sender, EventArgs e)
        {
            if (cmbDomainController.Text.Length == 0)
            {
                MessageBox.Show("You must select a domain controller to log into first.");
                return;
            }

            if (txtUserName.Text.Length == 0)
            {
                MessageBox.Show(
                    "You must supply a user login name to authenticate to the domain controller first.");
                return;
            }

            if (txtPassword.Text.Length == 0)
            {
                MessageBox.Show("You must supply a password to authenticate to the domain controller first.");
                return;
            }

            Logger.Log("[DEBUG] Starting fetch of lists from AD domain controller");

            Cursor = Cursors.WaitCursor;
            buttonAttachToDC.Enabled = false;
            buttonNext.Enabled = false;
            buttonPrevious.Enabled = false;
            // AttachToDc runs on the UI thread before any await, so the page is repainted first to
            // show the wait cursor and the disabled buttons.
            Refresh();
            Thread.Sleep(1);
            // A false return skips the load and empties the grid, so neither the groups nor the
            // count of an earlier login stay, and the failed login is not saved below.
            if (GlobalItems.AdFunctions.AttachToDc(cmbDomainController.Text, txtUserName.Text, txtPassword.Text))
                await LoadListsFromDc();
            else
                gridGroups.DataSource = null;
            // Saves the login whenever the grid shows rows after the attempt, so a login that
            // finds no groups is not stored.
            if (gridGroups.Rows.Count > 0)
            {
                ExtendedSettingsAccessDatabaseFunctions.AddDomainControllerLoginInfo(
                    GlobalItems.CurrentConnectionServer.DatabaseServerName, cmbDomainController.Text, txtUserName.Text,
                    txtPassword.Text);
            }
            // For example, 25 loaded groups give "List count: 25".
            labelListCount.Text = $"List count: {gridGroups.Rows.Count}";
            Cursor = Cursors.Default;
            buttonAttachToDC.Enabled = true;
            buttonNext.Enabled = true;
            buttonPrevious.Enabled = true;
        }

        /// <summary>
        /// Loads groups from the attached controller, filtered by the three "include lists with
        /// empty ..." check boxes, into ultraDataSource1. If no server name is set, it logs and
        /// returns without touching the grid.
        /// </summary>
        private async Task LoadListsFromDc()
        {
            if (GlobalItems.AdFunctions.ServerName.Length == 0)
            {
                Logger.Log("(error) connection to DC not established in LoadListFromDC on Page2_SelectADLists.cs");
                return;
            }

            var oStopwatch = new Stopwatch();
            oStopwatch.Start();
            gridGroups.DataSource = null;
            UseWaitCursor = true;
            List<ActiveDirectoryList> alAdGroups = await GlobalItems.AdFunctions.GetNestedGroups(
                                                                   checkIncludeListsWithBlankDisplayNames.Checked,
                                                                   checkIncludeListsWithBlankEmailAddresses.Checked,
                                                                   checkIncludeListsWithBlankDescriptions.Checked);
            UseWaitCursor = false;
            // A null result binds the grid to the old rows again, so they stay in view.
            if (alAdGroups == null)
            {
                gridGroups.DataSource = ultraDataSource1;
                return;
            }
            oStopwatch.Stop();

            Logger.Log($"The call to AD for fetch of all lists took:{oStopwatch.ElapsedMilliseconds}ms");
            // if more than 10 minutes was required to fetch last record set then reinitiate the database connection.
            if (oStopwatch.ElapsedMilliseconds > 600000)
            {
                Logger.Log(
                    "The AD fetch time was more than 10 minutes, reestablishing the ODBC attachment to Connection");
                if (GlobalItems.CurrentConnectionServer.DatabaseFunctions.CycleDatabaseConnection())
                {
                    Logger.Log("    ODBC link established again");
                    Logger.FlushLogging();
                    // Once re-established, we just keep going so that the operation continues
                }
                else
                {
                    Logger.Log(
                        "(error) ODBC link failed after being dropped - see log file for more details.");
                    Logger.FlushLogging();
                    return;
                }
            }

            Logger.Log("[DEBUG] Clearing data grid source on panel");
            // The old rows are cleared first, so the grid shows only the groups from this fetch.
            ultraDataSource1.Rows.Clear();
            Logger.Log("[DEBUG] Objects found in AD with the group designation=" + alAdGroups.Count);
            foreach (ActiveDirectoryList oListEntry in alAdGroups)
            {
                // Each group becomes one row, and the cells are set by the column names declared
                // on the data source band.
                UltraDataRow dr = ultraDataSource1.Rows.Add();
                dr.SetCellValue("DistinguishedName", oListEntry.DistinguishedName);
                dr.SetCellValue("DisplayName", oListEntry.DisplayName);
                dr.SetCellValue("Name", oListEntry.Name);
                dr.SetCellValue("Email", oListEntry.EmailAddress);
            }

            Logger.Log("[DEBUG] Finished adding list of groups to grid");
            Logger.FlushLogging();
            gridGroups.DataSource = ultraDataSource1;
            // The first row is selected, so bOKToProceed finds exactly one selected row even if
            // the user goes on without clicking.
            if (ultraDataSource1.Rows.Count == 0)
            {
                MessageBox.Show("No groups found for the selected domain controller");
            }
            else
            {
                gridGroups.Selected.Rows.Add(gridGroups.Rows[0]);
            }
        }

        /// <summary>
        /// Errors here are only logged, so the page still opens, but the controller box may be
        /// empty or only partly filled.
        /// </summary>
        private void Page2_SelectAdList_Load(object sender, EventArgs e)
        {
            try
            {
                labelTitle.Text = "Select Source List from Active Directory";
                formNext = Page3_SelectTargetConnectionList.Default;
                formPrev = Page1_MainForm.Default;
                ExtendedSettingsAccessDatabaseFunctions.FillInDropDownDcServerList(cmbDomainController);
            }
            catch (Exception err)
            {
                Logger.Log("(error) in Page2_SelectADList Load:" + err);
            }
        }

        /// <summary>
        /// Returns false with a message when the grid has no rows or the number of selected rows is
        /// not exactly one. The grid allows only single row selection, so the second check mostly
        /// catches the case where no row is selected.
        /// </summary>
        public override bool bOKToProceed()
        {
            if (gridGroups.Rows.Count < 1)
            {
                MessageBox.Show("You must select a group first.");
                return false;
            }
            if (gridGroups.Selected.Rows.Count != 1)
            {
                MessageBox.Show("You must select a single group first.");
                return false;
            }
            ActiveDirectoryListDn = gridGroups.Selected.Rows[0].Cells["DistinguishedName"].Value.ToString();
            ActiveDirectoryListDisplayName = gridGroups.Selected.Rows[0].Cells["DisplayName"].Value.ToString();
            ActiveDirectoryListAlias = gridGroups.Selected.Rows[0].Cells["Name"].Value.ToString();
            DomainController = cmbDomainController.Text;
            return true;
        }

        /// <summary>
        /// Finds the row under the pointer from the last UI element entered, walking up to its
        /// RowUIElement. A double-click on anything outside a row returns without calling AD.
        /// Otherwise it asks for the group's member count and shows it.
        /// </summary>
        private async void GridGroups_DoubleClick(object sender, EventArgs e)
        {
            UIElement oSender = gridGroups.DisplayLayout.UIElement.LastElementEntered;
            RowUIElement oRowElem = (oSender as RowUIElement) ??
                                    (RowUIElement) oSender.GetAncestor(typeof(RowUIElement));
            if (oRowElem == null)
                return;
            var oRow = (UltraGridRow) oRowElem.GetContext(typeof(UltraGridRow));
            if (oRow == null)
                return;
            UseWaitCursor = true;
            Thread.Sleep(5);
            string sDn = oRow.Cells["distinguishedName"].Value.ToString();
            long iCountOfUsersInGroup = await GlobalItems.AdFunctions.GetGroupMemberCount(sDn,
                                                                                          true);
            UseWaitCursor = false;
            MessageBox.Show("User count=" + iCountOfUsersInGroup);
        }

        /// <summary>
        /// Cancels edit mode for every active row except the first one, at index 0.
        /// </summary>
        private void GridGroups_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            if (gridGroups.ActiveRow.Index > 0)
                e.Cancel = true;
        }

        /// <summary>
        /// When a saved login exists for the chosen controller, it replaces both boxes. When none
        /// exists, whatever is already typed stays.
        /// </summary>
        private void CmbDomainController_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (
                ExtendedSettingsAccessDatabaseFunctions.GetDcServerLoginInfo(cmbDomainController.Text, out string sUser,
                                                                             out string sPassword))
            {
                txtPassword.Text = sPassword;
                txtUserName.Text = sUser;
            }
        }

        /// <summary>
        /// The timer is enabled with a 60000 ms interval, so once a minute a count query keeps the
        /// database connection in use. While the status is anything other than good, the tick does
        /// nothing.
        /// </summary>
        private void TimeKeepAlive_Tick(object sender, EventArgs e)
        {
            if (GlobalItems.CurrentConnectionServer.DatabaseConnectionStatus ==
                ConnectionStatus.DatabaseServerConnectionAndAuthenticationGood)
            {
                // The function below just performs a simple query to refresh the connection as needed
                GlobalItems.CurrentConnectionServer.DatabaseFunctions.GetCount(
                    "SELECT COUNT(*) FROM UnityDirDB:vw_Location");
            }
        }
    }
}
