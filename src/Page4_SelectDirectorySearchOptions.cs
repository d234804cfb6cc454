/*
 * Wizard page where the user builds directory lookup criteria by pairing an Active Directory
 * property with a Connection property through a chosen relationship. Pairs collect in a working
 * list, and each press of the lower Add button turns that list into one property set. The sets are
 * kept in _propertySets and shown in a read-only box: pairs within a set are joined by AND, and
 * sets are joined by OR. Moving on is refused while that box is empty; otherwise the sets are
 * saved for the connection list chosen on the previous page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public class Page4_SelectDirectorySearchOptions : FrmWizardPageBase
    {
        /// <summary>
        /// The constructor stores the first instance it builds here. Default creates an instance
        /// only when none is stored, and it hooks FormClosed to clear this field only on instances
        /// it creates itself.
        /// </summary>
        private static Page4_SelectDirectorySearchOptions _defaultInstance;

        private IContainer components;
        private ListBox listADProperties;
        private ListBox listConnectionProperties;
        private ListBox listPropertyRelationshipItems;
        private Label label1;
        private Label label2;
        private ComboBox cmbPropertyRelationship;
        private Button btnAddMap;
        private Button btnRemoveMap;
        private RichTextBox txtRuleSets;
        private Button btnClearSearchCriteria;
        private Button btnAddPropertySetToSearchCriteria;
        private Label lblPropertySet;
        private Label lblFullSearchCritiera;

        /// <summary>
        /// Each entry is one property set, with its mapping strings joined by '\n' and no trailing
        /// newline. Two mappings give "[AD:Logon ID] {equals} [CxN:Alias]\n[AD:Department]
        /// {contains} [CxN:Department]".
        /// </summary>
        private List<string> _propertySets = new List<string>();
 

        public Page4_SelectDirectorySearchOptions()
        {
            try
            {
                InitializeComponent();
                if (_defaultInstance == null)
                {
                    _defaultInstance = this;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception caught in Page4 constructor:" + ex);
            }
        }

        public static Page4_SelectDirectorySearchOptions Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page4_SelectDirectorySearchOptions();
                    _defaultInstance.FormClosed += defaultInstance_FormClosed;
                }
                return _defaultInstance;
            }
        }

        private static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            _defaultInstance = null;
        }

        /// <summary>
        /// Checks the display text, not _propertySets. Every shown handler fills or clears both
        /// together, so a non-empty display means at least one set exists.
        /// </summary>
        public override bool bOKToProceed()
        {
            if (txtRuleSets.Text.Length == 0)
            {
                MessageBox.Show("You must select at least one property map between Acitve Directory and Connection users for searching purposes.");
                return false;
            }
            // Saves every property set against the database server name and the list object id
            // from page 3.
            ExtendedSettingsAccessDatabaseFunctions.AddPropertySetInfo(GlobalItems.CurrentConnectionServer.DatabaseServerName, Page3_SelectTargetConnectionList.Default.ConnectionListObjectId, _propertySets);
            return true;
        }
        
        private void Page4_SelectDirectorySearchOptions_Load(object sender, EventArgs e)
        {
            try
            {
                labelTitle.Text = "Select User Directory Lookup Options";
                formNext = Page4b_SelectMemberSyncOptions.Default;
                formPrev = Page3_SelectTargetConnectionList.Default;
                // Preselects the first relationship, "equals", so the combo's text is not empty
                // when the user adds a mapping.
                cmbPropertyRelationship.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception caught in Page4 load routine:" + ex);
            }
        }

        private void btnAddMap_Click(object sender, EventArgs e)
        {
            if (listADProperties.SelectedIndex < 0 || listConnectionProperties.SelectedIndex < 0 || cmbPropertyRelationship.Text.Length == 0)
            {
                MessageBox.Show("You must select one item from the Acitive Directory and Connection properties list and a relationship between them to add a mpapping.");
                return;
            }
            // Picking Logon ID, equals and Alias yields "[AD:Logon ID] {equals} [CxN:Alias]".
            string strPropertyMap = "[AD:" + listADProperties.SelectedItem + "] {" + cmbPropertyRelationship.Text + "} " +
                                    "[CxN:" + listConnectionProperties.SelectedItem + "]";
            listPropertyRelationshipItems.Items.Add(strPropertyMap);
            btnAddPropertySetToSearchCriteria.Enabled = true;
        }

        private void btnRemoveMap_Click(object sender, EventArgs e)
        {
            if (listPropertyRelationshipItems.SelectedIndex < 0)
            {
                MessageBox.Show("You must select a property relationship rule to remove first.");
                return;
            }

            listPropertyRelationshipItems.Items.RemoveAt(listPropertyRelationshipItems.SelectedIndex);
            // Keeps the set-adding button enabled only while the working list has entries.
            if (listPropertyRelationshipItems.Items.Count == 0)
            {
                btnAddPropertySetToSearchCriteria.Enabled = false;
            }
        }

        private void btnClearSearchCriteria_Click(object sender, EventArgs e)
        {
            txtRuleSets.Text = "";
            _propertySets.Clear();
        }

        private void btnAddPropertySetToSearchCriteria_Click(object sender, EventArgs e)
        {
            string strNewPropertySet = "";
            if (listPropertyRelationshipItems.Items.Count == 0)
            {
                MessageBox.Show("You must first make at lest one mapping between an AD value and Connection value");
                return;
            }

            // Newlines go between items only, so the Split('\n') in AddRuleSetToRichTextControl
            // returns exactly one entry per mapping.
            for (int iLoop = 0; iLoop < listPropertyRelationshipItems.Items.Count; iLoop++)
            {
                strNewPropertySet += listPropertyRelationshipItems.Items[iLoop];
                if (iLoop < listPropertyRelationshipItems.Items.Count - 1)
                {
                    strNewPropertySet += "\n";
                }
            }
            _propertySets.Add(strNewPropertySet);
            ConstructRuleDisplayFromPropertySets(_propertySets);
            // Empties the working list so the next set starts from nothing.
            listPropertyRelationshipItems.Items.Clear();
            btnAddPropertySetToSearchCriteria.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the whole display from pRuleSets each time. A set holding mappings A and B,
        /// followed by a set holding C, shows as "(\n\tA\n\tAND\n\tB\n)\nOR\n(\n\tC\n)\n".
        /// </summary>
        private void ConstructRuleDisplayFromPropertySets(List<string> pRuleSets)
        {
            txtRuleSets.Text = "";
            foreach (string s in pRuleSets)
            {
                // The box was just emptied, so OR is written before every set except the first.
                if (txtRuleSets.Text.Length > 0)
                {
                    txtRuleSets.AppendText("OR\n");
                }
                txtRuleSets.AppendText("(\n");

                AddRuleSetToRichTextControl(s);
                txtRuleSets.AppendText(")\n");
            }
        }
        private void AddRuleSetToRichTextControl(string pRuleSet)
        {
            string[] rules = pRuleSet.Split('\n');
            for (int iLoop = 0; iLoop < rules.Length; iLoop++)
            {
                if (iLoop > 0)
                {
                    txtRuleSets.AppendText("\tAND\n");
                }
                    txtRuleSets.AppendText("\t" + rules[iLoop] + "\n");
            }

        }

        /// <summary>
        /// Runs when the page is shown and when it is hidden. Each change drops all mappings and
        /// sets, so the user starts over on every visit.
        /// </summary>
        private void Page4_SelectDirectorySearchOptions_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                txtRuleSets.Text = "";
                listPropertyRelationshipItems.Items.Clear();
                _propertySets.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception caught in page visible change:" + ex);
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

        /// <summary>
        /// The property lists hold fixed names, and the combo uses DropDownList style, so only the
        /// five listed relationships can be chosen. The set-adding button starts disabled until the
        /// first mapping is added.
        /// </summary>
        private void InitializeComponent()
        {
            listADProperties = new ListBox();
            listConnectionProperties = new ListBox();
            listPropertyRelationshipItems = new ListBox();
            label1 = new Label();
            label2 = new Label();
            cmbPropertyRelationship = new ComboBox();
            btnAddMap = new Button();
            btnRemoveMap = new Button();
            txtRuleSets = new RichTextBox();
            btnClearSearchCriteria = new Button();
            btnAddPropertySetToSearchCriteria = new Button();
            lblPropertySet = new Label();
            lblFullSearchCritiera = new Label();
            SuspendLayout();

            // listADProperties
            listADProperties.FormattingEnabled = true;
            listADProperties.Items.AddRange(new object[]
            {
                "Logon ID",
                "First name",
                "Last name",
                "Display name",
                "Email address",
                "Employee ID",
                "Employee Number",
                "Company name",
                "Department",
                "Business phone",
                "Home phone",
                "IP phone",
                "Mobile phone",
                "Organizational unit"
            });
            listADProperties.Location = new Point(12, 86);
            listADProperties.Name = "listADProperties";
            listADProperties.Size = new Size(207, 121);
            listADProperties.TabIndex = 3;

            // listConnectionProperties
            listConnectionProperties.FormattingEnabled = true;
            listConnectionProperties.Items.AddRange(new object[]
            {
                "Alias",
                "AltFirstName",
                "AltLastName",
                "Any Extension (Including Alternates)",
                "Any SMTP Proxy Address",
                "City",
                "Department",
                "DisplayName",
                "DTMFAccessID",
                "FirstName",
                "LastName",
                "SMTPAddress"
            });
            listConnectionProperties.Location = new Point(316, 83);
            listConnectionProperties.Name = "listConnectionProperties";
            listConnectionProperties.Size = new Size(214, 121);
            listConnectionProperties.TabIndex = 5;

            // listPropertyRelationshipItems
            listPropertyRelationshipItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listPropertyRelationshipItems.FormattingEnabled = true;
            listPropertyRelationshipItems.Location = new Point(12, 226);
            listPropertyRelationshipItems.Name = "listPropertyRelationshipItems";
            listPropertyRelationshipItems.Size = new Size(635, 69);
            listPropertyRelationshipItems.TabIndex = 7;

            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 65);
            label1.Name = "label1";
            label1.Size = new Size(181, 13);
            label1.TabIndex = 1;
            label1.Text = "Properties for user in Active Directory";

            // label2
            label2.AutoSize = true;
            label2.Location = new Point(313, 65);
            label2.Name = "label2";
            label2.Size = new Size(189, 13);
            label2.TabIndex = 2;
            label2.Text = "Properties for User in Unity Connection";

            // cmbPropertyRelationship
            cmbPropertyRelationship.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPropertyRelationship.FormattingEnabled = true;
            cmbPropertyRelationship.Items.AddRange(new object[]
            {
                "equals",
                "does not equal",
                "contains",
                "starts with",
                "ends with"
            });
            cmbPropertyRelationship.Location = new Point(225, 134);
            cmbPropertyRelationship.Name = "cmbPropertyRelationship";
            cmbPropertyRelationship.Size = new Size(85, 21);
            cmbPropertyRelationship.TabIndex = 4;

            // btnAddMap
            btnAddMap.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddMap.Image = global::My.Resources.Resources.more_24;
            btnAddMap.ImageAlign = ContentAlignment.MiddleRight;
            btnAddMap.Location = new Point(653, 226);
            btnAddMap.Name = "btnAddMap";
            btnAddMap.Size = new Size(75, 29);
            btnAddMap.TabIndex = 8;
            btnAddMap.Text = "   Add";
            btnAddMap.TextAlign = ContentAlignment.MiddleLeft;
            btnAddMap.UseVisualStyleBackColor = true;
            btnAddMap.Click += btnAddMap_Click;

            // btnRemoveMap
            btnRemoveMap.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemoveMap.Image = global::My.Resources.Resources.less_24;
            btnRemoveMap.ImageAlign = ContentAlignment.MiddleRight;
            btnRemoveMap.Location = new Point(653, 261);
            btnRemoveMap.Name = "btnRemoveMap";
            btnRemoveMap.Size = new Size(75, 29);
            btnRemoveMap.TabIndex = 9;
            btnRemoveMap.Text = "Remove";
            btnRemoveMap.TextAlign = ContentAlignment.MiddleLeft;
            btnRemoveMap.UseVisualStyleBackColor = true;
            btnRemoveMap.Click += btnRemoveMap_Click;

            // txtRuleSets
            txtRuleSets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtRuleSets.Location = new Point(12, 326);
            txtRuleSets.Name = "txtRuleSets";
            txtRuleSets.ReadOnly = true;
            txtRuleSets.Size = new Size(635, 107);
            txtRuleSets.TabIndex = 11;
            txtRuleSets.Text = "";

            // btnClearSearchCriteria
            btnClearSearchCriteria.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClearSearchCriteria.Image = global::My.Resources.Resources.x_24;
            btnClearSearchCriteria.ImageAlign = ContentAlignment.MiddleRight;
            btnClearSearchCriteria.Location = new Point(653, 361);
            btnClearSearchCriteria.Name = "btnClearSearchCriteria";
            btnClearSearchCriteria.Size = new Size(75, 29);
            btnClearSearchCriteria.TabIndex = 13;
            btnClearSearchCriteria.Text = "  Clear";
            btnClearSearchCriteria.TextAlign = ContentAlignment.MiddleLeft;
            btnClearSearchCriteria.UseVisualStyleBackColor = true;
            btnClearSearchCriteria.Click += btnClearSearchCriteria_Click;

            // btnAddPropertySetToSearchCriteria
            btnAddPropertySetToSearchCriteria.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddPropertySetToSearchCriteria.Enabled = false;
            btnAddPropertySetToSearchCriteria.Image = global::My.Resources.Resources.more_24;
            btnAddPropertySetToSearchCriteria.ImageAlign = ContentAlignment.MiddleRight;
            btnAddPropertySetToSearchCriteria.Location = new Point(653, 326);
            btnAddPropertySetToSearchCriteria.Name = "btnAddPropertySetToSearchCriteria";
            btnAddPropertySetToSearchCriteria.Size = new Size(75, 29);
            btnAddPropertySetToSearchCriteria.TabIndex = 12;
            btnAddPropertySetToSearchCriteria.Text = "   Add";
            btnAddPropertySetToSearchCriteria.TextAlign = ContentAlignment.MiddleLeft;
            btnAddPropertySetToSearchCriteria.UseVisualStyleBackColor = true;
            btnAddPropertySetToSearchCriteria.Click += btnAddPropertySetToSearchCriteria_Click;

            // lblPropertySet
            lblPropertySet.AutoSize = true;
            lblPropertySet.Location = new Point(14, 210);
            lblPropertySet.Name = "lblPropertySet";
            lblPropertySet.Size = new Size(66, 13);
            lblPropertySet.TabIndex = 6;
            lblPropertySet.Text = "Property set:";

            // lblFullSearchCritiera
            lblFullSearchCritiera.AutoSize = true;
            lblFullSearchCritiera.Location = new Point(9, 310);
            lblFullSearchCritiera.Name = "lblFullSearchCritiera";
            lblFullSearchCritiera.Size = new Size(115, 13);
            lblFullSearchCritiera.TabIndex = 10;
            lblFullSearchCritiera.Text = "All search criteria rules:";

            // Page4_SelectDirectorySearchOptions
            AutoScaleDimensions = new SizeF(6f, 13f);
            ClientSize = new Size(740, 491);
            Controls.Add(lblFullSearchCritiera);
            Controls.Add(lblPropertySet);
            Controls.Add(btnClearSearchCriteria);
            Controls.Add(btnAddPropertySetToSearchCriteria);
            Controls.Add(txtRuleSets);
            Controls.Add(btnRemoveMap);
            Controls.Add(btnAddMap);
            Controls.Add(cmbPropertyRelationship);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(listPropertyRelationshipItems);
            Controls.Add(listADProperties);
            Controls.Add(listConnectionProperties);
            MinimumSize = new Size(697, 495);
            Name = "Page4_SelectDirectorySearchOptions";
            Load += Page4_SelectDirectorySearchOptions_Load;
            VisibleChanged += Page4_SelectDirectorySearchOptions_VisibleChanged;
            Controls.SetChildIndex(listConnectionProperties, 0);
            Controls.SetChildIndex(listADProperties, 0);
            Controls.SetChildIndex(listPropertyRelationshipItems, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(cmbPropertyRelationship, 0);
            Controls.SetChildIndex(btnAddMap, 0);
            Controls.SetChildIndex(btnRemoveMap, 0);
            Controls.SetChildIndex(txtRuleSets, 0);
            Controls.SetChildIndex(btnAddPropertySetToSearchCriteria, 0);
            Controls.SetChildIndex(btnClearSearchCriteria, 0);
            Controls.SetChildIndex(lblPropertySet, 0);
            Controls.SetChildIndex(lblFullSearchCritiera, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
