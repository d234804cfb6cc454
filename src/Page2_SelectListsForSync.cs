using System;
using System.Windows.Forms;

namespace Calranex.Unity.Connection.ADListSyncher {
    public class Page2_SelectListsForSync : FrmWizardPageBase
    {
        private System.ComponentModel.IContainer components;
        private static Page2_SelectListsForSync _defaultInstance;
        public Page2_SelectListsForSync() {
            this.InitializeComponent();
            // Only the first instance built becomes the default. Only the Default getter hooks
            // FormClosed to clear the cached instance.
            if (_defaultInstance == null) _defaultInstance = this;
        }
        /// <summary>
        /// Lazily creates the shared page and clears it on close, so the next access after closing
        /// builds a fresh form.
        /// </summary>
        public static Page2_SelectListsForSync Default {
            get {
                if (_defaultInstance == null) {
                    _defaultInstance = new Page2_SelectListsForSync();
                    _defaultInstance.FormClosed += DefaultInstance_FormClosed;
                }
                return _defaultInstance;
            }
        }
        private static void DefaultInstance_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            _defaultInstance = null;
        }
        private void Page2_SelectListsForSync_Load(object sender, System.EventArgs e) {
            try {
                ReloadData();
                // With popups suppressed, the run is unattended. The page hides itself, picks the
                // pairings, then advances to the next page on its own.
                if (Calranex.Utility.Logger.SuppressPopups) {
                    // Hiding fires VisibleChanged, but that handler reloads only when the page is
                    // visible. The checkbox choices made below are therefore not wiped by a
                    // rebind.
                    this.Visible = false;
                    if (gridListPairings.Rows.Count < 1) {
                        Calranex.Utility.Logger.Log("(error) scheduled sync cannot continue as there are no list pairings in the settings datbase for Connection server:" + GlobalItems.CurrentConnectionServer.DatabaseServerName, true, true, false, false, false, true, false);
                        GlobalItems.FinalExit(false);
                    }
                    
                    // An empty set name selects every pairing. Otherwise only pairings whose
                    // ScheduleSetID matches the named set are selected.
                    if (String.IsNullOrEmpty(GlobalItems.SSetName)) {
                        SetCheckBoxForAllUsers(true);
                    } else {
                        int SetID = 0;
                        ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName(GlobalItems.SSetName, out SetID, GlobalItems.CurrentConnectionServer.DatabaseServerName);
                        // An ID below 1, including the initial 0, is treated as "set name not
                        // found".
                        if (SetID < 1) {
                            Calranex.Utility.Logger.Log("(error) unable to find schedule set name '" + GlobalItems.SSetName + "' in MDB file.", true, true, false, false, false, false, false);
                            GlobalItems.FinalExit(false);
                        }
                        else if (!ExtendedSettingsAccessDatabaseFunctions.IsSSetIDHasCxnPDL(SetID, GlobalItems.CurrentConnectionServer.DatabaseServerName)) {
                            Calranex.Utility.Logger.Log("Schedue set: " + GlobalItems.SSetName + " does not conatins any Connection distribution list.", true, true, false, false, false, false, false);
                            GlobalItems.FinalExit(false);
                        }
                        SetCheckBoxForUsersInSet(GlobalItems.SSetName);
                    }
                    // Advances the wizard without user input. Only the unattended path reaches
                    // this line.
                    buttonNext_Click(sender, new System.EventArgs());
                }
            }
            catch (System.Exception ex) {
                Calranex.Utility.Logger.Log("(error) in Page2_SelectListsforSync Load:" + ex, true, true, false, false, false, false, false);
                // An unattended run exits on any load error. An interactive run stays on the page
                // after logging.
                if (Calranex.Utility.Logger.SuppressPopups) GlobalItems.FinalExit(false);
            }
        }
        /// <summary>
        /// Requires a non-empty grid and at least one checked row. Each failure shows its own
        /// message and keeps the wizard on this page.
        /// </summary>
        public override bool bOKToProceed() {
            if (gridListPairings.Rows.Count < 1) {
                MessageBox.Show("You must select at least one user");
                return false;
            }
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridListPairings.Rows) {
                // Only a boxed true counts. A null, DBNull or false value yields false without a
                // cast exception.
                if (true.Equals(row.Cells["selected"].Value))
                    return true;
            }
            MessageBox.Show("You must select at least one list pairing to syncronize first");
            return false;
        }

        /// <summary>
        /// Sets the wizard's previous page to Page1 and the next page to Page5, then rebinds the
        /// grid to the server's list pairings.
        /// </summary>
        private void ReloadData() {
            formPrev = Page1_MainForm.Default;
            formNext = Page5_Execute.Default;
            labelTitle.Text = "Select Existing List Associations To Syncronize";
            System.Data.DataTable dtConnectionDLs;
            ExtendedSettingsAccessDatabaseFunctions.GetAllConnectionListsForServer(GlobalItems.CurrentConnectionServer.DatabaseServerName, out dtConnectionDLs);
            gridListPairings.DataSource = dtConnectionDLs;
            UpdateGridDisplay();
        }
        private void UpdateGridDisplay() {
            try {
                // Without this, each reload (one every time the page is shown) would try to add a
                // second "Selected" column.
                gridListPairings.DisplayLayout.Bands[0].Columns.ClearUnbound();

                gridListPairings.DisplayLayout.Bands[0].Columns.Add("Selected", " ");
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].Style= Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].DataType = typeof(bool);
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].Header.VisiblePosition = 0;
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].Header.Tag = CheckState.Unchecked;
                gridListPairings.Refresh();
                // The DataTable from GetAllConnectionListsForServer must contain every column
                // named here. A missing one throws, and the catch below only logs it.
                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLObjectID"].Hidden = true;
                gridListPairings.DisplayLayout.Bands[0].Columns["ADListDN"].Hidden = true;
                gridListPairings.DisplayLayout.Bands[0].Columns["ServerName"].Hidden = true;
                gridListPairings.DisplayLayout.Bands[0].Columns["ScheduleSetID"].Hidden = false;

                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].Header.Caption = "Cxn List Alias";
                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].Header.Caption = "Cxn List Display Name";
                gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].Header.Caption = "AD List Display Name";
                gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].Header.Caption = "Domain Controller";
                gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].Header.Caption = "Last Sync Time";
                gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].Header.Caption = "Sync Mode";
                gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].Header.Caption = "Member Tpye";

                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].Header.Appearance.FontData.Bold =Infragistics.Win.DefaultableBoolean.True;
                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
                gridListPairings.DisplayLayout.UseFixedHeaders = true;

                gridListPairings.DisplayLayout.Bands[0].Columns["selected"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].LockedWidth = true;
                gridListPairings.DisplayLayout.Bands[0].Columns["Selected"].Header.Fixed = true;
                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLAlias"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["ConnectionDLDisplayName"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["ADlistDisplayName"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["DomainController"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["LastSyncTime"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["SyncMode"].PerformAutoResize();
                gridListPairings.DisplayLayout.Bands[0].Columns["MemberType"].PerformAutoResize();

                // Replaces the designer's ResizeAllColumns so the auto-sized widths set above are
                // kept. Only the last column stretches.
                gridListPairings.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
                if (gridListPairings.Rows.Count > 0) {
                    gridListPairings.Rows[0].Selected = true;
                    // Places the select-all box over the header of the fixed "Selected" column.
                    // BringToFront keeps it above the grid. It is shown only when there are rows
                    // to select.
                    checkSelectAll.Top = gridListPairings.Top + 7;
                    checkSelectAll.Left = gridListPairings.Left + 6;
                    checkSelectAll.Visible = true;
                    checkSelectAll.BringToFront();
                }
                else {
                    checkSelectAll.Visible = false;
                }
            } catch (System.Exception ex) {
                // Breaks only under a debugger. Otherwise the error is just logged and the grid
                // keeps whatever layout was applied before the failure.
                if (System.Diagnostics.Debugger.IsAttached) {
                    System.Diagnostics.Debugger.Break();
                }
                Calranex.Utility.Logger.Log("(error) in UpdateGridDisplay on Page2_SelectExistingListAssociations.cs:" + ex.Message, true, true, false, false, false, false, false);
            }
        }
        private void checkSelectAll_CheckedChanged(object sender, System.EventArgs e) {
            SetCheckBoxForAllUsers(checkSelectAll.Checked);
        }
        public void SetCheckBoxForAllUsers(bool pCheck) {
            // The wait cursor covers the per-row loop, since every cell assignment can redraw the
            // grid.
            Cursor = Cursors.WaitCursor;
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridListPairings.Rows) {
                row.Cells["selected"].Value = pCheck;
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Checks rows whose ScheduleSetID equals the named set's ID and unchecks all others.
        /// </summary>
        public void SetCheckBoxForUsersInSet(string pCxnPDLSetName) {
            Cursor = Cursors.WaitCursor;
            int SetID;
            ExtendedSettingsAccessDatabaseFunctions.GetSSetIDWithSSetName(pCxnPDLSetName, out SetID, GlobalItems.CurrentConnectionServer.DatabaseServerName);
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in gridListPairings.Rows) {
                // Compared as strings so the match does not depend on the cell's stored type. For
                // example, SetID 3 matches a cell whose value prints as "3".
                if (row.Cells["ScheduleSetID"].Value.ToString().Equals(Convert.ToString(SetID))) {
                    row.Cells["selected"].Value = true;
                } else {
                    row.Cells["selected"].Value = false;
                }
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// This routine allows the user to double click on the cell in the selected field to toggle the selected state of the checkboxes on a per-row basis.
        /// </summary>
        private void gridListPairings_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e) {
            // Guards against a call without event data.
            if (e == null)
                return;
            // Fires for a double-click on any cell in the row, not only the checkbox. A null or
            // false value becomes true.
            if (true.Equals(gridListPairings.Rows[e.Cell.Row.Index].Cells["selected"].Value)) {
                gridListPairings.Rows[e.Cell.Row.Index].Cells["selected"].Value = false;
            } else {
                gridListPairings.Rows[e.Cell.Row.Index].Cells["selected"].Value = true;
            }
        }
        /// <summary>
        /// Reloads every time the page is shown. Rebinding the grid drops the unbound "Selected"
        /// column, so earlier checkbox choices are lost.
        /// </summary>
        private void Page2_SelectListsForSync_VisibleChanged(object sender, EventArgs e) {
            try {
                if (this.Visible) {
                    ReloadData();
                }
            }
            catch (System.Exception ex) {
                Calranex.Utility.Logger.Log("(error) in Page2_SelectListsForSync Load:" + ex, true, true, false, false, false, false, false);
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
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
            checkSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridListPairings)).BeginInit();
            this.SuspendLayout();
            // 
            // gridListPairings
            // 
            this.gridListPairings.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridListPairings.DisplayLayout.Appearance = appearance1;
            this.gridListPairings.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 221;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 251;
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
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.gridListPairings.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridListPairings.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.gridListPairings.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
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
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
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
            this.gridListPairings.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridListPairings.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridListPairings.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridListPairings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridListPairings.Location = new System.Drawing.Point(4, 58);
            this.gridListPairings.Name = "gridListPairings";
            this.gridListPairings.Size = new System.Drawing.Size(695, 340);
            this.gridListPairings.TabIndex = 12;
            this.gridListPairings.Text = "UltraGrid1";
            this.gridListPairings.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.gridListPairings_DoubleClickCell);
            // 
            // checkSelectAll
            // 
            checkSelectAll.AutoSize = true;
            checkSelectAll.Location = new System.Drawing.Point(17, 64);
            checkSelectAll.Name = "checkSelectAll";
            checkSelectAll.Size = new System.Drawing.Size(15, 14);
            checkSelectAll.TabIndex = 13;
            checkSelectAll.UseVisualStyleBackColor = true;
            checkSelectAll.CheckedChanged += new System.EventHandler(this.checkSelectAll_CheckedChanged);
            // 
            // Page2_SelectListsForSync
            //             
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(699, 457);
            this.Controls.Add(checkSelectAll);
            this.Controls.Add(this.gridListPairings);
            this.Name = "Page2_SelectListsForSync";
            this.Load += new System.EventHandler(this.Page2_SelectListsForSync_Load);
            this.VisibleChanged += new System.EventHandler(this.Page2_SelectListsForSync_VisibleChanged);
            this.Controls.SetChildIndex(this.gridListPairings, 0);
            this.Controls.SetChildIndex(checkSelectAll, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridListPairings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        internal Infragistics.Win.UltraWinGrid.UltraGrid gridListPairings;
        private System.Windows.Forms.CheckBox checkSelectAll;
    }

}
