using System;

namespace Calranex.Unity.Connection.ADListSyncher {
    partial class FrmCreateSheduler : System.Windows.Forms.Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCreateSheduler));
            this.groupBoxSetAScheduler = new System.Windows.Forms.GroupBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelCreateScheduler = new System.Windows.Forms.Label();
            this.buttonCreateScheduler = new System.Windows.Forms.Button();
            this.comboBoxSSetNames = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxSetAScheduler.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetAScheduler
            // 
            this.groupBoxSetAScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSetAScheduler.Controls.Add(this.buttonClose);
            this.groupBoxSetAScheduler.Controls.Add(this.labelCreateScheduler);
            this.groupBoxSetAScheduler.Controls.Add(this.buttonCreateScheduler);
            this.groupBoxSetAScheduler.Controls.Add(this.comboBoxSSetNames);
            this.groupBoxSetAScheduler.Location = new System.Drawing.Point(4, 49);
            this.groupBoxSetAScheduler.Name = "groupBoxSetAScheduler";
            this.groupBoxSetAScheduler.Size = new System.Drawing.Size(377, 80);
            this.groupBoxSetAScheduler.TabIndex = 20;
            this.groupBoxSetAScheduler.TabStop = false;
            this.groupBoxSetAScheduler.Text = "Create a scheduler for a list association set";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Image = global::My.Resources.Resources.x_24;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.Location = new System.Drawing.Point(290, 43);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(77, 31);
            this.buttonClose.TabIndex = 27;
            this.buttonClose.Text = " &Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelCreateScheduler
            // 
            this.labelCreateScheduler.AutoSize = true;
            this.labelCreateScheduler.Location = new System.Drawing.Point(8, 20);
            this.labelCreateScheduler.Name = "labelCreateScheduler";
            this.labelCreateScheduler.Size = new System.Drawing.Size(154, 13);
            this.labelCreateScheduler.TabIndex = 16;
            this.labelCreateScheduler.Text = "Select list association set name";
            // 
            // buttonCreateScheduler
            // 
            this.buttonCreateScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCreateScheduler.Image = global::My.Resources.Resources.more_24;
            this.buttonCreateScheduler.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCreateScheduler.Location = new System.Drawing.Point(207, 44);
            this.buttonCreateScheduler.Name = "buttonCreateScheduler";
            this.buttonCreateScheduler.Size = new System.Drawing.Size(77, 31);
            this.buttonCreateScheduler.TabIndex = 15;
            this.buttonCreateScheduler.Text = " &Create";
            this.buttonCreateScheduler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCreateScheduler.UseVisualStyleBackColor = true;
            this.buttonCreateScheduler.Click += new System.EventHandler(this.buttonCreateScheduler_Click);
            // 
            // comboBoxSSetNames
            // 
            this.comboBoxSSetNames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSSetNames.FormattingEnabled = true;
            this.comboBoxSSetNames.Location = new System.Drawing.Point(168, 17);
            this.comboBoxSSetNames.Name = "comboBoxSSetNames";
            this.comboBoxSSetNames.Size = new System.Drawing.Size(199, 21);
            this.comboBoxSSetNames.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(315, 20);
            this.label1.TabIndex = 21;
            this.label1.Text = "Set Scheduler for List Association Set";
            // 
            // FrmCreateSheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 136);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxSetAScheduler);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCreateSheduler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create a Scheduler";
            this.Load += new System.EventHandler(this.FrmCreateSheduler_Load);
            this.groupBoxSetAScheduler.ResumeLayout(false);
            this.groupBoxSetAScheduler.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSetAScheduler;
        private System.Windows.Forms.Label labelCreateScheduler;
        internal System.Windows.Forms.Button buttonCreateScheduler;
        private System.Windows.Forms.ComboBox comboBoxSSetNames;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Button buttonClose;
    
    }
}
