namespace Calranex.Unity.Connection.ADListSyncher
{
    partial class Page1_MainForm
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
            this.groupConnectionLogin = new System.Windows.Forms.GroupBox();
            this.labelLoginStatus = new System.Windows.Forms.Label();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.textLogin = new System.Windows.Forms.TextBox();
            this.comboConnectionServer = new System.Windows.Forms.ComboBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelLogin = new System.Windows.Forms.Label();
            this.labelConnectionServer = new System.Windows.Forms.Label();
            this.groupAction = new System.Windows.Forms.GroupBox();
            this.radioActionCreateNewListAssociationExistingDL = new System.Windows.Forms.RadioButton();
            this.radioActionCreateNewListAssociationNewDL = new System.Windows.Forms.RadioButton();
            this.radioActionSyncronizedListsNow = new System.Windows.Forms.RadioButton();
            this.radioActionEditExistingListAssociations = new System.Windows.Forms.RadioButton();
            this.radioManageListAssignmentsAndScheduler = new System.Windows.Forms.RadioButton();
            this.groupConnectionLogin.SuspendLayout();
            this.groupAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupConnectionLogin
            // 
            this.groupConnectionLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupConnectionLogin.Controls.Add(this.labelLoginStatus);
            this.groupConnectionLogin.Controls.Add(this.buttonLogin);
            this.groupConnectionLogin.Controls.Add(this.textPassword);
            this.groupConnectionLogin.Controls.Add(this.textLogin);
            this.groupConnectionLogin.Controls.Add(this.comboConnectionServer);
            this.groupConnectionLogin.Controls.Add(this.labelPassword);
            this.groupConnectionLogin.Controls.Add(this.labelLogin);
            this.groupConnectionLogin.Controls.Add(this.labelConnectionServer);
            this.groupConnectionLogin.Location = new System.Drawing.Point(12, 58);
            this.groupConnectionLogin.Name = "groupConnectionLogin";
            this.groupConnectionLogin.Size = new System.Drawing.Size(675, 108);
            this.groupConnectionLogin.TabIndex = 1;
            this.groupConnectionLogin.TabStop = false;
            this.groupConnectionLogin.Text = "Log into Connection Server";
            // 
            // labelConnectionServer
            // 
            this.labelConnectionServer.AutoSize = true;
            this.labelConnectionServer.Location = new System.Drawing.Point(11, 25);
            this.labelConnectionServer.Name = "labelConnectionServer";
            this.labelConnectionServer.Size = new System.Drawing.Size(96, 13);
            this.labelConnectionServer.TabIndex = 0;
            this.labelConnectionServer.Text = "Connection server:";
            // 
            // comboConnectionServer
            // 
            this.comboConnectionServer.FormattingEnabled = true;
            this.comboConnectionServer.Location = new System.Drawing.Point(113, 22);
            this.comboConnectionServer.Name = "comboConnectionServer";
            this.comboConnectionServer.Size = new System.Drawing.Size(250, 21);
            this.comboConnectionServer.TabIndex = 1;
            this.comboConnectionServer.SelectedIndexChanged += new System.EventHandler(this.ComboConnectionServer_SelectedIndexChanged);
            // 
            // labelLogin
            // 
            this.labelLogin.AutoSize = true;
            this.labelLogin.Location = new System.Drawing.Point(71, 51);
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Size = new System.Drawing.Size(36, 13);
            this.labelLogin.TabIndex = 2;
            this.labelLogin.Text = "Login:";
            // 
            // textLogin
            // 
            this.textLogin.Location = new System.Drawing.Point(113, 48);
            this.textLogin.Name = "textLogin";
            this.textLogin.Size = new System.Drawing.Size(165, 20);
            this.textLogin.TabIndex = 3;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(51, 77);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 4;
            this.labelPassword.Text = "Password:";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(113, 74);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(165, 20);
            this.textPassword.TabIndex = 5;
            // 
            // buttonLogin
            // 
            this.buttonLogin.Image = global::My.Resources.Resources.ok_24;
            this.buttonLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonLogin.Location = new System.Drawing.Point(380, 19);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(77, 31);
            this.buttonLogin.TabIndex = 6;
            this.buttonLogin.Text = "  Login";
            this.buttonLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLogin.UseVisualStyleBackColor = true;
            this.buttonLogin.Click += new System.EventHandler(this.ButtonLogin_Click);
            // 
            // labelLoginStatus
            // 
            this.labelLoginStatus.AutoSize = true;
            this.labelLoginStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoginStatus.Location = new System.Drawing.Point(380, 60);
            this.labelLoginStatus.Name = "labelLoginStatus";
            this.labelLoginStatus.Size = new System.Drawing.Size(86, 13);
            this.labelLoginStatus.TabIndex = 7;
            this.labelLoginStatus.Text = "Not logged in";
            // 
            // groupAction
            // 
            this.groupAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAction.Controls.Add(this.radioActionCreateNewListAssociationExistingDL);
            this.groupAction.Controls.Add(this.radioActionCreateNewListAssociationNewDL);
            this.groupAction.Controls.Add(this.radioActionSyncronizedListsNow);
            this.groupAction.Controls.Add(this.radioActionEditExistingListAssociations);
            this.groupAction.Controls.Add(this.radioManageListAssignmentsAndScheduler);
            this.groupAction.Location = new System.Drawing.Point(12, 176);
            this.groupAction.Name = "groupAction";
            this.groupAction.Size = new System.Drawing.Size(675, 142);
            this.groupAction.TabIndex = 2;
            this.groupAction.TabStop = false;
            this.groupAction.Text = "Select Action";
            // 
            // radioActionCreateNewListAssociationExistingDL
            // 
            this.radioActionCreateNewListAssociationExistingDL.AutoSize = true;
            this.radioActionCreateNewListAssociationExistingDL.Checked = true;
            this.radioActionCreateNewListAssociationExistingDL.Location = new System.Drawing.Point(6, 19);
            this.radioActionCreateNewListAssociationExistingDL.Name = "radioActionCreateNewListAssociationExistingDL";
            this.radioActionCreateNewListAssociationExistingDL.Size = new System.Drawing.Size(480, 17);
            this.radioActionCreateNewListAssociationExistingDL.TabIndex = 0;
            this.radioActionCreateNewListAssociationExistingDL.TabStop = true;
            this.radioActionCreateNewListAssociationExistingDL.Text = "Create a new list association between an Active Directory group and an existing Connection distribution list";
            this.radioActionCreateNewListAssociationExistingDL.UseVisualStyleBackColor = true;
            // 
            // radioActionCreateNewListAssociationNewDL
            // 
            this.radioActionCreateNewListAssociationNewDL.AutoSize = true;
            this.radioActionCreateNewListAssociationNewDL.Location = new System.Drawing.Point(6, 42);
            this.radioActionCreateNewListAssociationNewDL.Name = "radioActionCreateNewListAssociationNewDL";
            this.radioActionCreateNewListAssociationNewDL.Size = new System.Drawing.Size(470, 17);
            this.radioActionCreateNewListAssociationNewDL.TabIndex = 1;
            this.radioActionCreateNewListAssociationNewDL.Text = "Create a new list association between an Active Directory group and a new Connection distribution list";
            this.radioActionCreateNewListAssociationNewDL.UseVisualStyleBackColor = true;
            // 
            // radioActionSyncronizedListsNow
            // 
            this.radioActionSyncronizedListsNow.AutoSize = true;
            this.radioActionSyncronizedListsNow.Location = new System.Drawing.Point(6, 65);
            this.radioActionSyncronizedListsNow.Name = "radioActionSyncronizedListsNow";
            this.radioActionSyncronizedListsNow.Size = new System.Drawing.Size(260, 17);
            this.radioActionSyncronizedListsNow.TabIndex = 2;
            this.radioActionSyncronizedListsNow.Text = "Synchronize existing list associations now";
            this.radioActionSyncronizedListsNow.UseVisualStyleBackColor = true;
            // 
            // radioActionEditExistingListAssociations
            // 
            this.radioActionEditExistingListAssociations.AutoSize = true;
            this.radioActionEditExistingListAssociations.Location = new System.Drawing.Point(6, 88);
            this.radioActionEditExistingListAssociations.Name = "radioActionEditExistingListAssociations";
            this.radioActionEditExistingListAssociations.Size = new System.Drawing.Size(230, 17);
            this.radioActionEditExistingListAssociations.TabIndex = 3;
            this.radioActionEditExistingListAssociations.Text = "Edit or delete existing list associations";
            this.radioActionEditExistingListAssociations.UseVisualStyleBackColor = true;
            // 
            // radioManageListAssignmentsAndScheduler
            // 
            this.radioManageListAssignmentsAndScheduler.AutoSize = true;
            this.radioManageListAssignmentsAndScheduler.Location = new System.Drawing.Point(6, 111);
            this.radioManageListAssignmentsAndScheduler.Name = "radioManageListAssignmentsAndScheduler";
            this.radioManageListAssignmentsAndScheduler.Size = new System.Drawing.Size(330, 17);
            this.radioManageListAssignmentsAndScheduler.TabIndex = 4;
            this.radioManageListAssignmentsAndScheduler.Text = "Manage list association sets and schedule synchronization";
            this.radioManageListAssignmentsAndScheduler.UseVisualStyleBackColor = true;
            // 
            // Page1_MainForm
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(699, 457);
            this.Controls.Add(this.groupConnectionLogin);
            this.Controls.Add(this.groupAction);
            this.Name = "Page1_MainForm";
            this.Load += new System.EventHandler(this.Page1_MainForm_Load);
            this.Controls.SetChildIndex(this.groupAction, 0);
            this.Controls.SetChildIndex(this.groupConnectionLogin, 0);
            this.groupConnectionLogin.ResumeLayout(false);
            this.groupConnectionLogin.PerformLayout();
            this.groupAction.ResumeLayout(false);
            this.groupAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupConnectionLogin;
        private System.Windows.Forms.Label labelConnectionServer;
        private System.Windows.Forms.Label labelLogin;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.ComboBox comboConnectionServer;
        private System.Windows.Forms.TextBox textLogin;
        private System.Windows.Forms.TextBox textPassword;
        internal System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.Label labelLoginStatus;
        private System.Windows.Forms.GroupBox groupAction;
        public System.Windows.Forms.RadioButton radioActionCreateNewListAssociationExistingDL;
        public System.Windows.Forms.RadioButton radioActionCreateNewListAssociationNewDL;
        public System.Windows.Forms.RadioButton radioActionSyncronizedListsNow;
        public System.Windows.Forms.RadioButton radioActionEditExistingListAssociations;
        public System.Windows.Forms.RadioButton radioManageListAssignmentsAndScheduler;
    }
}
