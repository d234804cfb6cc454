/*
 * Runs the first page of the wizard, which picks a saved Connection server, logs into it and
 * chooses which page comes next. Loading the page fills the server list from the settings store
 * and selects the first entry. Selecting an entry fires the change handler, which copies that
 * server's saved login and password into the boxes. A successful login saves the credentials back
 * and leaves the connection status that bOKToProceed checks. Only with that status does
 * bOKToProceed map the checked action radio to the next page's shared instance through formNext.
 */
using System;
using System.Windows.Forms;
using Calranex.Utility;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// First wizard page: logs into a Connection server and picks the action whose radio the later
    /// pages read.
    /// </summary>
    public partial class Page1_MainForm : FrmWizardPageBase
    {
        /// <summary>
        /// Unlike the search dialog's instance, this one is cleared on FormClosed, so the next
        /// Default call builds a fresh page.
        /// </summary>
        private static Page1_MainForm _defaultInstance;

        public Page1_MainForm()
        {
            InitializeComponent();
            // The silent run checks a radio here without showing the page, so the radios exist
            // from construction on.
            if (_defaultInstance == null)
                _defaultInstance = this;
        }

        public static Page1_MainForm Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page1_MainForm();
                    _defaultInstance.FormClosed += DefaultInstance_FormClosed;
                }
                return _defaultInstance;
            }
        }

        private static void DefaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            _defaultInstance = null;
        }

        private void Page1_MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                labelTitle.Text = "Log into Connection and Select Action";
                // As the first page it has no previous page, so the Previous button is disabled as
                // well.
                formPrev = null;
                buttonPrevious.Enabled = false;
                SettingsAccessDatabaseFunctions.FillInDropDownConnectionServerList(comboConnectionServer);
                // The most recently used server is offered first, with its saved login.
                if (comboConnectionServer.Items.Count > 0 && comboConnectionServer.SelectedIndex < 0)
                    comboConnectionServer.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the page still opens, possibly with an empty
                // or partly filled server list.
                Logger.Log("(error) in Page1_MainForm Load:" + ex, true, true, false, false, false, false, false);
            }
        }

        private void ComboConnectionServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the name was typed rather than picked, so the combo text
            // is used instead.
            string sServer = comboConnectionServer.SelectedItem == null ? comboConnectionServer.Text : comboConnectionServer.SelectedItem.ToString();
            string sLogin;
            string sPassword;
            // When no login is saved for that server, the boxes keep whatever they already held.
            if (SettingsAccessDatabaseFunctions.GetConnectionServerLogin(sServer, out sLogin, out sPassword))
            {
                textLogin.Text = sLogin;
                textPassword.Text = sPassword;
            }
        }

        private void ButtonLogin_Click(object sender, EventArgs e)
        {
            string sServer = comboConnectionServer.Text.Trim();
            // Only emptiness is checked here; the server name is trimmed, but the login and
            // password are passed exactly as typed.
            if (sServer.Length == 0 || textLogin.Text.Length == 0 || textPassword.Text.Length == 0)
            {
                MessageBox.Show("You must supply the Connection server, login name and password first.");
                return;
            }

            Cursor = Cursors.WaitCursor;
            buttonLogin.Enabled = false;
            labelLoginStatus.Text = "Logging into " + sServer + "...";
            // Refresh paints the status text and the disabled button now, because the blocking
            // login call below holds the UI thread until it returns.
            Refresh();
            bool bLoggedIn = GlobalItems.CurrentConnectionServer.LoginDatabase(sServer, textLogin.Text, textPassword.Text);
            Cursor = Cursors.Default;
            buttonLogin.Enabled = true;
            if (bLoggedIn)
            {
                // Saved so the scheduled (silent) run can log in by the server name alone.
                SettingsAccessDatabaseFunctions.SaveConnectionServerLogin(sServer, textLogin.Text, textPassword.Text);
                labelLoginStatus.Text = "Logged into " + sServer;
                Logger.Log("Logged into Connection server:" + sServer);
            }
            else
            {
                // A failed attempt resets the label even if an earlier login to another server had
                // succeeded.
                labelLoginStatus.Text = "Not logged in";
                Logger.Log("(warning) login to Connection server:" + sServer + " failed");
                MessageBox.Show("Login to Connection server " + sServer + " failed. Check the server name, login and password.");
            }
        }

        /// <summary>
        /// Goes on only once logged in, to the page of the chosen action.
        /// </summary>
        public override bool bOKToProceed()
        {
            // Anything but a good, authenticated database connection keeps the user on this page.
            if (GlobalItems.CurrentConnectionServer.DatabaseConnectionStatus != ConnectionStatus.DatabaseServerConnectionAndAuthenticationGood)
            {
                MessageBox.Show("You must log into a Connection server first.");
                return false;
            }

            // Both create actions start from the Active Directory group picker; the final else
            // covers the manage-sets radio and also any state with none of the earlier radios
            // checked.
            if (radioActionCreateNewListAssociationExistingDL.Checked || radioActionCreateNewListAssociationNewDL.Checked)
                formNext = Page2_SelectAdList.Default;
            else if (radioActionSyncronizedListsNow.Checked)
                formNext = Page2_SelectListsForSync.Default;
            else if (radioActionEditExistingListAssociations.Checked)
                formNext = Page2_EditExistingListAssociations.Default;
            else
                formNext = Page5_Execute.Default;
            return true;
        }
    }
}
