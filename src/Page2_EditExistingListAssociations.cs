namespace Calranex.Unity.Connection.ADListSyncher
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Wizard page listing the stored AD-to-Connection list pairings for the current server. A
    /// selected pairing can have its sync mode and member type saved, its AD search rules shown, or
    /// be deleted.
    /// </summary>
    public class Page2_EditExistingListAssociations : FrmWizardPageBase
    {
        #region Default instance
        /// <summary>
        /// Same default-instance pattern as Page1_MainForm: the first instance constructed claims
        /// the field, and only one created by Default is cleared on close.
        /// </summary>
        private static Page2_EditExistingListAssociations _defaultInstance;

        public Page2_EditExistingListAssociations()
        {
            InitializeComponent();

            if (_defaultInstance == null)
            {
                _defaultInstance = this;
            }
        }

        public static Page2_EditExistingListAssociations Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page2_EditExistingListAssociations();
                    _defaultInstance.FormClosed += new FormClosedEventHandler(DefaultInstance_FormClosed);
                }

                return _defaultInstance;
            }
        }

        private static void DefaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            _defaultInstance = null;
        }
        #endregion  
  

        /// <summary>
        /// Rebinds the grid and resets navigation. Back always leads to Page1_MainForm and Next
        /// stays disabled, so this page ends the wizard path. Runs whenever the page becomes
        /// visible and after every successful save or delete.
        /// </summary>
        private void ReloadData()
        {
            this.formPrev = Page1_MainForm.Default;
            this.formNext = null;
            this.buttonNext.Enabled = false;


            this.labelTitle.Text = "Select Existing List Associations To Edit or Delete";

            // Load the data WHERE m_Server = the servername of the current connection server
            DataTable dtExistingAssociations;
            // Only pairings stored under the current connection server's name are loaded.
            ExtendedSettingsAccessDatabaseFunctions.GetAllConnectionListsForServer(GlobalItems.CurrentConnectionServer.DatabaseServerName, out dtExistingAssociations);

            this.gridListPairings.DataSource = dtExistingAssociations;
            // Must follow the DataSource assignment, because the formatting looks columns up by
            // the names the bound table supplies.
            this.UpdateGridDisplay();

            // If no lists are configured the clear out the form fields.
            if (this.gridListPairings.Rows.Count == 0)
            {
                // With no rows there is nothing to select, so the detail labels would otherwise
                // keep showing the last pairing.
                labelADListName.Text = "";
                labelAdListDN.Text = "";
                labelCxnListAlias.Text = "";
                ComboSyncType.Enabled = false;
                ComboMemberType.Enabled = false;
            }
            else
            {
                ComboSyncType.Enabled = true;
                ComboMemberType.Enabled = true;
            }
        }

        // Sets column display settings and autosize

        private void UpdateGridDisplay()
        {
            // Any column name missing from the bound table throws here; the exception is logged
            // and the rest of the formatting is skipped.
            try
            {
                // Call Refresh if needed first to make sure there is no display bug left from a previous grid state:
                this.gridListPairings.Refresh();

                // Hide the ObjectID on the grid.  The string is used for queries and isn't terribly pleasant to look at.
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLObjectID"].Hidden = true;
                // The DN column is hidden in the grid but is still read for the detail label when
                // a row is selected.
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ADListDN"].Hidden = true;

                // Edit the caption of each column
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ServerName"].Header.Caption = "Server Name";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].Header.Caption = "Cxn List Alias";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].Header.Caption = "Cxn List Display Name";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].Header.Caption = "AD List Display Name";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].Header.Caption = "Domain Controller";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].Header.Caption = "Last Sync Time";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].Header.Caption = "Sync Mode";
                this.gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].Header.Caption = "Member Type";

                // Make all the column headers bold
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ServerName"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

                // Autosize all columns.

                this.gridListPairings.DisplayLayout.Bands[0].Columns["ServerName"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                this.gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;

                // trigger actual resizing with PerformAutoResize
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ServerName"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].PerformAutoResize();
                this.gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].PerformAutoResize();

                // Extend the last column to fill the grid
                this.gridListPairings.DisplayLayout.AutoFitStyle =  Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;

                // Select the first item in the grid at Load
                if (this.gridListPairings.Rows.Count > 0)
                {
                    // Row 0 is selected after every reload;
                    // SelectListPairingByObjectIDAndServerName moves the selection afterwards when
                    // a saved row should stay selected.
                    this.gridListPairings.Rows[0].Selected = true;                    
                }
            }

            catch (Exception ex)
            {
                // Stops only under a debugger; in normal runs the error is just logged.
                if (Debugger.IsAttached) { Debugger.Break(); }
                Calranex.Utility.Logger.Log("(error) in UpdateGridDisplay on Page2_SelectExistingListAssociations.cs:" + ex.Message, true, true, false, false, false, false, false);
            }
        }


        /// <summary>
        /// After reloading the settings, this moves the selection back to the entry 
        /// that was chosen prior to the save.  It uses the ServerName and ObjectID 
        /// as the identifiers, because those always make a unique pairing.
        /// </summary>
        /// <param name="pServerName"></param>
        /// <param name="pConnectionDLObjectId"></param>
        private void SelectListPairingByObjectIDAndServerName(string pServerName , string pConnectionDLObjectId)
        {

            // Every row is checked without breaking out. The object ID must match exactly, while
            // the server name ignores case. Each match clears the selection first, so if two rows
            // match, the last one ends up selected. If none match, the selection left by the
            // reload stays.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow grNewList in this.gridListPairings.Rows)
            {
                // Catch the full result set, in case we somehow got the same object in two different servers. (Should never happen)
                if ((grNewList.Cells["ConnectionDLObjectID"].Value.ToString().Equals(pConnectionDLObjectId)) &
                    (grNewList.Cells["ServerName"].Value.ToString().Equals(pServerName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // Make sure no others are selected. 
                    this.gridListPairings.Selected.Rows.Clear();

                    this.gridListPairings.ActiveRow = grNewList;
                    grNewList.Selected = true;
                }
            }

        }

        private void gridListPairings_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // Rows are single-select, so this only skips the case where the selection was cleared.
            if (this.gridListPairings.Selected.Rows.Count != 1)
            { 
                return;
            }
            this.labelCxnListAlias.Text = this.gridListPairings.Selected.Rows[0].Cells["ConnectionDLAlias"].Value.ToString();
            this.labelADListName.Text = this.gridListPairings.Selected.Rows[0].Cells["ADListDisplayName"].Value.ToString();
            this.labelAdListDN.Text = this.gridListPairings.Selected.Rows[0].Cells["ADListDN"].Value.ToString();

            int tmpsyncMode;
            // A value that does not parse leaves 0, which picks the first item. Stored values must
            // lie within 0 to 2, the combo's item range, or setting SelectedIndex throws.
            int.TryParse(this.gridListPairings.Selected.Rows[0].Cells["SyncMode"].Value.ToString(),out tmpsyncMode);
            this.ComboSyncType.SelectedIndex = tmpsyncMode;

            int tmpMemberType;
            int.TryParse(this.gridListPairings.Selected.Rows[0].Cells["MemberType"].Value.ToString(), out tmpMemberType);
            this.ComboMemberType.SelectedIndex = tmpMemberType;

            // Must come after both SelectedIndex assignments, since those can raise
            // SelectedIndexChanged, which enables the button; showing a row must not count as an
            // edit.
            this.ButtonSaveSyncModeChange.Enabled = false;  // enable this after they change the sync mode.
        }

        /// <summary>
        /// Any change to either combo enables saving until the next row selection turns it off
        /// again.
        /// </summary>
        private void ComboSyncType_SelectedIndexChanged(object sender, EventArgs e)
        {            
            this.ButtonSaveSyncModeChange.Enabled = true;
        }

        private void ComboMemberType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ButtonSaveSyncModeChange.Enabled = true;
        }

        private void buttonShowADSearchRules_Click(object sender, EventArgs e)
        {
            if (this.gridListPairings.Selected.Rows.Count < 1)
            {
                MessageBox.Show("You must select a list pairing first");
                return;
            }

            string connectionDLObjectID  = this.gridListPairings.Selected.Rows[0].Cells["ConnectionDLObjectID"].Value.ToString();
            // Shown modally and disposed afterwards, because a form closed after ShowDialog is
            // hidden, not disposed.
            FrmShowADSearchRules frmSearchRules = new FrmShowADSearchRules(connectionDLObjectID);
            
            frmSearchRules.ShowDialog();
            frmSearchRules.Dispose();

        }

        private void btnRemoveMap_Click(object sender, EventArgs e)
        {
            if (this.gridListPairings.Selected.Rows.Count < 1)
            {
                MessageBox.Show("You must select a list pairing first");
                return; }

            string DisplayName = this.gridListPairings.Selected.Rows[0].Cells["ConnectionDLDisplayName"].Value.ToString();
            string ObjectID = this.gridListPairings.Selected.Rows[0].Cells["ConnectionDLObjectID"].Value.ToString();
            DialogResult choice = MessageBox.Show(string.Format("Are you sure you want to delete the rulset for list:{0}?",DisplayName),
                                "Confirm List Delete", MessageBoxButtons.YesNo);

            // Only Yes goes on to delete.
            if (choice == DialogResult.No) { return; }

            // The grid is reloaded only when the removal reports success; on failure the view is
            // left as it was.
            if (ExtendedSettingsAccessDatabaseFunctions.RemovePairingInfo(GlobalItems.CurrentConnectionServer.DatabaseServerName, ObjectID))
            {                
                ReloadData();
            }

        }        


        private void Page2_EditExistingListAssociations_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads on every show, so pairings added or changed on other pages appear when
                // the user comes back. Errors are logged, not shown.
                if (this.Visible == true)
                {
                    ReloadData();
                }

            }
            catch (Exception ex)
            {
                Calranex.Utility.Logger.Log("(error) in Page2+EditExistingListAssociations Load:" + ex, true, true, false, false, false, false, false);
            }

        }

        private void ButtonSaveSyncModeChange_Click(object sender, EventArgs e)
        {
            // With no row selected there is nothing to save, so the button is turned off again.
            if (this.gridListPairings.Selected.Rows.Count == 0) { this.ButtonSaveSyncModeChange.Enabled = false; return; }

            // Gather all the form components
            string connectionDLObjectID = this.gridListPairings.Selected.Rows[0].Cells["ConnectionDLObjectID"].Value.ToString();
            // The combo index is the stored value, so item order is the encoding. Picking "Add new
            // users to Cxn list only." saves SyncMode 1, and "Include both, User And Contact
            // Members" saves MemberType 2.
            int SyncMode = ComboSyncType.SelectedIndex;
            int MemberType = ComboMemberType.SelectedIndex;

            if (ExtendedSettingsAccessDatabaseFunctions.UpdatePairingInfo(GlobalItems.CurrentConnectionServer.DatabaseServerName, connectionDLObjectID, SyncMode, MemberType))
            {
                ReloadData();
                // ReloadData rebinds the grid and selects row 0, so the saved pairing is
                // reselected afterwards by server name and object ID.
                SelectListPairingByObjectIDAndServerName(GlobalItems.CurrentConnectionServer.DatabaseServerName, connectionDLObjectID);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DistinguishedName");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.gridListPairings = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ComboSyncType = new System.Windows.Forms.ComboBox();
            this.labelAdListDNLabel = new System.Windows.Forms.Label();
            this.labelAdListAliasLabel = new System.Windows.Forms.Label();
            this.lableSyncMode = new System.Windows.Forms.Label();
            this.labelAdListDN = new System.Windows.Forms.Label();
            this.labelCxnListAlias = new System.Windows.Forms.Label();
            this.labelADListName = new System.Windows.Forms.Label();
            this.labelAdListNameLabel = new System.Windows.Forms.Label();
            this.ButtonSaveSyncModeChange = new System.Windows.Forms.Button();
            this.btnRemoveMap = new System.Windows.Forms.Button();
            this.buttonShowADSearchRules = new System.Windows.Forms.Button();
            this.ComboMemberType = new System.Windows.Forms.ComboBox();
            this.lableMemberType = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridListPairings)).BeginInit();
            this.SuspendLayout();
            // 
            // gridListPairings
            // 
            this.gridListPairings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridListPairings.DisplayLayout.Appearance = appearance1;
            this.gridListPairings.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 219;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 253;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.Caption = "Distinguished Name";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Width = 221;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
            this.gridListPairings.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridListPairings.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridListPairings.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.gridListPairings.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridListPairings.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridListPairings.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridListPairings.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.gridListPairings.DisplayLayout.MaxColScrollRegions = 1;
            this.gridListPairings.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridListPairings.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridListPairings.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.gridListPairings.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridListPairings.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridListPairings.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.gridListPairings.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridListPairings.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridListPairings.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.gridListPairings.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridListPairings.DisplayLayout.Override.CellAppearance = appearance8;
            this.gridListPairings.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridListPairings.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.gridListPairings.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.gridListPairings.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.gridListPairings.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridListPairings.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.gridListPairings.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.gridListPairings.DisplayLayout.Override.RowAppearance = appearance11;
            this.gridListPairings.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridListPairings.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridListPairings.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridListPairings.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.gridListPairings.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.False;
            this.gridListPairings.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.gridListPairings.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridListPairings.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridListPairings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridListPairings.Location = new System.Drawing.Point(1, 58);
            this.gridListPairings.Name = "gridListPairings";
            this.gridListPairings.Size = new System.Drawing.Size(695, 213);
            this.gridListPairings.TabIndex = 11;
            this.gridListPairings.Text = "UltraGrid1";
            this.gridListPairings.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.gridListPairings_AfterSelectChange);
            // 
            // ComboSyncType
            // 
            this.ComboSyncType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ComboSyncType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboSyncType.FormattingEnabled = true;
            this.ComboSyncType.Items.AddRange(new object[] {
            "Report only (no changes to membership)",
            "Add new users to Cxn list only.",
            "Add and remove users from Cxn list."});
            this.ComboSyncType.Location = new System.Drawing.Point(180, 338);
            this.ComboSyncType.Name = "ComboSyncType";
            this.ComboSyncType.Size = new System.Drawing.Size(195, 21);
            this.ComboSyncType.TabIndex = 12;
            this.ComboSyncType.SelectedIndexChanged += new System.EventHandler(this.ComboSyncType_SelectedIndexChanged);
            // 
            // labelAdListDNLabel
            // 
            this.labelAdListDNLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelAdListDNLabel.AutoSize = true;
            this.labelAdListDNLabel.Location = new System.Drawing.Point(16, 282);
            this.labelAdListDNLabel.Name = "labelAdListDNLabel";
            this.labelAdListDNLabel.Size = new System.Drawing.Size(160, 13);
            this.labelAdListDNLabel.TabIndex = 13;
            this.labelAdListDNLabel.Text = "Source Active Directory List DN:";
            // 
            // labelAdListAliasLabel
            // 
            this.labelAdListAliasLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelAdListAliasLabel.AutoSize = true;
            this.labelAdListAliasLabel.Location = new System.Drawing.Point(32, 323);
            this.labelAdListAliasLabel.Name = "labelAdListAliasLabel";
            this.labelAdListAliasLabel.Size = new System.Drawing.Size(142, 13);
            this.labelAdListAliasLabel.TabIndex = 14;
            this.labelAdListAliasLabel.Text = "Target Connection List Alias:";
            // 
            // lableSyncMode
            // 
            this.lableSyncMode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lableSyncMode.AutoSize = true;
            this.lableSyncMode.Location = new System.Drawing.Point(24, 346);
            this.lableSyncMode.Name = "lableSyncMode";
            this.lableSyncMode.Size = new System.Drawing.Size(150, 13);
            this.lableSyncMode.TabIndex = 15;
            this.lableSyncMode.Text = "Member Syncronization Mode:";
            // 
            // labelAdListDN
            // 
            this.labelAdListDN.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelAdListDN.AutoSize = true;
            this.labelAdListDN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdListDN.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelAdListDN.Location = new System.Drawing.Point(180, 281);
            this.labelAdListDN.Name = "labelAdListDN";
            this.labelAdListDN.Size = new System.Drawing.Size(0, 13);
            this.labelAdListDN.TabIndex = 16;
            // 
            // labelCxnListAlias
            // 
            this.labelCxnListAlias.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelCxnListAlias.AutoSize = true;
            this.labelCxnListAlias.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCxnListAlias.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelCxnListAlias.Location = new System.Drawing.Point(180, 320);
            this.labelCxnListAlias.Name = "labelCxnListAlias";
            this.labelCxnListAlias.Size = new System.Drawing.Size(0, 13);
            this.labelCxnListAlias.TabIndex = 17;
            // 
            // labelADListName
            // 
            this.labelADListName.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelADListName.AutoSize = true;
            this.labelADListName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelADListName.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelADListName.Location = new System.Drawing.Point(180, 302);
            this.labelADListName.Name = "labelADListName";
            this.labelADListName.Size = new System.Drawing.Size(0, 13);
            this.labelADListName.TabIndex = 19;
            // 
            // labelAdListNameLabel
            // 
            this.labelAdListNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelAdListNameLabel.AutoSize = true;
            this.labelAdListNameLabel.Location = new System.Drawing.Point(2, 303);
            this.labelAdListNameLabel.Name = "labelAdListNameLabel";
            this.labelAdListNameLabel.Size = new System.Drawing.Size(172, 13);
            this.labelAdListNameLabel.TabIndex = 18;
            this.labelAdListNameLabel.Text = "Source Active Directory List Name:";
            // 
            // ButtonSaveSyncModeChange
            // 
            this.ButtonSaveSyncModeChange.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ButtonSaveSyncModeChange.Enabled = false;
            this.ButtonSaveSyncModeChange.Image = global::My.Resources.Resources.disk_24;
            this.ButtonSaveSyncModeChange.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ButtonSaveSyncModeChange.Location = new System.Drawing.Point(381, 360);
            this.ButtonSaveSyncModeChange.Name = "ButtonSaveSyncModeChange";
            this.ButtonSaveSyncModeChange.Size = new System.Drawing.Size(99, 29);
            this.ButtonSaveSyncModeChange.TabIndex = 20;
            this.ButtonSaveSyncModeChange.Text = " &Save Mode";
            this.ButtonSaveSyncModeChange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonSaveSyncModeChange.UseVisualStyleBackColor = true;
            this.ButtonSaveSyncModeChange.Click += new System.EventHandler(this.ButtonSaveSyncModeChange_Click);
            // 
            // btnRemoveMap
            // 
            this.btnRemoveMap.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveMap.Image = global::My.Resources.Resources.less_24;
            this.btnRemoveMap.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRemoveMap.Location = new System.Drawing.Point(597, 360);
            this.btnRemoveMap.Name = "btnRemoveMap";
            this.btnRemoveMap.Size = new System.Drawing.Size(99, 29);
            this.btnRemoveMap.TabIndex = 21;
            this.btnRemoveMap.Text = " Delete Rule";
            this.btnRemoveMap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRemoveMap.UseVisualStyleBackColor = true;
            this.btnRemoveMap.Click += new System.EventHandler(this.btnRemoveMap_Click);
            // 
            // buttonShowADSearchRules
            // 
            this.buttonShowADSearchRules.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonShowADSearchRules.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonShowADSearchRules.Location = new System.Drawing.Point(597, 299);
            this.buttonShowADSearchRules.Name = "buttonShowADSearchRules";
            this.buttonShowADSearchRules.Size = new System.Drawing.Size(99, 29);
            this.buttonShowADSearchRules.TabIndex = 22;
            this.buttonShowADSearchRules.Text = "AD Search Rules";
            this.buttonShowADSearchRules.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonShowADSearchRules.UseVisualStyleBackColor = true;
            this.buttonShowADSearchRules.Click += new System.EventHandler(this.buttonShowADSearchRules_Click);
            // 
            // ComboMemberType
            // 
            this.ComboMemberType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ComboMemberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboMemberType.FormattingEnabled = true;
            this.ComboMemberType.Items.AddRange(new object[] {
            "Include User Members Only",
            "Include Contacts Members Only",
            "Include both, User And Contact Members"});
            this.ComboMemberType.Location = new System.Drawing.Point(180, 365);
            this.ComboMemberType.Name = "ComboMemberType";
            this.ComboMemberType.Size = new System.Drawing.Size(195, 21);
            this.ComboMemberType.TabIndex = 23;
            this.ComboMemberType.SelectedIndexChanged += new System.EventHandler(this.ComboMemberType_SelectedIndexChanged);
            // 
            // lableMemberType
            // 
            this.lableMemberType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lableMemberType.AutoSize = true;
            this.lableMemberType.Location = new System.Drawing.Point(24, 368);
            this.lableMemberType.Name = "lableMemberType";
            this.lableMemberType.Size = new System.Drawing.Size(122, 13);
            this.lableMemberType.TabIndex = 24;
            this.lableMemberType.Text = "Member Type Selection:";
            // 
            // Page2_EditExistingListAssociations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(699, 447);
            this.Controls.Add(this.lableMemberType);
            this.Controls.Add(this.ComboMemberType);
            this.Controls.Add(this.buttonShowADSearchRules);
            this.Controls.Add(this.btnRemoveMap);
            this.Controls.Add(this.ButtonSaveSyncModeChange);
            this.Controls.Add(this.labelADListName);
            this.Controls.Add(this.labelAdListNameLabel);
            this.Controls.Add(this.labelCxnListAlias);
            this.Controls.Add(this.labelAdListDN);
            this.Controls.Add(this.lableSyncMode);
            this.Controls.Add(this.labelAdListAliasLabel);
            this.Controls.Add(this.labelAdListDNLabel);
            this.Controls.Add(this.ComboSyncType);
            this.Controls.Add(this.gridListPairings);
            this.Name = "Page2_EditExistingListAssociations";
            this.VisibleChanged += new System.EventHandler(this.Page2_EditExistingListAssociations_VisibleChanged);
            this.Controls.SetChildIndex(this.gridListPairings, 0);
            this.Controls.SetChildIndex(this.ComboSyncType, 0);
            this.Controls.SetChildIndex(this.labelAdListDNLabel, 0);
            this.Controls.SetChildIndex(this.labelAdListAliasLabel, 0);
            this.Controls.SetChildIndex(this.lableSyncMode, 0);
            this.Controls.SetChildIndex(this.labelAdListDN, 0);
            this.Controls.SetChildIndex(this.labelCxnListAlias, 0);
            this.Controls.SetChildIndex(this.labelAdListNameLabel, 0);
            this.Controls.SetChildIndex(this.labelADListName, 0);
            this.Controls.SetChildIndex(this.ButtonSaveSyncModeChange, 0);
            this.Controls.SetChildIndex(this.btnRemoveMap, 0);
            this.Controls.SetChildIndex(this.buttonShowADSearchRules, 0);
            this.Controls.SetChildIndex(this.ComboMemberType, 0);
            this.Controls.SetChildIndex(this.lableMemberType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridListPairings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        internal Infragistics.Win.UltraWinGrid.UltraGrid gridListPairings;
        /// <summary>
        /// Item order must match the stored SyncMode values 0 to 2, read in
        /// gridListPairings_AfterSelectChange and saved in ButtonSaveSyncModeChange_Click.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboSyncType;
        private System.Windows.Forms.Label labelAdListDNLabel;
        private System.Windows.Forms.Label labelAdListAliasLabel;
        private System.Windows.Forms.Label lableSyncMode;
        private System.Windows.Forms.Label labelAdListDN;
        private System.Windows.Forms.Label labelCxnListAlias;
        private System.Windows.Forms.Label labelADListName;
        private System.Windows.Forms.Label labelAdListNameLabel;
        private System.Windows.Forms.Button ButtonSaveSyncModeChange;
        private System.Windows.Forms.Button btnRemoveMap;
        private System.Windows.Forms.Button buttonShowADSearchRules;
        /// <summary>
        /// Item order must match the stored MemberType values 0 to 2, read and saved by index the
        /// same way as ComboSyncType.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboMemberType;
        private System.Windows.Forms.Label lableMemberType;

        #endregion

    }
}
