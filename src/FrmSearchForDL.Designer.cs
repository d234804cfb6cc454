namespace Calranex.Unity.Connection.ADListSyncher
{
    partial class FrmSearchForDL : System.Windows.Forms.Form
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
            this.labelSearch = new System.Windows.Forms.Label();
            this.textSearch = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.gridLists = new System.Windows.Forms.DataGridView();
            this.columnAlias = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnExtension = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelCount = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridLists)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSearch
            // 
            this.labelSearch.AutoSize = true;
            this.labelSearch.Location = new System.Drawing.Point(9, 9);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(330, 13);
            this.labelSearch.TabIndex = 0;
            this.labelSearch.Text = "Find distribution lists whose alias, display name or extension contains:";
            // 
            // textSearch
            // 
            this.textSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textSearch.Location = new System.Drawing.Point(12, 30);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(431, 20);
            this.textSearch.TabIndex = 1;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.Image = global::My.Resources.Resources.binoculares_24;
            this.buttonSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSearch.Location = new System.Drawing.Point(449, 24);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(90, 31);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = " &Search";
            this.buttonSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            // 
            // gridLists
            // 
            this.gridLists.AllowUserToAddRows = false;
            this.gridLists.AllowUserToDeleteRows = false;
            this.gridLists.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLists.AutoGenerateColumns = false;
            this.gridLists.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnAlias,
            this.columnDisplayName,
            this.columnExtension});
            this.gridLists.Location = new System.Drawing.Point(12, 61);
            this.gridLists.MultiSelect = false;
            this.gridLists.Name = "gridLists";
            this.gridLists.ReadOnly = true;
            this.gridLists.RowHeadersVisible = false;
            this.gridLists.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridLists.Size = new System.Drawing.Size(527, 240);
            this.gridLists.TabIndex = 3;
            this.gridLists.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridLists_CellDoubleClick);
            // 
            // columnAlias
            // 
            this.columnAlias.DataPropertyName = "alias";
            this.columnAlias.HeaderText = "Alias";
            this.columnAlias.Name = "columnAlias";
            this.columnAlias.ReadOnly = true;
            this.columnAlias.Width = 180;
            // 
            // columnDisplayName
            // 
            this.columnDisplayName.DataPropertyName = "displayname";
            this.columnDisplayName.HeaderText = "Display Name";
            this.columnDisplayName.Name = "columnDisplayName";
            this.columnDisplayName.ReadOnly = true;
            this.columnDisplayName.Width = 230;
            // 
            // columnExtension
            // 
            this.columnExtension.DataPropertyName = "dtmfaccessid";
            this.columnExtension.HeaderText = "Extension";
            this.columnExtension.Name = "columnExtension";
            this.columnExtension.ReadOnly = true;
            this.columnExtension.Width = 95;
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(9, 316);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(70, 13);
            this.labelCount.TabIndex = 4;
            this.labelCount.Text = "Lists found: 0";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::My.Resources.Resources.ok_24;
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.Location = new System.Drawing.Point(379, 307);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(77, 31);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = " &OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Image = global::My.Resources.Resources.x_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.Location = new System.Drawing.Point(462, 307);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(77, 31);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = " &Cancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FrmSearchForDL
            // 
            this.AcceptButton = this.buttonSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(551, 345);
            this.Controls.Add(this.labelSearch);
            this.Controls.Add(this.textSearch);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.gridLists);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MinimumSize = new System.Drawing.Size(420, 250);
            this.Name = "FrmSearchForDL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find Connection Distribution List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSearchForDL_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FrmSearchForDL_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridLists)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSearch;
        private System.Windows.Forms.TextBox textSearch;
        internal System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.DataGridView gridLists;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnAlias;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDisplayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnExtension;
        private System.Windows.Forms.Label labelCount;
        internal System.Windows.Forms.Button buttonOK;
        internal System.Windows.Forms.Button buttonCancel;
    }
}
