namespace Calranex.Unity.Connection.ADListSyncher
{
    partial class FrmEmailConfiguration : System.Windows.Forms.Form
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
            this.labelSmtpServer = new System.Windows.Forms.Label();
            this.labelSmtpPort = new System.Windows.Forms.Label();
            this.labelSmtpLogin = new System.Windows.Forms.Label();
            this.labelSmtpPassword = new System.Windows.Forms.Label();
            this.labelFromAddress = new System.Windows.Forms.Label();
            this.labelToAddress = new System.Windows.Forms.Label();
            this.labelSubject = new System.Windows.Forms.Label();
            this.textSmtpServer = new System.Windows.Forms.TextBox();
            this.textSmtpPort = new System.Windows.Forms.TextBox();
            this.textSmtpLogin = new System.Windows.Forms.TextBox();
            this.textSmtpPassword = new System.Windows.Forms.TextBox();
            this.textFromAddress = new System.Windows.Forms.TextBox();
            this.textToAddress = new System.Windows.Forms.TextBox();
            this.textSubject = new System.Windows.Forms.TextBox();
            this.labelPlaceholder = new System.Windows.Forms.Label();
            this.checkUseSsl = new System.Windows.Forms.CheckBox();
            this.checkNotificationEnabled = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSmtpServer
            // 
            this.labelSmtpServer.AutoSize = true;
            this.labelSmtpServer.Location = new System.Drawing.Point(36, 15);
            this.labelSmtpServer.Name = "labelSmtpServer";
            this.labelSmtpServer.Size = new System.Drawing.Size(76, 13);
            this.labelSmtpServer.TabIndex = 0;
            this.labelSmtpServer.Text = "SMTP server:";
            // 
            // textSmtpServer
            // 
            this.textSmtpServer.Location = new System.Drawing.Point(118, 12);
            this.textSmtpServer.Name = "textSmtpServer";
            this.textSmtpServer.Size = new System.Drawing.Size(250, 20);
            this.textSmtpServer.TabIndex = 1;
            // 
            // labelSmtpPort
            // 
            this.labelSmtpPort.AutoSize = true;
            this.labelSmtpPort.Location = new System.Drawing.Point(78, 41);
            this.labelSmtpPort.Name = "labelSmtpPort";
            this.labelSmtpPort.Size = new System.Drawing.Size(34, 13);
            this.labelSmtpPort.TabIndex = 2;
            this.labelSmtpPort.Text = "Port:";
            // 
            // textSmtpPort
            // 
            this.textSmtpPort.Location = new System.Drawing.Point(118, 38);
            this.textSmtpPort.Name = "textSmtpPort";
            this.textSmtpPort.Size = new System.Drawing.Size(60, 20);
            this.textSmtpPort.TabIndex = 3;
            // 
            // labelSmtpLogin
            // 
            this.labelSmtpLogin.AutoSize = true;
            this.labelSmtpLogin.Location = new System.Drawing.Point(72, 67);
            this.labelSmtpLogin.Name = "labelSmtpLogin";
            this.labelSmtpLogin.Size = new System.Drawing.Size(40, 13);
            this.labelSmtpLogin.TabIndex = 4;
            this.labelSmtpLogin.Text = "Login:";
            // 
            // textSmtpLogin
            // 
            this.textSmtpLogin.Location = new System.Drawing.Point(118, 64);
            this.textSmtpLogin.Name = "textSmtpLogin";
            this.textSmtpLogin.Size = new System.Drawing.Size(200, 20);
            this.textSmtpLogin.TabIndex = 5;
            // 
            // labelSmtpPassword
            // 
            this.labelSmtpPassword.AutoSize = true;
            this.labelSmtpPassword.Location = new System.Drawing.Point(54, 93);
            this.labelSmtpPassword.Name = "labelSmtpPassword";
            this.labelSmtpPassword.Size = new System.Drawing.Size(58, 13);
            this.labelSmtpPassword.TabIndex = 6;
            this.labelSmtpPassword.Text = "Password:";
            // 
            // textSmtpPassword
            // 
            this.textSmtpPassword.Location = new System.Drawing.Point(118, 90);
            this.textSmtpPassword.Name = "textSmtpPassword";
            this.textSmtpPassword.PasswordChar = '*';
            this.textSmtpPassword.Size = new System.Drawing.Size(200, 20);
            this.textSmtpPassword.TabIndex = 7;
            // 
            // labelFromAddress
            // 
            this.labelFromAddress.AutoSize = true;
            this.labelFromAddress.Location = new System.Drawing.Point(30, 119);
            this.labelFromAddress.Name = "labelFromAddress";
            this.labelFromAddress.Size = new System.Drawing.Size(82, 13);
            this.labelFromAddress.TabIndex = 8;
            this.labelFromAddress.Text = "From address:";
            // 
            // textFromAddress
            // 
            this.textFromAddress.Location = new System.Drawing.Point(118, 116);
            this.textFromAddress.Name = "textFromAddress";
            this.textFromAddress.Size = new System.Drawing.Size(250, 20);
            this.textFromAddress.TabIndex = 9;
            // 
            // labelToAddress
            // 
            this.labelToAddress.AutoSize = true;
            this.labelToAddress.Location = new System.Drawing.Point(42, 145);
            this.labelToAddress.Name = "labelToAddress";
            this.labelToAddress.Size = new System.Drawing.Size(70, 13);
            this.labelToAddress.TabIndex = 10;
            this.labelToAddress.Text = "To address:";
            // 
            // textToAddress
            // 
            this.textToAddress.Location = new System.Drawing.Point(118, 142);
            this.textToAddress.Name = "textToAddress";
            this.textToAddress.Size = new System.Drawing.Size(250, 20);
            this.textToAddress.TabIndex = 11;
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.Location = new System.Drawing.Point(60, 171);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(52, 13);
            this.labelSubject.TabIndex = 12;
            this.labelSubject.Text = "Subject:";
            // 
            // textSubject
            // 
            this.textSubject.Location = new System.Drawing.Point(118, 168);
            this.textSubject.Name = "textSubject";
            this.textSubject.Size = new System.Drawing.Size(340, 20);
            this.textSubject.TabIndex = 13;            // 
            // labelPlaceholder
            // 
            this.labelPlaceholder.Location = new System.Drawing.Point(115, 191);
            this.labelPlaceholder.Name = "labelPlaceholder";
            this.labelPlaceholder.Size = new System.Drawing.Size(345, 17);
            this.labelPlaceholder.TabIndex = 14;
            this.labelPlaceholder.Text = "%Connection_Server% is replaced by the Connection server name.";
            // 
            // checkUseSsl
            // 
            this.checkUseSsl.AutoSize = true;
            this.checkUseSsl.Location = new System.Drawing.Point(200, 40);
            this.checkUseSsl.Name = "checkUseSsl";
            this.checkUseSsl.Size = new System.Drawing.Size(68, 17);
            this.checkUseSsl.TabIndex = 15;
            this.checkUseSsl.Text = "Use SSL";
            this.checkUseSsl.UseVisualStyleBackColor = true;
            // 
            // checkNotificationEnabled
            // 
            this.checkNotificationEnabled.AutoSize = true;
            this.checkNotificationEnabled.Location = new System.Drawing.Point(118, 214);
            this.checkNotificationEnabled.Name = "checkNotificationEnabled";
            this.checkNotificationEnabled.Size = new System.Drawing.Size(300, 17);
            this.checkNotificationEnabled.TabIndex = 16;
            this.checkNotificationEnabled.Text = "Mail the results of each scheduled synchronization";
            this.checkNotificationEnabled.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Image = global::My.Resources.Resources.disk_24;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.Location = new System.Drawing.Point(298, 243);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(77, 31);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = " &Save";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Image = global::My.Resources.Resources.x_24;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCancel.Location = new System.Drawing.Point(381, 243);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(77, 31);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = " &Cancel";
            this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // FrmEmailConfiguration
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(472, 285);
            this.Controls.Add(this.labelSmtpServer);
            this.Controls.Add(this.textSmtpServer);
            this.Controls.Add(this.labelSmtpPort);
            this.Controls.Add(this.textSmtpPort);
            this.Controls.Add(this.checkUseSsl);
            this.Controls.Add(this.labelSmtpLogin);
            this.Controls.Add(this.textSmtpLogin);
            this.Controls.Add(this.labelSmtpPassword);
            this.Controls.Add(this.textSmtpPassword);
            this.Controls.Add(this.labelFromAddress);
            this.Controls.Add(this.textFromAddress);
            this.Controls.Add(this.labelToAddress);
            this.Controls.Add(this.textToAddress);
            this.Controls.Add(this.labelSubject);
            this.Controls.Add(this.textSubject);
            this.Controls.Add(this.labelPlaceholder);
            this.Controls.Add(this.checkNotificationEnabled);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEmailConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-mail Notification Settings";
            this.VisibleChanged += new System.EventHandler(this.FrmEmailConfiguration_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSmtpServer;
        private System.Windows.Forms.Label labelSmtpPort;
        private System.Windows.Forms.Label labelSmtpLogin;
        private System.Windows.Forms.Label labelSmtpPassword;
        private System.Windows.Forms.Label labelFromAddress;
        private System.Windows.Forms.Label labelToAddress;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label labelPlaceholder;
        private System.Windows.Forms.TextBox textSmtpServer;
        private System.Windows.Forms.TextBox textSmtpPort;
        private System.Windows.Forms.TextBox textSmtpLogin;
        private System.Windows.Forms.TextBox textSmtpPassword;
        private System.Windows.Forms.TextBox textFromAddress;
        private System.Windows.Forms.TextBox textToAddress;
        private System.Windows.Forms.TextBox textSubject;
        private System.Windows.Forms.CheckBox checkUseSsl;
        private System.Windows.Forms.CheckBox checkNotificationEnabled;
        internal System.Windows.Forms.Button buttonSave;
        internal System.Windows.Forms.Button buttonCancel;
    }
}
