/*
 * A wizard page that lets the user choose which members to synchronize (users, contacts or both)
 * and how changes are applied (report only, add only, or add and remove). On load, ReloadData sets
 * the previous and next pages, takes the target list ID from Page3's Default instance, and queries
 * whether that list allows contacts to decide if the contact options are enabled. It then resets
 * both choices to their defaults. bOKToProceed copies the checked radio buttons into _MemberType
 * and _SyncMode, which the read-only properties expose to other code.
 */
using System;
using System.Windows.Forms;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public class Page4b_SelectMemberSyncOptions : FrmWizardPageBase
    {
        /// <summary>
        /// Until bOKToProceed runs, these fields hold the defaults set by ReloadData, or the enums'
        /// default values if the page has never loaded.
        /// </summary>
        MembershipSyncMode _SyncMode;
        MembershipType _MemberType;
        /// <summary>
        /// Stays null until ReloadData copies it from Page3_SelectTargetConnectionList.Default.
        /// </summary>
        private string _TargetConnectionListObjectID;

        public MembershipSyncMode SyncMode
        {
            get { return _SyncMode; }
        }
        public MembershipType MemberType
        {
            get { return _MemberType; }
        }
        internal string TargetConnectionListObjectID
        {
            get { return _TargetConnectionListObjectID; }
        }
        public Page4b_SelectMemberSyncOptions()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.
            if (_defaultInstance == null)
            {
                // The first instance built here becomes the shared Default, even when it is
                // constructed directly. No FormClosed handler is attached on this path, so that
                // instance is not cleared when it closes.
                _defaultInstance = this;
            }
        }
        private static Page4b_SelectMemberSyncOptions _defaultInstance;
        public static Page4b_SelectMemberSyncOptions Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    //It is possible thatt the instance variable has not been assigned a value yet
                    //In that case, create a new instance of the form and assign it
                    _defaultInstance = new Page4b_SelectMemberSyncOptions();
                    // Only instances created through this getter unhook themselves on close, so
                    // the next access after closing builds a fresh form.
                    _defaultInstance.FormClosed += DefaultInstance_FormClosed;
                }
                return _defaultInstance;
            }
        }

        private static void DefaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // set the default instance to null when the form is closed
            _defaultInstance = null;
        }

        void ReloadData()
        {
            //Specify form navigation
            this.formPrev = Page4_SelectDirectorySearchOptions.Default;
            this.formNext = Page5_Execute.Default;
            this.Refresh();

            //Header Text
            labelTitle.Text = "List Membership Update Options";
            string sSQL;
            //Get the ID of the list we want to do Import list Update
            _TargetConnectionListObjectID = Page3_SelectTargetConnectionList.Default.ConnectionListObjectId;
            // Single quotes are doubled so the ID cannot end the SQL literal early. A null ID
            // becomes an empty string.
            sSQL = "SELECT AllowContacts FROM vw_distributionlist where ObjectId ='" + (_TargetConnectionListObjectID ?? "").Replace("'", "''") + "'";
            System.Data.DataSet dsDistributionList;
            if (GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataSetBlocking(sSQL, out dsDistributionList).Successful)
            {
                // The first column of the first row is compared as text. "0" disables both contact
                // options, and any other value enables them. If no row matches, Rows[0] throws,
                // and the Load handler logs the exception.
                if (dsDistributionList.Tables[0].Rows[0][0].ToString() == "0")
                {
                    radioIncludeContactsMemberOnly.Enabled = false;
                    radioIncludeUserAndContactsBoth.Enabled = false;
                }
                else
                {
                    radioIncludeContactsMemberOnly.Enabled = true;
                    radioIncludeUserAndContactsBoth.Enabled = true;
                }
            }
            else
            {
                // When the query fails, the contact buttons keep their current Enabled state,
                // which the designer sets to false.
                Calranex.Utility.Logger.Log("(error)Unable to get details of Connection Distribution List : " + _TargetConnectionListObjectID);
            }

            //Default member type
            _MemberType = MembershipType.UsersOnly;
            // Both choices are reset on every load, so selections made before a reload are
            // discarded.
            radioIncludeUserMemberOnly.Checked = true;

            //Default Sync mode
            this._SyncMode = MembershipSyncMode.ReportOnly;
            radioMemberSyncReportOnly.Checked = true;
        }

        /// <summary>
        /// Exceptions from ReloadData are only logged. The page still opens with whatever state
        /// ReloadData reached before the exception.
        /// </summary>
        private void Page4b_SelectMemberSyncOptions_Load(object sender, EventArgs e)
        {
            try
            {
                ReloadData();
            }
            catch (Exception ex)
            {
                Calranex.Utility.Logger.Log("(error) in Page4_SelectMemberSyncOptions Load:" + ex);
            }
        }

        /// <summary>
        /// Each group falls through to its last option when neither of the first two buttons is
        /// checked. The method always returns true, so it never blocks moving to the next page.
        /// </summary>
        public override bool bOKToProceed()
        {
            if (radioIncludeUserMemberOnly.Checked)
            {
                _MemberType = MembershipType.UsersOnly;
            }
            else if (radioIncludeContactsMemberOnly.Checked)
            {
                _MemberType = MembershipType.ContactsOnly;
            }
            else
            {
                _MemberType = MembershipType.UsersAndContactsMembers;
            }

            if (radioMemberSyncReportOnly.Checked)
            {
                this._SyncMode = MembershipSyncMode.ReportOnly;
            }
            else if (radioMemberSyncAddOnly.Checked)
            {
                this._SyncMode = MembershipSyncMode.AddMembersOnly;
            }
            else
            {
                this._SyncMode = MembershipSyncMode.AddAndRemoveMembers;
            }
            return true;
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, before the base
        /// form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.GroupBox groupMemberSyncOptions;
        private System.Windows.Forms.RadioButton radioMemberSyncAddOnly;
        private System.Windows.Forms.RadioButton radioMemberSyncAddAndRemove;
        private System.Windows.Forms.RadioButton radioMemberSyncReportOnly;
        private System.Windows.Forms.GroupBox groupMemberSelectionOptions;
        public System.Windows.Forms.RadioButton radioIncludeContactsMemberOnly;
        public System.Windows.Forms.RadioButton radioIncludeUserAndContactsBoth;
        public System.Windows.Forms.RadioButton radioIncludeUserMemberOnly;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following moduleedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.groupMemberSyncOptions = new System.Windows.Forms.GroupBox();
            this.radioMemberSyncAddOnly = new System.Windows.Forms.RadioButton();
            this.radioMemberSyncAddAndRemove = new System.Windows.Forms.RadioButton();
            this.radioMemberSyncReportOnly = new System.Windows.Forms.RadioButton();
            this.groupMemberSelectionOptions = new System.Windows.Forms.GroupBox();
            this.radioIncludeContactsMemberOnly = new System.Windows.Forms.RadioButton();
            this.radioIncludeUserAndContactsBoth = new System.Windows.Forms.RadioButton();
            this.radioIncludeUserMemberOnly = new System.Windows.Forms.RadioButton();
            this.groupMemberSyncOptions.SuspendLayout();
            this.groupMemberSelectionOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupMemberSyncOptions
            // 
            this.groupMemberSyncOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupMemberSyncOptions.Controls.Add(this.radioMemberSyncAddOnly);
            this.groupMemberSyncOptions.Controls.Add(this.radioMemberSyncAddAndRemove);
            this.groupMemberSyncOptions.Controls.Add(this.radioMemberSyncReportOnly);
            this.groupMemberSyncOptions.Location = new System.Drawing.Point(12, 222);
            this.groupMemberSyncOptions.Name = "groupMemberSyncOptions";
            this.groupMemberSyncOptions.Size = new System.Drawing.Size(711, 98);
            this.groupMemberSyncOptions.TabIndex = 24;
            this.groupMemberSyncOptions.TabStop = false;
            this.groupMemberSyncOptions.Text = "Group member syncronization options";
            // 
            // radioMemberSyncAddOnly
            // 
            this.radioMemberSyncAddOnly.AutoSize = true;
            this.radioMemberSyncAddOnly.Location = new System.Drawing.Point(6, 42);
            this.radioMemberSyncAddOnly.Name = "radioMemberSyncAddOnly";
            this.radioMemberSyncAddOnly.Size = new System.Drawing.Size(406, 17);
            this.radioMemberSyncAddOnly.TabIndex = 2;
            this.radioMemberSyncAddOnly.Text = "Only add new users to target Connection distribution lists - do NOT remove users.";
            this.radioMemberSyncAddOnly.UseVisualStyleBackColor = true;
            // 
            // radioMemberSyncAddAndRemove
            // 
            this.radioMemberSyncAddAndRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioMemberSyncAddAndRemove.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioMemberSyncAddAndRemove.Location = new System.Drawing.Point(6, 65);
            this.radioMemberSyncAddAndRemove.Name = "radioMemberSyncAddAndRemove";
            this.radioMemberSyncAddAndRemove.Size = new System.Drawing.Size(699, 30);
            this.radioMemberSyncAddAndRemove.TabIndex = 1;
            this.radioMemberSyncAddAndRemove.Text = "Add and remove users from the target Connection distribution list to bring it into" +
    " alignment with the source Active Directory group.";
            this.radioMemberSyncAddAndRemove.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioMemberSyncAddAndRemove.UseVisualStyleBackColor = true;
            // 
            // radioMemberSyncReportOnly
            // 
            this.radioMemberSyncReportOnly.AutoSize = true;
            this.radioMemberSyncReportOnly.Checked = true;
            this.radioMemberSyncReportOnly.Location = new System.Drawing.Point(6, 19);
            this.radioMemberSyncReportOnly.Name = "radioMemberSyncReportOnly";
            this.radioMemberSyncReportOnly.Size = new System.Drawing.Size(495, 17);
            this.radioMemberSyncReportOnly.TabIndex = 0;
            this.radioMemberSyncReportOnly.TabStop = true;
            this.radioMemberSyncReportOnly.Text = "Generate log output showing proposed actions but do NOT perform any adds or remov" +
    "es (read only)";
            this.radioMemberSyncReportOnly.UseVisualStyleBackColor = true;
            // 
            // groupMemberSelectionOptions
            // 
            this.groupMemberSelectionOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupMemberSelectionOptions.Controls.Add(this.radioIncludeContactsMemberOnly);
            this.groupMemberSelectionOptions.Controls.Add(this.radioIncludeUserAndContactsBoth);
            this.groupMemberSelectionOptions.Controls.Add(this.radioIncludeUserMemberOnly);
            this.groupMemberSelectionOptions.Location = new System.Drawing.Point(11, 94);
            this.groupMemberSelectionOptions.Name = "groupMemberSelectionOptions";
            this.groupMemberSelectionOptions.Size = new System.Drawing.Size(711, 98);
            this.groupMemberSelectionOptions.TabIndex = 25;
            this.groupMemberSelectionOptions.TabStop = false;
            this.groupMemberSelectionOptions.Text = "Group member selection options";
            // 
            // radioIncludeContactsMemberOnly
            // 
            this.radioIncludeContactsMemberOnly.AutoSize = true;
            this.radioIncludeContactsMemberOnly.Enabled = false;
            this.radioIncludeContactsMemberOnly.Location = new System.Drawing.Point(6, 42);
            this.radioIncludeContactsMemberOnly.Name = "radioIncludeContactsMemberOnly";
            this.radioIncludeContactsMemberOnly.Size = new System.Drawing.Size(175, 17);
            this.radioIncludeContactsMemberOnly.TabIndex = 2;
            this.radioIncludeContactsMemberOnly.Text = "Include Contacts Members Only";
            this.radioIncludeContactsMemberOnly.UseVisualStyleBackColor = true;
            // 
            // radioIncludeUserAndContactsBoth
            // 
            this.radioIncludeUserAndContactsBoth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioIncludeUserAndContactsBoth.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioIncludeUserAndContactsBoth.Enabled = false;
            this.radioIncludeUserAndContactsBoth.Location = new System.Drawing.Point(6, 65);
            this.radioIncludeUserAndContactsBoth.Name = "radioIncludeUserAndContactsBoth";
            this.radioIncludeUserAndContactsBoth.Size = new System.Drawing.Size(699, 30);
            this.radioIncludeUserAndContactsBoth.TabIndex = 1;
            this.radioIncludeUserAndContactsBoth.Text = "Include both, User And Contact Members";
            this.radioIncludeUserAndContactsBoth.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioIncludeUserAndContactsBoth.UseVisualStyleBackColor = true;
            // 
            // radioIncludeUserMemberOnly
            // 
            this.radioIncludeUserMemberOnly.AutoSize = true;
            this.radioIncludeUserMemberOnly.Checked = true;
            this.radioIncludeUserMemberOnly.Location = new System.Drawing.Point(6, 19);
            this.radioIncludeUserMemberOnly.Name = "radioIncludeUserMemberOnly";
            this.radioIncludeUserMemberOnly.Size = new System.Drawing.Size(155, 17);
            this.radioIncludeUserMemberOnly.TabIndex = 0;
            this.radioIncludeUserMemberOnly.TabStop = true;
            this.radioIncludeUserMemberOnly.Text = "Include User Members Only";
            this.radioIncludeUserMemberOnly.UseVisualStyleBackColor = true;
            // 
            // Page4b_SelectMemberSyncOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(732, 457);
            this.Controls.Add(this.groupMemberSelectionOptions);
            this.Controls.Add(this.groupMemberSyncOptions);
            this.Name = "Page4b_SelectMemberSyncOptions";
            this.Load += new System.EventHandler(this.Page4b_SelectMemberSyncOptions_Load);
            this.Controls.SetChildIndex(this.groupMemberSyncOptions, 0);
            this.Controls.SetChildIndex(this.groupMemberSelectionOptions, 0);
            this.groupMemberSyncOptions.ResumeLayout(false);
            this.groupMemberSyncOptions.PerformLayout();
            this.groupMemberSelectionOptions.ResumeLayout(false);
            this.groupMemberSelectionOptions.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
