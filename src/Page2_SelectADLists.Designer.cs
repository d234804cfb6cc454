namespace Calranex.Unity.Connection.ADListSyncher
{
    partial class Page2_SelectAdList
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnDisplayName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DisplayName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DistinguishedName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumnEmail = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DisplayName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DistinguishedName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Email");
            this.grpSelectDomain = new System.Windows.Forms.GroupBox();
            this.checkIncludeListsWithBlankDescriptions = new System.Windows.Forms.CheckBox();
            this.checkIncludeListsWithBlankEmailAddresses = new System.Windows.Forms.CheckBox();
            this.checkIncludeListsWithBlankDisplayNames = new System.Windows.Forms.CheckBox();
            this.cmbDomainController = new System.Windows.Forms.ComboBox();
            this.buttonAttachToDC = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblDomainController = new System.Windows.Forms.Label();
            this.grpSelectList = new System.Windows.Forms.GroupBox();
            this.gridGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.labelListCount = new System.Windows.Forms.Label();
            this.timeKeepAlive = new System.Windows.Forms.Timer(this.components);
            this.grpSelectDomain.SuspendLayout();
            this.grpSelectList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSelectDomain
            // 
            this.grpSelectDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSelectDomain.Controls.Add(this.checkIncludeListsWithBlankDescriptions);
            this.grpSelectDomain.Controls.Add(this.checkIncludeListsWithBlankEmailAddresses);
            this.grpSelectDomain.Controls.Add(this.checkIncludeListsWithBlankDisplayNames);
            this.grpSelectDomain.Controls.Add(this.cmbDomainController);
            this.grpSelectDomain.Controls.Add(this.buttonAttachToDC);
            this.grpSelectDomain.Controls.Add(this.label2);
            this.grpSelectDomain.Controls.Add(this.label1);
            this.grpSelectDomain.Controls.Add(this.txtPassword);
            this.grpSelectDomain.Controls.Add(this.txtUserName);
            this.grpSelectDomain.Controls.Add(this.lblDomainController);
            this.grpSelectDomain.Location = new System.Drawing.Point(12, 58);
            this.grpSelectDomain.Name = "grpSelectDomain";
            this.grpSelectDomain.Size = new System.Drawing.Size(832, 139);
            this.grpSelectDomain.TabIndex = 1;
            this.grpSelectDomain.TabStop = false;
            this.grpSelectDomain.Text = "Select Domain Controller";
            // 
            // checkIncludeListsWithBlankDescriptions
            // 
            this.checkIncludeListsWithBlankDescriptions.AutoSize = true;
            this.checkIncludeListsWithBlankDescriptions.Checked = true;
            this.checkIncludeListsWithBlankDescriptions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkIncludeListsWithBlankDescriptions.Location = new System.Drawing.Point(307, 114);
            this.checkIncludeListsWithBlankDescriptions.Name = "checkIncludeListsWithBlankDescriptions";
            this.checkIncludeListsWithBlankDescriptions.Size = new System.Drawing.Size(219, 17);
            this.checkIncludeListsWithBlankDescriptions.TabIndex = 10;
            this.checkIncludeListsWithBlankDescriptions.Text = "Include lists that have empty descriptions";
            this.checkIncludeListsWithBlankDescriptions.UseVisualStyleBackColor = true;
            // 
            // checkIncludeListsWithBlankEmailAddresses
            // 
            this.checkIncludeListsWithBlankEmailAddresses.AutoSize = true;
            this.checkIncludeListsWithBlankEmailAddresses.Location = new System.Drawing.Point(307, 95);
            this.checkIncludeListsWithBlankEmailAddresses.Name = "checkIncludeListsWithBlankEmailAddresses";
            this.checkIncludeListsWithBlankEmailAddresses.Size = new System.Drawing.Size(238, 17);
            this.checkIncludeListsWithBlankEmailAddresses.TabIndex = 9;
            this.checkIncludeListsWithBlankEmailAddresses.Text = "Include lists that have empty email addresses";
            this.checkIncludeListsWithBlankEmailAddresses.UseVisualStyleBackColor = true;
            // 
            // checkIncludeListsWithBlankDisplayNames
            // 
            this.checkIncludeListsWithBlankDisplayNames.AutoSize = true;
            this.checkIncludeListsWithBlankDisplayNames.Checked = true;
            this.checkIncludeListsWithBlankDisplayNames.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkIncludeListsWithBlankDisplayNames.Location = new System.Drawing.Point(307, 77);
            this.checkIncludeListsWithBlankDisplayNames.Name = "checkIncludeListsWithBlankDisplayNames";
            this.checkIncludeListsWithBlankDisplayNames.Size = new System.Drawing.Size(229, 17);
            this.checkIncludeListsWithBlankDisplayNames.TabIndex = 8;
            this.checkIncludeListsWithBlankDisplayNames.Text = "Include lists that have empty display names";
            this.checkIncludeListsWithBlankDisplayNames.UseVisualStyleBackColor = true;
            // 
            // cmbDomainController
            // 
            this.cmbDomainController.FormattingEnabled = true;
            this.cmbDomainController.Location = new System.Drawing.Point(109, 22);
            this.cmbDomainController.Name = "cmbDomainController";
            this.cmbDomainController.Size = new System.Drawing.Size(295, 21);
            this.cmbDomainController.TabIndex = 1;
            this.cmbDomainController.SelectedIndexChanged += new System.EventHandler(this.CmbDomainController_SelectedIndexChanged);
            // 
            // buttonAttachToDC
            // 
            this.buttonAttachToDC.Image = global::My.Resources.Resources.ok_24;
            this.buttonAttachToDC.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAttachToDC.Location = new System.Drawing.Point(109, 100);
            this.buttonAttachToDC.Name = "buttonAttachToDC";
            this.buttonAttachToDC.Size = new System.Drawing.Size(77, 31);
            this.buttonAttachToDC.TabIndex = 7;
            this.buttonAttachToDC.Text = "  Login";
            this.buttonAttachToDC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAttachToDC.UseVisualStyleBackColor = true;
            this.buttonAttachToDC.Click += new System.EventHandler(this.ButtonAttachToDc_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "User name:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(109, 74);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(165, 20);
            this.txtPassword.TabIndex = 6;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(109, 48);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(165, 20);
            this.txtUserName.TabIndex = 4;
            // 
            // lblDomainController
            // 
            this.lblDomainController.AutoSize = true;
            this.lblDomainController.Location = new System.Drawing.Point(11, 25);
            this.lblDomainController.Name = "lblDomainController";
            this.lblDomainController.Size = new System.Drawing.Size(92, 13);
            this.lblDomainController.TabIndex = 0;
            this.lblDomainController.Text = "Domain controller:";
            // 
            // grpSelectList
            // 
            this.grpSelectList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSelectList.Controls.Add(this.gridGroups);
            this.grpSelectList.Location = new System.Drawing.Point(12, 203);
            this.grpSelectList.Name = "grpSelectList";
            this.grpSelectList.Size = new System.Drawing.Size(828, 218);
            this.grpSelectList.TabIndex = 2;
            this.grpSelectList.TabStop = false;
            this.grpSelectList.Text = "Select Acitve Directory List to Pull Membership Information From";
            // 
            // gridGroups
            // 
            this.gridGroups.DataSource = this.ultraDataSource1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.gridGroups.DisplayLayout.Appearance = appearance1;
            this.gridGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            columnDisplayName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            columnDisplayName.Header.VisiblePosition = 0;
            columnDisplayName.Width = 245;
            ultraGridColumnName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumnName.Header.VisiblePosition = 1;
            ultraGridColumnName.Width = 253;
            column2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            column2.Header.Caption = "Distinguished Name";
            column2.Header.VisiblePosition = 2;
            column2.Width = 234;
            ultraGridColumnEmail.Header.VisiblePosition = 3;
            ultraGridColumnEmail.Width = 88;
            ultraGridBand1.Columns.AddRange(new object[] {
            columnDisplayName,
            ultraGridColumnName,
            column2,
            ultraGridColumnEmail});
            this.gridGroups.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.gridGroups.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.gridGroups.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.gridGroups.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridGroups.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.gridGroups.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.gridGroups.DisplayLayout.GroupByBox.PromptAppearance = appearance2;
            this.gridGroups.DisplayLayout.MaxColScrollRegions = 1;
            this.gridGroups.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridGroups.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridGroups.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.gridGroups.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.gridGroups.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroups.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.gridGroups.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroups.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.gridGroups.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.gridGroups.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.gridGroups.DisplayLayout.Override.CellAppearance = appearance8;
            this.gridGroups.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridGroups.DisplayLayout.Override.CellPadding = 0;
            this.gridGroups.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            this.gridGroups.DisplayLayout.Override.FilterEvaluationTrigger = Infragistics.Win.UltraWinGrid.FilterEvaluationTrigger.OnCellValueChange;
            this.gridGroups.DisplayLayout.Override.FilterOperandStyle = Infragistics.Win.UltraWinGrid.FilterOperandStyle.Combo;
            this.gridGroups.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            this.gridGroups.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.gridGroups.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.gridGroups.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.gridGroups.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.gridGroups.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.gridGroups.DisplayLayout.Override.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.gridGroups.DisplayLayout.Override.RowAppearance = appearance11;
            this.gridGroups.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            this.gridGroups.DisplayLayout.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            this.gridGroups.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroups.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.gridGroups.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gridGroups.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.gridGroups.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.False;
            this.gridGroups.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.gridGroups.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.gridGroups.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridGroups.Location = new System.Drawing.Point(3, 16);
            this.gridGroups.Name = "gridGroups";
            this.gridGroups.Size = new System.Drawing.Size(822, 199);
            this.gridGroups.TabIndex = 0;
            this.gridGroups.Text = "UltraGrid1";
            this.gridGroups.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.GridGroups_BeforeEnterEditMode);
            this.gridGroups.DoubleClick += new System.EventHandler(this.GridGroups_DoubleClick);
            // 
            // ultraDataSource1
            // 
            this.ultraDataSource1.AllowAdd = false;
            this.ultraDataSource1.AllowDelete = false;
            this.ultraDataSource1.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // labelListCount
            // 
            this.labelListCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelListCount.AutoSize = true;
            this.labelListCount.Location = new System.Drawing.Point(18, 423);
            this.labelListCount.Name = "labelListCount";
            this.labelListCount.Size = new System.Drawing.Size(62, 13);
            this.labelListCount.TabIndex = 11;
            this.labelListCount.Text = "List count:0";
            // 
            // timeKeepAlive
            // 
            this.timeKeepAlive.Enabled = true;
            this.timeKeepAlive.Interval = 60000;
            this.timeKeepAlive.Tick += new System.EventHandler(this.TimeKeepAlive_Tick);
            // 
            // Page2_SelectAdList
            // 
            this.AcceptButton = this.buttonAttachToDC;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(856, 489);
            this.Controls.Add(this.labelListCount);
            this.Controls.Add(this.grpSelectDomain);
            this.Controls.Add(this.grpSelectList);
            this.Name = "Page2_SelectAdList";
            this.Load += new System.EventHandler(this.Page2_SelectAdList_Load);
            this.Controls.SetChildIndex(this.grpSelectList, 0);
            this.Controls.SetChildIndex(this.grpSelectDomain, 0);
            this.Controls.SetChildIndex(this.labelListCount, 0);
            this.grpSelectDomain.ResumeLayout(false);
            this.grpSelectDomain.PerformLayout();
            this.grpSelectList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpSelectDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblDomainController;
        private System.Windows.Forms.Button buttonAttachToDC;
        private System.Windows.Forms.GroupBox grpSelectList;
        internal Infragistics.Win.UltraWinGrid.UltraGrid gridGroups;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        private System.Windows.Forms.ComboBox cmbDomainController;
        private System.Windows.Forms.CheckBox checkIncludeListsWithBlankDisplayNames;
        private System.Windows.Forms.Label labelListCount;
        private System.Windows.Forms.CheckBox checkIncludeListsWithBlankEmailAddresses;
        private System.Windows.Forms.Timer timeKeepAlive;
        private System.Windows.Forms.CheckBox checkIncludeListsWithBlankDescriptions;
    }
}
