/*
 * Loads the stored e-mail notification settings into the fields each time the form becomes
 * visible, and writes them back on Save before closing with OK; Cancel closes without saving. One
 * shared instance is kept in a static field and handed out by Default, which builds the form on
 * first use and clears the field when that form is disposed.
 */
using System;
using System.Windows.Forms;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// Edits the e-mail notification settings that a scheduled sync uses to mail its results.
    /// </summary>
    public partial class FrmEmailConfiguration
    {
        /// <summary>
        /// Shown when the stored subject is empty; the %Connection_Server% token is kept as plain
        /// text here.
        /// </summary>
        private const string DefaultSubject = "AD list sync results for Connection server %Connection_Server%";
        private static FrmEmailConfiguration _defaultInstance;

        public FrmEmailConfiguration()
        {
            InitializeComponent();
            // The first form built, through Default or directly, becomes the shared instance, but
            // only one built by Default clears the field when disposed.
            if (_defaultInstance == null)
                _defaultInstance = this;
        }

        /// <summary>
        /// A dialog is hidden, not disposed, when ShowDialog ends, so the shared instance is kept
        /// until it is disposed.
        /// </summary>
        public static FrmEmailConfiguration Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new FrmEmailConfiguration();
                    // Clearing the field on dispose makes the next Default call build a new form
                    // instead of returning a disposed one.
                    _defaultInstance.Disposed += DefaultInstance_Disposed;
                }
                return _defaultInstance;
            }
        }

        private static void DefaultInstance_Disposed(object sender, EventArgs e)
        {
            _defaultInstance = null;
        }

        /// <summary>
        /// The stored settings are read each time the dialog opens, so edits left by Cancel are
        /// not shown again.
        /// </summary>
        private void FrmEmailConfiguration_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding also raises VisibleChanged; only the change to visible reloads the settings.
            if (!Visible) return;
            string sServer, sLogin, sPassword, sSubject, sFrom, sTo;
            int iPort;
            bool bEnabled, bUseSsl;
            ExtendedSettingsAccessDatabaseFunctions.GetEmailNotificationSettings(out sServer, out sLogin, out sPassword, out iPort,
                out sSubject, out sFrom, out sTo, out bEnabled, out bUseSsl);
            textSmtpServer.Text = sServer;
            textSmtpPort.Text = iPort.ToString();
            textSmtpLogin.Text = sLogin;
            textSmtpPassword.Text = sPassword;
            textFromAddress.Text = sFrom;
            textToAddress.Text = sTo;
            textSubject.Text = sSubject.Length == 0 ? DefaultSubject : sSubject;
            checkNotificationEnabled.Checked = bEnabled;
            checkUseSsl.Checked = bUseSsl;
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            int iPort;
            // A port that does not parse keeps the dialog open with nothing saved; " 25 " trims to
            // "25" and passes.
            if (!int.TryParse(textSmtpPort.Text.Trim(), out iPort))
            {
                MessageBox.Show("The SMTP port must be a number.");
                return;
            }
            // Server and addresses are trimmed, but login, password and subject are saved as
            // typed, so a password's spaces are kept.
            ExtendedSettingsAccessDatabaseFunctions.SaveEmailNotificationSettings(textSmtpServer.Text.Trim(), textSmtpLogin.Text,
                textSmtpPassword.Text, iPort, textSubject.Text, textFromAddress.Text.Trim(), textToAddress.Text.Trim(),
                checkNotificationEnabled.Checked, checkUseSsl.Checked);
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
