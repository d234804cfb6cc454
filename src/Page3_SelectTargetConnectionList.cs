/*
 * Wizard page that settles which Connection distribution list the selected Active Directory list's
 * users go into: either an existing list picked through the FrmSearchForDL dialog or a new public
 * list created here by the csp_distributionlistcreate stored procedure. Load sets the previous and
 * next pages and fills the partition combo, and Activated shows the tab that matches the action
 * radio chosen on Page1_MainForm. bOKToProceed checks the choice for that same action and copies
 * the list's object id, alias and display name into the three public properties. The shared
 * Default instance ties the page to the other wizard pages, which are also reached through their
 * own Default properties.
 */
using System;
using System.Windows.Forms;
using Calranex.Utility;
using IBM.Data.Informix;

namespace Calranex.Unity.Connection.ADListSyncher {
    public partial class Page3_SelectTargetConnectionList : FrmWizardPageBase {
        /// <summary>
        /// Shared instance returned by Default. The constructor claims it for the first page built,
        /// and the FormClosed handler clears it so that Default builds a new page after a close.
        /// </summary>
        private static Page3_SelectTargetConnectionList _defaultInstance;

        /// <summary>
        /// Set only inside bOKToProceed, after a radio branch has passed its checks. It stays null
        /// until then.
        /// </summary>
        public string ConnectionListObjectId { get; private set; }

        public string ConnectionListAlias { get; private set; }

        public string ConnectionListDisplayName { get; private set; }

        /// <summary>
        /// Any instance built while no shared one exists becomes the shared one, but only instances
        /// built by Default register the FormClosed handler that clears it.
        /// </summary>
        public Page3_SelectTargetConnectionList() {
            InitializeComponent();
            if (_defaultInstance == null) _defaultInstance = this;
        }

        public static Page3_SelectTargetConnectionList Default {
            get {
                if (_defaultInstance == null) {
                    _defaultInstance = new Page3_SelectTargetConnectionList();
                    _defaultInstance.FormClosed += defaultInstance_FormClosed;
                }
                return _defaultInstance;
            }
        }

        private static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e) {
            _defaultInstance = null;
        }

        /// <summary>
        /// Next is enabled even though no list is chosen yet, because bOKToProceed catches that
        /// case. The partition combo is filled from vw_partition using its name and objectid
        /// columns. A failure is only logged, so the page still opens, possibly with an empty
        /// partition list.
        /// </summary>
        public void Page3_SelectTargetConnectionList_Load(object sender, EventArgs e) {
            try {
                labelTitle.Text = "Select Target Connection Distribution List";
                formPrev = Page2_SelectAdList.Default;
                formNext = Page4_SelectDirectorySearchOptions.Default;
                buttonPrevious.Enabled = true;
                buttonNext.Enabled = true;
                //Partition an ComboBoxににいれる
                GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillComboBoxWithObjects(comboNewDLPartition, "vw_partition", "name", "objectid", true, "", "", true);
            } catch (Exception ex) {
                Logger.Log(@"(error) in Page3_SelectTargetConnectionList Load:" + ex, true, true, false, false, false, false, false);
            }
        }

