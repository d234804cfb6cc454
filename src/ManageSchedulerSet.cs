/*
 * Lets the user create, reassign and delete list association set names (schedule sets) for the
 * current connection server, whose database name is read from GlobalItems on every database call.
 * Reload rebuilds the remove drop-down and the grid of list assignments from the database, and it
 * runs on load and after each successful add, delete or update. The grid gets a boolean "selected"
 * column added to the query result and a combo column bound to ScheduleSetID. Rows checked there
 * are sent, one by one, to UpdateScheduleSetNameToCxnPDLs with the set picked in the combo.
 * Deleting a set first moves its lists to "DefaultSet", which cannot be removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Calranex.UnityConnection.DatabaseFunctions;
using Calranex.Utility;
using Calranex.Windows.Utility.Scheduler;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public class ManageSchedulerSet : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxAddSSetName;
        private System.Windows.Forms.TextBox textBoxScheduleSetName;
        internal System.Windows.Forms.Button buttonAddSSet;
        private System.Windows.Forms.GroupBox groupBoxSelectsetName;
        private System.Windows.Forms.ComboBox comboBoxSSetNames;
        internal System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.GroupBox groupBoxUpdateSSet;
        public System.Windows.Forms.CheckBox checkSelectAll;
        private CustomDataGridView dataGridUserSetData;
        internal System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Holds the joined list-assignment rows shown in the grid; each Reload replaces it through
        /// the out parameter of FillDataTable.
        /// </summary>
        private System.Data.DataTable dtListAssociationSetData = new System.Data.DataTable();

        public ManageSchedulerSet()
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void Reload()
        {
            // Refills the remove drop-down first, so a set added or deleted just before this call
            // shows up there at once.
            ExtendedSettingsAccessDatabaseFunctions.FillInDropDownCxnPDLSets(this.comboBoxSSetNames, GlobalItems.CurrentConnectionServer.DatabaseServerName);
        
            // remove first
            this.dataGridUserSetData.DataSource = null;

            // Unbinding and removing the combo column before rebuilding it keeps repeated Reload
            // calls from stacking a second "SSetName" column, which Columns["SSetName"] lookups
            // and the save loop depend on being unique.
            if (this.dataGridUserSetData.Columns.Contains("SSetName"))
            {
                this.dataGridUserSetData.Columns.Remove("SSetName");
            }

            if (this.dtListAssociationSetData != null)
            {
                this.dtListAssociationSetData.Clear();
            }

            // Doubling single quotes keeps the server name inside the SQL string literal, e.g. a'b
            // becomes a''b; a null name becomes an empty string.
            string serverName = (GlobalItems.CurrentConnectionServer.DatabaseServerName ?? string.Empty).Replace("'", "''");

            // prepare the sql and connection
            ExtendedSettingsAccessDatabaseFunctions.FillDataTable("Select la.ServerName,la.ConnectionDLObjectID, la.ConnectionDLAlias,la.ConnectionDLDisplayName, la.ADListDN,la.DomainController, la.ADListDisplayName, la.ScheduleSetID, ssn.ScheduleSetName from ListAssignments as la inner join ScheduleSetNameList as ssn on la.ScheduleSetID = ssn.ScheduleSetID where la.ServerName = '" + serverName + "'", out dtListAssociationSetData);

            // A new boolean column starts as DBNull in every row; the click handlers and selection
            // checks treat anything but true as unchecked.
            DataColumn selectedColumn = new DataColumn { DataType = typeof(bool), ColumnName = "selected" };
            this.dtListAssociationSetData.Columns.Add(selectedColumn);
            // The checkbox column is placed first in the table; the set combo added below comes
            // before the table's columns in the grid, so the click handlers look it up by name.
            selectedColumn.SetOrdinal(0);// Position your column to your need

            BindingSource listAssociationSource = new BindingSource();
            listAssociationSource.DataSource = dtListAssociationSetData;

            // Only sets belonging to this server are offered as combo choices, matching the server
            // filter on the assignment query.
            System.Data.DataTable setNameTable = new System.Data.DataTable();
            ExtendedSettingsAccessDatabaseFunctions.FillDataTable("Select * from ScheduleSetNameList where ConnectionServerName='" + serverName + "'", out setNameTable);

            System.Windows.Forms.DataGridViewComboBoxColumn setNameColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            setNameColumn.HeaderText = "Schedule Set Name";
            // The combo both reads and writes the row's ScheduleSetID while showing
            // ScheduleSetName, so the cell value used on save is the id, not the text.
            setNameColumn.DataPropertyName = "ScheduleSetID";
            setNameColumn.ValueMember = "ScheduleSetID";
            setNameColumn.DisplayMember = "ScheduleSetName";

            BindingSource setNameSource = new BindingSource();
            setNameSource.DataSource = setNameTable;
            setNameColumn.DataSource = setNameSource;
            setNameColumn.Name = "SSetName";
            this.dataGridUserSetData.Columns.Add(setNameColumn);

            // Binding after the combo column is added makes the grid generate the table's columns
            // after it, so the combo starts at index 0 until UpdateGridDisplay moves it.
            this.dataGridUserSetData.DataSource = listAssociationSource;

            UpdateGridDisplay();
        }
        
        /// <summary>
        /// Needs the columns created by Reload's binding; every lookup here is by name and would
        /// throw if the query's column names changed.
        /// </summary>
        private void UpdateGridDisplay()
        {
            dataGridUserSetData.Columns["selected"].HeaderText = " ";
            dataGridUserSetData.Columns["ServerName"].Visible = false;
            dataGridUserSetData.Columns["ConnectionDLObjectID"].Visible = false;
            dataGridUserSetData.Columns["ConnectionDLAlias"].Visible = false;
            dataGridUserSetData.Columns["ConnectionDLDisplayName"].HeaderText = "PDL Name";
            dataGridUserSetData.Columns["ADListDN"].Visible = false;
            dataGridUserSetData.Columns["DomainController"].HeaderText = "DC Name";
            dataGridUserSetData.Columns["ADListDisplayName"].HeaderText = "AD Group Name";
            dataGridUserSetData.Columns["ScheduleSetName"].HeaderText = "Schedule Set Name";
            // With "selected" at display position 0, this puts the combo second, e.g. order
            // becomes checkbox, Schedule Set Name combo, then the visible query columns.
            dataGridUserSetData.Columns["SSetName"].DisplayIndex = 1;
            dataGridUserSetData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridUserSetData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridUserSetData.AutoSize = true;
            dataGridUserSetData.ColumnHeadersDefaultCellStyle.Font = new Font(dataGridUserSetData.Font, FontStyle.Bold);
            // The select-all box is laid over the top-left of the grid, where the first column's
            // header was blanked, so it reads as a header checkbox.
            this.checkSelectAll.Top = dataGridUserSetData.Top + 5;
            this.checkSelectAll.Left = dataGridUserSetData.Left + 5;
            this.checkSelectAll.Visible = true;
            this.checkSelectAll.BringToFront();

            dataGridUserSetData.ForceResize();

        }
         
        /// <summary>
        /// Writes the value straight into each cell; the grid disallows new rows, so only bound
        /// rows are touched.
        /// </summary>
        private void SetCheckBoxForAllUsers(bool pCheck)
        {
            this.Cursor = Cursors.WaitCursor;

            foreach (DataGridViewRow oRow in dataGridUserSetData.Rows)
            {
                oRow.Cells["selected"].Value = pCheck;
            }
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Checks if any items are selected in the data grid view.
        /// </summary>
        public bool IsAtLeastOneItemSelectedForRestore()
        {
            // Any stops at the first checked row; an empty grid or rows still holding DBNull give
            // false.
            return (from DataGridViewRow oRow in this.dataGridUserSetData.Rows
                    where oRow.Cells["selected"].Value.Equals(true)
                    select oRow).Any();
        }

        #region Events
        private void ManageSchedulerSet_Load(object sender, System.EventArgs e)
        {
            Reload();
        }

        private void dataGridUserSetData_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // Only clicks on the checkbox column toggle; header clicks arrive with a row index of
            // -1 and are ignored above.
            if (e.ColumnIndex != this.dataGridUserSetData.Columns["selected"].Index)
            {
                return;
            }

            // Flips the value: true becomes false, while false or DBNull become true.
            this.dataGridUserSetData.Rows[e.RowIndex].Cells["selected"].Value = !(this.dataGridUserSetData.Rows[e.RowIndex].Cells["selected"].Value.Equals(true));
        }

        private void dataGridUserSetData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != this.dataGridUserSetData.Columns["selected"].Index)
            {
                return;
            }

            // Same toggle as the single-click handler, applied when the double-click event arrives
            // for a checkbox cell.
            this.dataGridUserSetData.Rows[e.RowIndex].Cells["selected"].Value = !(this.dataGridUserSetData.Rows[e.RowIndex].Cells["selected"].Value.Equals(true));
        }

        /// <summary>
        /// Add a scheduler set
        /// </summary>
        private void buttonAddSSet_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxScheduleSetName.Text) == true)
            {
                MessageBox.Show("Please enter schedule set name", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Pasted text does not go through the KeyPress filter, so spaces are checked again
            // here; because any space is rejected, Trim below only strips other whitespace such as
            // tabs.
            if (this.textBoxScheduleSetName.Text.Contains(" ") == true)
            {
                MessageBox.Show("Spaces are not allowed.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //check if the set name exists already
            if (ExtendedSettingsAccessDatabaseFunctions.IsSSetExistsWithName(this.textBoxScheduleSetName.Text.Trim(), GlobalItems.CurrentConnectionServer.DatabaseServerName) == false)
            {
                // Runs only when no set of that name exists for this server; on failure the entry
                // is cleared and nothing is reloaded.
                if (ExtendedSettingsAccessDatabaseFunctions.AddScheduleSetName(this.textBoxScheduleSetName.Text.Trim(), GlobalItems.CurrentConnectionServer.DatabaseServerName) == false)
                {
                    MessageBox.Show("Unable to add new schedule set name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.textBoxScheduleSetName.Text = string.Empty;
                    return;
                }
            }
            else
            {
                MessageBox.Show("Schedule set name already exists. Please try another schedule set name.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxScheduleSetName.Text = string.Empty;
                return;
            }

            // Reload runs before the success message so the new name is already in the drop-down
            // and combo choices when the user sees it.
            Reload();
            this.textBoxScheduleSetName.Text = string.Empty;
            
            MessageBox.Show("Added successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void textBoxScheduleSetName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The assignment inside the condition marks a space as handled, which drops the
            // character from the box before the message appears.
            if((e.Handled = (e.KeyChar == ' ') ) == true)
             MessageBox.Show("Spaces are not allowed", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Allow user to delete scheduler set name
        /// </summary>
        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            int defaultSSetId = 0;
            int ssetId = 0;
            // Convert.ToString turns a null selection into an empty string, so an empty drop-down
            // ends here.
            if (string.IsNullOrEmpty(Convert.ToString(this.comboBoxSSetNames.SelectedItem)) == true)
            {
                MessageBox.Show("No list assignment set name available.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if(this.comboBoxSSetNames.SelectedItem.Equals("DefaultSet") == true)
             {
             MessageBox.Show("'DefaultSet' is not deletable.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
             return;
             }
            

            ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName(this.comboBoxSSetNames.SelectedItem.ToString(), out ssetId,  GlobalItems.CurrentConnectionServer.DatabaseServerName);

            // When the name lookup gives no positive id, the handler ends without a message or a
            // reload.
            if (ssetId > 0)
            {
                // Lists still linked to the set are moved to the DefaultSet id before the name is
                // deleted; the log entry is written only when that reset reports success.
                if (ExtendedSettingsAccessDatabaseFunctions.IsSSetIDHasCxnPDL(ssetId, GlobalItems.CurrentConnectionServer.DatabaseServerName) == true)
                {
                    if (ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName("DefaultSet", out defaultSSetId, GlobalItems.CurrentConnectionServer.DatabaseServerName) == true)
                    {
                        if (ExtendedSettingsAccessDatabaseFunctions.ResetScheduleSetID(ssetId, defaultSSetId, GlobalItems.CurrentConnectionServer.DatabaseServerName) == true)
                        {
                            Logger.Log("    Reset schedule set id for all Connection distribution list assocated with " + this.comboBoxSSetNames.SelectedItem.ToString() + " to default set id.", true, true, false, false, false, false, false);
                        }
                    }

                }
                // Deletion is by name, not by the id looked up above.
                if (ExtendedSettingsAccessDatabaseFunctions.DeleteSSetName(this.comboBoxSSetNames.SelectedItem.ToString(), GlobalItems.CurrentConnectionServer.DatabaseServerName) == false)
                {
                    MessageBox.Show("Unable to delete schedule set name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                MessageBox.Show("Deleted successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Reload();
            }
        }

        private void checkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Fires both on user clicks and on programmatic changes to Checked, setting every row
            // to the box's state.
            SetCheckBoxForAllUsers(this.checkSelectAll.Checked);          
        }

        /// <summary>
        /// Update List Assocaition set to Connection pdl
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            if (IsAtLeastOneItemSelectedForRestore() == false)
            {
                MessageBox.Show("You must select atleast one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            foreach (DataGridViewRow oRow in this.dataGridUserSetData.Rows)
            {
                // Each checked row sends its alias and the combo's ScheduleSetID value; unchecked
                // and DBNull rows are skipped.
                if (oRow.Cells["selected"].Value.Equals(true) == true)
                {
                    ExtendedSettingsAccessDatabaseFunctions.UpdateScheduleSetNameToCxnPDLs(GlobalItems.CurrentConnectionServer.DatabaseServerName, oRow.Cells["ConnectionDLAlias"].Value.ToString(), oRow.Cells["SSetName"].Value.ToString());
                }
            }

            // Reload rebuilds the table, so every check mark is cleared and the grid shows the
            // stored sets.
            Reload();
        }

      #endregion

        private void buttonClose_Click(object sender, EventArgs e)
        {
           this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires every event handler; the Load event is what triggers the
        /// first Reload.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageSchedulerSet));
            this.groupBoxAddSSetName = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxScheduleSetName = new System.Windows.Forms.TextBox();
            this.buttonAddSSet = new System.Windows.Forms.Button();
            this.groupBoxSelectsetName = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSSetNames = new System.Windows.Forms.ComboBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.groupBoxUpdateSSet = new System.Windows.Forms.GroupBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.checkSelectAll = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.dataGridUserSetData = new CustomDataGridView();
            this.groupBoxAddSSetName.SuspendLayout();
            this.groupBoxSelectsetName.SuspendLayout();
            this.groupBoxUpdateSSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridUserSetData)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxAddSSetName
            // 
            this.groupBoxAddSSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAddSSetName.Controls.Add(this.label1);
            this.groupBoxAddSSetName.Controls.Add(this.textBoxScheduleSetName);
            this.groupBoxAddSSetName.Controls.Add(this.buttonAddSSet);
            this.groupBoxAddSSetName.Location = new System.Drawing.Point(4, 3);
            this.groupBoxAddSSetName.Name = "groupBoxAddSSetName";
            this.groupBoxAddSSetName.Size = new System.Drawing.Size(665, 53);
            this.groupBoxAddSSetName.TabIndex = 19;
            this.groupBoxAddSSetName.TabStop = false;
            this.groupBoxAddSSetName.Text = "Add new list association set name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(193, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Enter a unique list association set name";
            // 
            // textBoxScheduleSetName
            // 
            this.textBoxScheduleSetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxScheduleSetName.Location = new System.Drawing.Point(205, 19);
            this.textBoxScheduleSetName.Name = "textBoxScheduleSetName";
            this.textBoxScheduleSetName.Size = new System.Drawing.Size(366, 20);
            this.textBoxScheduleSetName.TabIndex = 16;
            this.textBoxScheduleSetName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxScheduleSetName_KeyPress);
            // 
            // buttonAddSSet
            // 
            this.buttonAddSSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddSSet.Image = global::My.Resources.Resources.more_24;
            this.buttonAddSSet.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAddSSet.Location = new System.Drawing.Point(584, 13);
            this.buttonAddSSet.Name = "buttonAddSSet";
            this.buttonAddSSet.Size = new System.Drawing.Size(77, 31);
            this.buttonAddSSet.TabIndex = 14;
            this.buttonAddSSet.Text = " &Add";
            this.buttonAddSSet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddSSet.UseVisualStyleBackColor = true;
            this.buttonAddSSet.Click += new System.EventHandler(this.buttonAddSSet_Click);
            // 
            // groupBoxSelectsetName
            // 
            this.groupBoxSelectsetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelectsetName.Controls.Add(this.label2);
            this.groupBoxSelectsetName.Controls.Add(this.comboBoxSSetNames);
            this.groupBoxSelectsetName.Controls.Add(this.buttonRemove);
            this.groupBoxSelectsetName.Location = new System.Drawing.Point(4, 342);
            this.groupBoxSelectsetName.Name = "groupBoxSelectsetName";
            this.groupBoxSelectsetName.Size = new System.Drawing.Size(665, 48);
            this.groupBoxSelectsetName.TabIndex = 22;
            this.groupBoxSelectsetName.TabStop = false;
            this.groupBoxSelectsetName.Text = "Remove list association set name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(163, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Select a list association set name";
            // 
            // comboBoxSSetNames
            // 
            this.comboBoxSSetNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSSetNames.FormattingEnabled = true;
            this.comboBoxSSetNames.Location = new System.Drawing.Point(179, 19);
            this.comboBoxSSetNames.Name = "comboBoxSSetNames";
            this.comboBoxSSetNames.Size = new System.Drawing.Size(399, 21);
            this.comboBoxSSetNames.TabIndex = 12;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemove.Image = global::My.Resources.Resources.less_24;
            this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemove.Location = new System.Drawing.Point(584, 11);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(77, 31);
            this.buttonRemove.TabIndex = 13;
            this.buttonRemove.Text = " &Remove";
            this.buttonRemove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // groupBoxUpdateSSet
            // 
            this.groupBoxUpdateSSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUpdateSSet.Controls.Add(this.buttonSave);
            this.groupBoxUpdateSSet.Controls.Add(this.checkSelectAll);
            this.groupBoxUpdateSSet.Controls.Add(this.dataGridUserSetData);
            this.groupBoxUpdateSSet.Location = new System.Drawing.Point(4, 65);
            this.groupBoxUpdateSSet.Name = "groupBoxUpdateSSet";
            this.groupBoxUpdateSSet.Size = new System.Drawing.Size(665, 274);
            this.groupBoxUpdateSSet.TabIndex = 25;
            this.groupBoxUpdateSSet.TabStop = false;
            this.groupBoxUpdateSSet.Text = "Update existing list association set name";
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Image = global::My.Resources.Resources.ok_24;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.Location = new System.Drawing.Point(584, 237);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(77, 31);
            this.buttonSave.TabIndex = 28;
            this.buttonSave.Text = " &Update";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // checkSelectAll
            // 
            this.checkSelectAll.AutoSize = true;
            this.checkSelectAll.Location = new System.Drawing.Point(328, 87);
            this.checkSelectAll.Name = "checkSelectAll";
            this.checkSelectAll.Size = new System.Drawing.Size(15, 14);
            this.checkSelectAll.TabIndex = 26;
            this.checkSelectAll.UseVisualStyleBackColor = true;
            this.checkSelectAll.Visible = false;
            this.checkSelectAll.CheckedChanged += new System.EventHandler(this.checkSelectAll_CheckedChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Image = global::My.Resources.Resources.x_24;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.Location = new System.Drawing.Point(588, 398);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(77, 31);
            this.buttonClose.TabIndex = 26;
            this.buttonClose.Text = " &Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // dataGridUserSetData
            // 
            this.dataGridUserSetData.AllowUserToAddRows = false;
            this.dataGridUserSetData.AllowUserToDeleteRows = false;
            this.dataGridUserSetData.AllowUserToResizeColumns = false;
            this.dataGridUserSetData.AllowUserToResizeRows = false;
            this.dataGridUserSetData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridUserSetData.BackgroundColor = System.Drawing.SystemColors.ControlDark;
            this.dataGridUserSetData.Location = new System.Drawing.Point(4, 18);
            this.dataGridUserSetData.MultiSelect = false;
            this.dataGridUserSetData.Name = "dataGridUserSetData";
            this.dataGridUserSetData.RowHeadersVisible = false;
            this.dataGridUserSetData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridUserSetData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridUserSetData.Size = new System.Drawing.Size(657, 214);
            this.dataGridUserSetData.StandardTab = true;
            this.dataGridUserSetData.TabIndex = 25;
            this.dataGridUserSetData.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridUserSetData_CellClick);
            this.dataGridUserSetData.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridUserSetData_CellDoubleClick);
            // 
            // ManageSchedulerSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 441);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxUpdateSSet);
            this.Controls.Add(this.groupBoxSelectsetName);
            this.Controls.Add(this.groupBoxAddSSetName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(678, 475);
            this.Name = "ManageSchedulerSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage List Association Set";
            this.Load += new System.EventHandler(this.ManageSchedulerSet_Load);
            this.groupBoxAddSSetName.ResumeLayout(false);
            this.groupBoxAddSSetName.PerformLayout();
            this.groupBoxSelectsetName.ResumeLayout(false);
            this.groupBoxSelectsetName.PerformLayout();
            this.groupBoxUpdateSSet.ResumeLayout(false);
            this.groupBoxUpdateSSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridUserSetData)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
