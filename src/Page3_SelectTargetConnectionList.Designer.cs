using IBM.Data.Informix;
namespace Calranex.Unity.Connection.ADListSyncher
{
    partial class Page3_SelectTargetConnectionList
    {
        #region Windows Form Designer generated code

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("alias");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("firstname");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("lastname");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dtmfaccessid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("displayname");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("objectid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn UltraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("locationobjectid");
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page3_SelectTargetConnectionList));
            this.UltraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelDescriptionAddNew = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.comboNewDLPartition = new System.Windows.Forms.ComboBox();
            this.checkAllowRemoteAddressing = new System.Windows.Forms.CheckBox();
            this.checkAllowVPIMContacts = new System.Windows.Forms.CheckBox();
            this.buttonNewDLCreate = new System.Windows.Forms.Button();
            this.textNewDLObjectId = new System.Windows.Forms.TextBox();
            this.textNewDLAlias = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.textNewDLExtension = new System.Windows.Forms.TextBox();
            this.textNewDLDisplayName = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.UltraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label4 = new System.Windows.Forms.Label();
            this.textDLAlias = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.textDLObjectId = new System.Windows.Forms.TextBox();
            this.textDLExtension = new System.Windows.Forms.TextBox();
            this.textDLDisplayName = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.buttonFindDL = new System.Windows.Forms.Button();
            this.myDataSet = new System.Data.DataSet();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.DataSourceCSV = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.UltraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.UltraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.UltraTabPageControl1.SuspendLayout();
            this.UltraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceCSV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraTabControl1)).BeginInit();
            this.UltraTabControl1.SuspendLayout();
            this.SuspendLayout();
            //
            //UltraTabPageControl1
            //
            this.UltraTabPageControl1.Controls.Add(this.labelDescriptionAddNew);
            this.UltraTabPageControl1.Controls.Add(this.Label11);
            this.UltraTabPageControl1.Controls.Add(this.comboNewDLPartition);
            this.UltraTabPageControl1.Controls.Add(this.checkAllowRemoteAddressing);
            this.UltraTabPageControl1.Controls.Add(this.checkAllowVPIMContacts);
            this.UltraTabPageControl1.Controls.Add(this.buttonNewDLCreate);
            this.UltraTabPageControl1.Controls.Add(this.textNewDLObjectId);
            this.UltraTabPageControl1.Controls.Add(this.textNewDLAlias);
            this.UltraTabPageControl1.Controls.Add(this.Label8);
            this.UltraTabPageControl1.Controls.Add(this.textNewDLExtension);
            this.UltraTabPageControl1.Controls.Add(this.textNewDLDisplayName);
            this.UltraTabPageControl1.Controls.Add(this.Label9);
            this.UltraTabPageControl1.Controls.Add(this.Label10);
            this.UltraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.UltraTabPageControl1.Name = "UltraTabPageControl1";
            this.UltraTabPageControl1.Size = new System.Drawing.Size(731, 340);
            //
            //labelDescriptionAddNew
            //
            this.labelDescriptionAddNew.Location = new System.Drawing.Point(0, 15);
            this.labelDescriptionAddNew.Name = "labelDescriptionAddNew";
            this.labelDescriptionAddNew.Size = new System.Drawing.Size(596, 36);
            this.labelDescriptionAddNew.TabIndex = 0;
            this.labelDescriptionAddNew.Text = "Create a new public distribution list in Connection that users from the selected " + "Active Directory list will be added to.";
            //
            //Label11
            //
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(-3, 168);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(45, 13);
            this.Label11.TabIndex = 7;
            this.Label11.Text = "Partition";
            //
            //comboNewDLPartition
            //
            this.comboNewDLPartition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNewDLPartition.FormattingEnabled = true;
            this.comboNewDLPartition.Location = new System.Drawing.Point(0, 184);
            this.comboNewDLPartition.Name = "comboNewDLPartition";
            this.comboNewDLPartition.Size = new System.Drawing.Size(333, 21);
            this.comboNewDLPartition.TabIndex = 8;
            //
            //checkAllowRemoteAddressing
            //
            this.checkAllowRemoteAddressing.AutoSize = true;
            this.checkAllowRemoteAddressing.Location = new System.Drawing.Point(0, 234);
            this.checkAllowRemoteAddressing.Name = "checkAllowRemoteAddressing";
            this.checkAllowRemoteAddressing.Size = new System.Drawing.Size(214, 17);
            this.checkAllowRemoteAddressing.TabIndex = 11;
            this.checkAllowRemoteAddressing.Text = "Accept Messages from Foreign Systems";
            this.checkAllowRemoteAddressing.UseVisualStyleBackColor = true;
            this.checkAllowRemoteAddressing.CheckedChanged += new System.EventHandler(this.checkAllowRemoteAddressing_CheckedChanged);
            //
            //checkAllowVPIMContacts
            //
            this.checkAllowVPIMContacts.AutoSize = true;
            this.checkAllowVPIMContacts.Location = new System.Drawing.Point(0, 211);
            this.checkAllowVPIMContacts.Name = "checkAllowVPIMContacts";
            this.checkAllowVPIMContacts.Size = new System.Drawing.Size(125, 17);
            this.checkAllowVPIMContacts.TabIndex = 10;
            this.checkAllowVPIMContacts.Text = "Allow VPIM Contacts";
            this.checkAllowVPIMContacts.UseVisualStyleBackColor = true;
            this.checkAllowVPIMContacts.CheckedChanged += new System.EventHandler(this.checkAllowVPIMContacts_CheckedChanged);
            //
            //buttonNewDLCreate
            //
            this.buttonNewDLCreate.Image = global::My.Resources.Resources.more_24;
            this.buttonNewDLCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNewDLCreate.Location = new System.Drawing.Point(0, 257);
            this.buttonNewDLCreate.Name = "buttonNewDLCreate";
            this.buttonNewDLCreate.Size = new System.Drawing.Size(101, 30);
            this.buttonNewDLCreate.TabIndex = 12;
            this.buttonNewDLCreate.Text = "&Create  ";
            this.buttonNewDLCreate.UseVisualStyleBackColor = true;
            this.buttonNewDLCreate.Click += new System.EventHandler(this.buttonNewDLCreate_Click);
            //
            //textNewDLObjectId
            //
            this.textNewDLObjectId.Location = new System.Drawing.Point(620, 207);
            this.textNewDLObjectId.Name = "textNewDLObjectId";
            this.textNewDLObjectId.ReadOnly = true;
            this.textNewDLObjectId.Size = new System.Drawing.Size(89, 20);
            this.textNewDLObjectId.TabIndex = 9;
            this.textNewDLObjectId.Visible = false;
            //
            //textNewDLAlias
            //
            this.textNewDLAlias.Location = new System.Drawing.Point(0, 106);
            this.textNewDLAlias.MaxLength = 120;
            this.textNewDLAlias.Name = "textNewDLAlias";
            this.textNewDLAlias.Size = new System.Drawing.Size(333, 20);
            this.textNewDLAlias.TabIndex = 4;
            //
            //Label8
            //
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(-3, 90);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(29, 13);
            this.Label8.TabIndex = 3;
            this.Label8.Text = "Alias";
            //
            //textNewDLExtension
            //
            this.textNewDLExtension.Location = new System.Drawing.Point(0, 145);
            this.textNewDLExtension.MaxLength = 40;
            this.textNewDLExtension.Name = "textNewDLExtension";
            this.textNewDLExtension.Size = new System.Drawing.Size(124, 20);
            this.textNewDLExtension.TabIndex = 6;
            //
            //textNewDLDisplayName
            //
            this.textNewDLDisplayName.Location = new System.Drawing.Point(0, 67);
            this.textNewDLDisplayName.MaxLength = 120;
            this.textNewDLDisplayName.Name = "textNewDLDisplayName";
            this.textNewDLDisplayName.Size = new System.Drawing.Size(333, 20);
            this.textNewDLDisplayName.TabIndex = 2;
            //
            //Label9
            //
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(-3, 129);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(99, 13);
            this.Label9.TabIndex = 5;
            this.Label9.Text = "Extension (optional)";
            //
            //Label10
            //
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(-3, 51);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(72, 13);
            this.Label10.TabIndex = 1;
            this.Label10.Text = "Display Name";
            //
            //UltraTabPageControl2
            //
            this.UltraTabPageControl2.Controls.Add(this.label4);
            this.UltraTabPageControl2.Controls.Add(this.textDLAlias);
            this.UltraTabPageControl2.Controls.Add(this.Label3);
            this.UltraTabPageControl2.Controls.Add(this.textDLObjectId);
            this.UltraTabPageControl2.Controls.Add(this.textDLExtension);
            this.UltraTabPageControl2.Controls.Add(this.textDLDisplayName);
            this.UltraTabPageControl2.Controls.Add(this.Label2);
            this.UltraTabPageControl2.Controls.Add(this.Label1);
            this.UltraTabPageControl2.Controls.Add(this.buttonFindDL);
            this.UltraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.UltraTabPageControl2.Name = "UltraTabPageControl2";
            this.UltraTabPageControl2.Size = new System.Drawing.Size(731, 340);
            //
            //label4
            //
            this.label4.Location = new System.Drawing.Point(0, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(596, 36);
            this.label4.TabIndex = 0;
            this.label4.Text = "Select an existing public distribution list in Connection that users from the sel" + "ected Active Directory list will be added to.";
            //
            //textDLAlias
            //
            this.textDLAlias.Location = new System.Drawing.Point(3, 103);
            this.textDLAlias.Name = "textDLAlias";
            this.textDLAlias.ReadOnly = true;
            this.textDLAlias.Size = new System.Drawing.Size(305, 20);
            this.textDLAlias.TabIndex = 4;
            //
            //Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(0, 87);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(29, 13);
            this.Label3.TabIndex = 3;
            this.Label3.Text = "Alias";
            //
            //textDLObjectId
            //
            this.textDLObjectId.Location = new System.Drawing.Point(3, 224);
            this.textDLObjectId.Name = "textDLObjectId";
            this.textDLObjectId.ReadOnly = true;
            this.textDLObjectId.Size = new System.Drawing.Size(89, 20);
            this.textDLObjectId.TabIndex = 8;
            this.textDLObjectId.Visible = false;
            //
            //textDLExtension
            //
            this.textDLExtension.Location = new System.Drawing.Point(3, 142);
            this.textDLExtension.Name = "textDLExtension";
            this.textDLExtension.ReadOnly = true;
            this.textDLExtension.Size = new System.Drawing.Size(124, 20);
            this.textDLExtension.TabIndex = 6;
            //
            //textDLDisplayName
            //
            this.textDLDisplayName.Location = new System.Drawing.Point(3, 64);
            this.textDLDisplayName.Name = "textDLDisplayName";
            this.textDLDisplayName.ReadOnly = true;
            this.textDLDisplayName.Size = new System.Drawing.Size(305, 20);
            this.textDLDisplayName.TabIndex = 2;
            //
            //Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(0, 126);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(53, 13);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "Extension";
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(0, 48);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(72, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Display Name";
            //
            //buttonFindDL
            //
            this.buttonFindDL.Image = global::My.Resources.Resources.binoculars_32;
            this.buttonFindDL.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonFindDL.Location = new System.Drawing.Point(3, 168);
            this.buttonFindDL.Name = "buttonFindDL";
            this.buttonFindDL.Size = new System.Drawing.Size(101, 30);
            this.buttonFindDL.TabIndex = 7;
            this.buttonFindDL.Text = "&Search    ";
            this.buttonFindDL.UseVisualStyleBackColor = true;
            this.buttonFindDL.Click += new System.EventHandler(this.ButtonFindDL_Click);
            //
            //myDataSet
            //
            this.myDataSet.DataSetName = "NewDataSet";
            //
            //OpenFileDialog1
            //
            this.OpenFileDialog1.FileName = "OpenFileDialog1";
            //
            //DataSourceCSV
            //
            this.DataSourceCSV.AllowAdd = false;
            this.DataSourceCSV.AllowDelete = false;
            this.DataSourceCSV.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
            this.DataSourceCSV.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            UltraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn5.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn6.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            UltraDataColumn7.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.DataSourceCSV.Band.Columns.AddRange(new object[] {
	UltraDataColumn1,
	UltraDataColumn2,
	UltraDataColumn3,
	UltraDataColumn4,
	UltraDataColumn5,
	UltraDataColumn6,
	UltraDataColumn7
});
            //
            //UltraTabControl1
            //
            this.UltraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.UltraTabControl1.Controls.Add(this.UltraTabSharedControlsPage1);
            this.UltraTabControl1.Controls.Add(this.UltraTabPageControl1);
            this.UltraTabControl1.Controls.Add(this.UltraTabPageControl2);
            this.UltraTabControl1.Location = new System.Drawing.Point(9, 58);
            this.UltraTabControl1.Name = "UltraTabControl1";
            this.UltraTabControl1.SharedControlsPage = this.UltraTabSharedControlsPage1;
            this.UltraTabControl1.Size = new System.Drawing.Size(731, 340);
            this.UltraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.ExcelWithoutHotTrack;
            this.UltraTabControl1.TabIndex = 1;
            UltraTab1.TabPage = this.UltraTabPageControl1;
            UltraTab1.Text = "Add Users To New DL";
            UltraTab2.TabPage = this.UltraTabPageControl2;
            UltraTab2.Text = "Add Users to Existing DL";
            this.UltraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
	UltraTab1,
	UltraTab2
});
            //
            //UltraTabSharedControlsPage1
            //
            this.UltraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.UltraTabSharedControlsPage1.Name = "UltraTabSharedControlsPage1";
            this.UltraTabSharedControlsPage1.Size = new System.Drawing.Size(731, 340);
            //
            //Page3_SelectTargetConnectionList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.ClientSize = new System.Drawing.Size(752, 456);
            this.Controls.Add(this.UltraTabControl1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "Page3_SelectTargetConnectionList";
            this.Activated += new System.EventHandler(Page3_SelectTargetConnectionList_Activated);
            this.Load += new System.EventHandler(Page3_SelectTargetConnectionList_Load);
            this.Controls.SetChildIndex(this.UltraTabControl1, 0);
            this.UltraTabPageControl1.ResumeLayout(false);
            this.UltraTabPageControl1.PerformLayout();
            this.UltraTabPageControl2.ResumeLayout(false);
            this.UltraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceCSV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UltraTabControl1)).EndInit();
            this.UltraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        internal Infragistics.Win.UltraWinDataSource.UltraDataSource DataSourceCSV;
        internal System.Data.DataSet myDataSet;
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl UltraTabControl1;
        internal Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage UltraTabSharedControlsPage1;
        internal Infragistics.Win.UltraWinTabControl.UltraTabPageControl UltraTabPageControl1;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.ComboBox comboNewDLPartition;
        internal System.Windows.Forms.CheckBox checkAllowRemoteAddressing;
        internal System.Windows.Forms.CheckBox checkAllowVPIMContacts;
        internal System.Windows.Forms.Button buttonNewDLCreate;
        internal System.Windows.Forms.TextBox textNewDLObjectId;
        internal System.Windows.Forms.TextBox textNewDLAlias;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.TextBox textNewDLExtension;
        internal System.Windows.Forms.TextBox textNewDLDisplayName;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label Label10;
        internal Infragistics.Win.UltraWinTabControl.UltraTabPageControl UltraTabPageControl2;
        internal System.Windows.Forms.TextBox textDLAlias;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.TextBox textDLObjectId;
        internal System.Windows.Forms.TextBox textDLExtension;
        internal System.Windows.Forms.TextBox textDLDisplayName;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button buttonFindDL;
        internal System.Windows.Forms.Label labelDescriptionAddNew;
        internal System.Windows.Forms.Label label4;

        #endregion
    }
}