        /// <summary>
        ///     DLのサーチ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonFindDL_Click(object sender, EventArgs e) {
            // The dialog is modal, so the fields below are read only after it closes. On cancel
            // the earlier selection in the read-only boxes is kept.
            FrmSearchForDL.Default.ShowDialog();
            if (FrmSearchForDL.Default.bCancelHit) return;
            textDLObjectId.Text = FrmSearchForDL.Default.strObjectID;
            textDLExtension.Text = FrmSearchForDL.Default.strDTMFAccessID;
            textDLDisplayName.Text = FrmSearchForDL.Default.strDisplayName;
            textDLAlias.Text = FrmSearchForDL.Default.strAlias;
        }

        /// <summary>
        ///     checkチェック
        /// </summary>
        /// <returns></returns>
        public override bool bOKToProceed() {
            // The two radio branches are checked separately. If neither radio is checked, nothing
            // is checked or stored and the method still returns true.
            if (Page1_MainForm.Default.radioActionCreateNewListAssociationExistingDL.Checked) {
                if (textDLObjectId.Text.Length == 0) {
                    MessageBox.Show("You must select an existing Connection distribution list first.");
                    return false;
                }
                // Rejects a list that already has a stored pairing for this database server, so
                // one Connection list is not tied to two Active Directory groups.
                if (ExtendedSettingsAccessDatabaseFunctions.DoesListPairingExist(GlobalItems.CurrentConnectionServer.DatabaseServerName, textDLObjectId.Text)) {
                    MessageBox.Show("The selected Connection distribution list is already associated with an Active Directory group for managed membership services.  Select another Connection List as the target or remove the existing list association first");
                    return false;
                }
                ConnectionListObjectId = textDLObjectId.Text;
                ConnectionListAlias = textDLAlias.Text;
                ConnectionListDisplayName = textDLDisplayName.Text;
            }
            if (Page1_MainForm.Default.radioActionCreateNewListAssociationNewDL.Checked) {
                // textNewDLObjectId is filled only by a successful create, so an empty value means
                // no create has succeeded yet. Alias and display name are read from the editable
                // text boxes at this point, so any edits made after the create are what get
                // stored.
                if (textNewDLObjectId.Text.Length == 0) {
                    MessageBox.Show("You must create a new Connection distribution list first");
                    return false;
                }
                ConnectionListObjectId = textNewDLObjectId.Text;
                ConnectionListAlias = textNewDLAlias.Text;
                ConnectionListDisplayName = textNewDLDisplayName.Text;
            }
            return true;
        }

        private void Page3_SelectTargetConnectionList_Activated(object sender, EventArgs e) {
            // Runs each time the page gains focus, so the visible tab follows the current Page1
            // choice. Tabs[1] is the existing-list tab and Tabs[0] is the new-list tab.
            if (Page1_MainForm.Default.radioActionCreateNewListAssociationExistingDL.Checked)
                UltraTabControl1.SelectedTab = UltraTabControl1.Tabs[1];
            else
                UltraTabControl1.SelectedTab = UltraTabControl1.Tabs[0];
        }

        /// <summary>
        ///     New DL Create Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewDLCreate_Click(object sender, EventArgs e) {
            IfxDataReader dr = null;
            string strNewListObjectId;
            string partitionId;
            DbFetchResult dbFetch;
            // Checks run in this order: required alias and display name, extension format,
            // partition, then database lookups for alias, display name and, if given, extension.
            // The first failure returns before anything is created or the cursor is changed.
            if (textNewDLAlias.Text.Length == 0) {
                MessageBox.Show("You must enter an alias for the new distribution list.");
                textNewDLAlias.Focus();
                return;
            }
            if (textNewDLDisplayName.Text.Length == 0) {
                MessageBox.Show("You must enter a display name for the new distribution list.");
                textNewDLDisplayName.Focus();
                return;
            }
            // Nothing is shown here when the extension is rejected; the method simply returns.
            if (!ConnectionAdoNetDatabaseFunctions.IsValidExtension(textNewDLExtension.Text, 0, true, true)) return;
            if (comboNewDLPartition.Text.Length == 0) {
                MessageBox.Show("No partition selected");
                return;
            }
            
            // Any returned row means the alias is already taken. The reader is closed on both the
            // rejecting path and the continuing path.
            dbFetch = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataReader("SELECT Alias, DisplayName from vw_distributionlist WHERE Alias ='" + textNewDLAlias.Text.QuerySafe() + "'", out dr);
            if (!dbFetch.Successful) {
                MessageBox.Show("Error checking for unique alias of new distribution list: " + dbFetch.ErrorDetails);
                return;
            }
            if (dr.HasRows) {
                dr.Close();
                MessageBox.Show("That alias is in use by another distribution list on Connection - please provide a unique alias to continue.");
                textNewDLAlias.Focus();
                return;
            }
            dr.Close();

            dbFetch = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataReader("SELECT Alias, DisplayName from vw_distributionlist WHERE DisplayName ='" + textNewDLDisplayName.Text.QuerySafe() + "'", out dr);
            if (!dbFetch.Successful) {
                MessageBox.Show("Error checking for unique display name of new distribution list: " + dbFetch.ErrorDetails);
                return;
            }
            if (dr.HasRows) {
                dr.Close();
                MessageBox.Show("That display name is in use by another distribution list on Connection - please provide a unique display name to continue.");
                textNewDLDisplayName.Focus();
                return;
            }
            dr.Close();
            // The extension lookup is limited to the chosen partition. For example, extension 5000
            // already used in partition A does not block creating the list with 5000 in partition
            // B.
            partitionId = ConnectionAdoNetDatabaseFunctions.GetIdFromCurrentComboBoxItem(comboNewDLPartition);
            // An empty extension skips this lookup, and the create call below then sends no
            // pDTMFAccessID.
            if (textNewDLExtension.Text.Length > 0) {
                dbFetch = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataReader("SELECT ObjectID, DTMFAccessID from vw_DTMFAccessID WHERE PartitionObjectID='" + partitionId + "' AND DTMFAccessID='" + textNewDLExtension.Text.Trim().QuerySafe() + "'", out dr);
                if (!dbFetch.Successful) {
                    MessageBox.Show("Error checking for unique extension of new distribution list: " + dbFetch.ErrorDetails);
                    return;
                }
                if (dr.HasRows) {
                    dr.Close();
                    MessageBox.Show("That extension is in use by another object in the selected partition on Connection - please provide a unique extension to continue.");
                    textNewDLExtension.Focus();
                    return;
                }
                dr.Close();
            }
            // Disabled while the stored procedure runs so a second click cannot start another
            // create; enabled again only when the create failed.
            buttonNewDLCreate.Enabled = false;
            
            Cursor = Cursors.WaitCursor;
            // StartNewCommand must come first, because the AddCommandParam calls that follow
            // attach to the command it begins. pIsPublic is always sent as "1", which matches the
            // public list described on the tab.
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.StartNewCommand("csp_distributionlistcreate");
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pAlias", IfxType.NVarChar, textNewDLAlias.Text);
            // Both checkbox states are converted with IntFromBool and sent as text in SmallInt
            // parameters.
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pAllowContacts", IfxType.SmallInt, ConnectionAdoNetDatabaseFunctions.IntFromBool(checkAllowVPIMContacts.Checked).ToString());
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pAllowForeignMessage", IfxType.SmallInt, ConnectionAdoNetDatabaseFunctions.IntFromBool(checkAllowRemoteAddressing.Checked).ToString());
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pDisplayName", IfxType.VarChar, textNewDLDisplayName.Text);
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pPartitionObjectID", IfxType.VarChar, partitionId);
            GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pIsPublic", IfxType.VarChar, "1");
            if (!string.IsNullOrEmpty(textNewDLExtension.Text.Trim()))
                GlobalItems.CurrentConnectionServer.DatabaseFunctions.AddCommandParam("pDTMFAccessID", IfxType.VarChar, textNewDLExtension.Text.QuerySafe());
            // strNewListObjectId receives the new list's object id. An empty string counts as
            // failure even when the call itself succeeded.
            dbFetch = GlobalItems.CurrentConnectionServer.DatabaseFunctions.ExecuteProc(out strNewListObjectId);
            if (!dbFetch.Successful)
                MessageBox.Show("Distribution list failed to create:" + dbFetch.ErrorDetails);
            else if (strNewListObjectId.Length == 0)
                MessageBox.Show("ObjectID not returned from the distribution creation stored procedure - try creating the DL in the web administration interface instead.");
            else {
                // Storing the returned id here is what lets bOKToProceed pass for the new-list
                // action.
                textNewDLObjectId.Text = strNewListObjectId;
                buttonNext.Enabled = true;
                buttonNewDLCreate.Enabled = false;
                MessageBox.Show("Distribution list created.");
            }
            // The final button state depends only on whether an id is now held. Example: after a
            // failed call the id box is still empty, so the button comes back for another try;
            // after a success it stays disabled.
            buttonNewDLCreate.Enabled = textNewDLObjectId.Text.Length == 0;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checking either option disables the other, and unchecking it enables the other again, so
        /// through the UI the two cannot both be checked.
        /// </summary>
        private void checkAllowVPIMContacts_CheckedChanged(object sender, EventArgs e) {
            checkAllowRemoteAddressing.Enabled = !checkAllowVPIMContacts.Checked;
        }

        private void checkAllowRemoteAddressing_CheckedChanged(object sender, EventArgs e) {
            checkAllowVPIMContacts.Enabled = !checkAllowRemoteAddressing.Checked;
        }
    }
}
