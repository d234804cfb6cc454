/*
 * A read-only window that, when loaded, reads a connection list's property sets from the current
 * connection server's database and shows them as a boolean expression: each set in parentheses,
 * sets joined by OR, and the lines within a set joined by AND. The constructor stores the list ID,
 * and the Load handler that InitializeComponent attaches checks it before reading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public class FrmShowADSearchRules : Form
    {
        private IContainer components;
        private RichTextBox txtRuleSets;

        #region Auto Properties
        public String ConnectionListObjectID
        {
            get;
            private set;
        }
        #endregion Auto Properties

        #region Constructors
        public FrmShowADSearchRules(String pConnectionListObjectID)
        {
            InitializeComponent();

            // Assigning after InitializeComponent is enough, because the ID is first read in the
            // Load handler, which runs only when the form is shown.
            ConnectionListObjectID = pConnectionListObjectID;
        }
        #endregion Constructors

        /*
        * FUNCTION  :   FrmShowADSearchRules_Load()
        * DESCRIPTION:  This function is executed when the form is loaded; it's used to 
   	    *               load and display the search rule sets of the list.
   	    * PARAMETERS:   object sender           - Control that raised the event
 	    *               EventArgs e             - Event arguements
        * RETURNS   :   void
        */
        private void FrmShowADSearchRules_Load(object sender, EventArgs e)
        {
            // A null or empty ID shows a message and closes the window without querying the
            // database.
            if (String.IsNullOrEmpty(ConnectionListObjectID))
            {
                System.Windows.Forms.MessageBox.Show("Invalid Connection list object ID value passed to FrmShowADSearchRules_Load:" + ConnectionListObjectID);
                Close();
                return;
            }

            List<String> propertySetList;
            ExtendedSettingsAccessDatabaseFunctions.GetPropertySetInfo(
                                                                                GlobalItems.CurrentConnectionServer.DatabaseServerName,
                                                                                ConnectionListObjectID,
                                                                                out propertySetList);

            ConstructRuleDisplayFromPropertySets(propertySetList, ref txtRuleSets);
        }


        /*
        * FUNCTION  :   ConstructRuleDisplayFromPropertySets(List<String> pRuleSets, ref RichTextBox pRichTextBox)
        * DESCRIPTION:  Writes the rule sets into the control, joined by OR.
 	    * PARAMETERS:   List<String> pRuleSets      - RuleSets
 	    *               ref RichTextBox pRichTextBox - RichTextBox to display rule sets in
        * RETURNS   :   void
        */
        private void ConstructRuleDisplayFromPropertySets(List<String> pRuleSets, ref RichTextBox pRichTextBox)
        {
            // Clearing first means the length check below is zero only before the first set, so OR
            // goes between sets and never before the first. Example: sets "a" and "b\nc" give
            // "(\n\ta\n)\nOR\n(\n\tb\n\tAND\n\tc\n)\n".
            pRichTextBox.Text = "";

            foreach (String currentRuleSet in pRuleSets)
            {
                if (pRichTextBox.Text.Length > 0)
                {
                    pRichTextBox.AppendText("OR\n");
                }
                pRichTextBox.AppendText("(\n");

                AddRuleSetToRichTextControl(currentRuleSet, ref pRichTextBox);

                pRichTextBox.AppendText(")\n");
            }
        }

        private void AddRuleSetToRichTextControl(String pRuleSet, ref RichTextBox pRichTextBox)
        {
            // Each newline-separated piece is one rule, so a trailing newline yields an empty last
            // rule, shown as a bare tab line after AND.
            String[] rulesInRuleSet = pRuleSet.Split('\n');
            for (int i = 0; i < rulesInRuleSet.Length; i++)
            {
                // AND goes before every rule except the first.
                if (i > 0)
                {
                    pRichTextBox.AppendText("\t" + "AND" + "\n");
                }

                pRichTextBox.AppendText("\t" + rulesInRuleSet[i] + "\n");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four-way anchor makes the text box resize with the window.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmShowADSearchRules));
            this.txtRuleSets = new RichTextBox();
            this.SuspendLayout();
            // 
            // txtRuleSets
            // 
            this.txtRuleSets.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.txtRuleSets.Location = new Point(12, 12);
            this.txtRuleSets.Name = "txtRuleSets";
            this.txtRuleSets.ReadOnly = true;
            this.txtRuleSets.Size = new Size(606, 276);
            this.txtRuleSets.TabIndex = 12;
            this.txtRuleSets.Text = "";
            // 
            // FrmShowADSearchRules
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(630, 300);
            this.Controls.Add(this.txtRuleSets);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmShowADSearchRules";
            this.Text = "Active Directory Search Rules";
            this.Load += new EventHandler(this.FrmShowADSearchRules_Load);
            this.ResumeLayout(false);
        }
    }
}
