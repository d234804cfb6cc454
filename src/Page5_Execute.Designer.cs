using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.DirectoryServices.AccountManagement;
using Calranex.Utility;

namespace Calranex.Unity.Connection.ADListSyncher
{
    partial class Page5_Execute
        : Calranex.Unity.Connection.ADListSyncher.FrmWizardPageBase
        {
            //Form overrides dispose to clean up the component list.
            [DebuggerNonUserCode()]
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
            [DebuggerStepThrough()]
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page5_Execute));
                this.buttonGO = new System.Windows.Forms.Button();
                this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
                this.textProgress = new System.Windows.Forms.RichTextBox();
                this.Label1 = new System.Windows.Forms.Label();
                this.buttonOptions = new System.Windows.Forms.Button();
                this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.menuScheduledRunOptions = new System.Windows.Forms.ToolStripMenuItem();
                this.menuScheduledOptionsScheduleSync = new System.Windows.Forms.ToolStripMenuItem();
                this.manageScheduleSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.scheduleSyncForScheduleSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.menuScheduledOptionsEmailNotifications = new System.Windows.Forms.ToolStripMenuItem();
                this.menuDebugMode = new System.Windows.Forms.ToolStripMenuItem();
                this.menuPriority = new System.Windows.Forms.ToolStripMenuItem();
                this.menuPriorityHigh = new System.Windows.Forms.ToolStripMenuItem();
                this.menuPriorityMedium = new System.Windows.Forms.ToolStripMenuItem();
                this.menuPriorityLow = new System.Windows.Forms.ToolStripMenuItem();
                this.menuSaveSettings = new System.Windows.Forms.ToolStripMenuItem();
                this.saveListConfigurationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.buttonCancel = new System.Windows.Forms.Button();
                this.checkAddAdListEmailAsProxy = new System.Windows.Forms.CheckBox();
                this.contextMenuStrip.SuspendLayout();
                this.SuspendLayout();
                // 
                // buttonGO
                // 
                this.buttonGO.Image = global::My.Resources.Resources.go_24;
                this.buttonGO.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.buttonGO.Location = new System.Drawing.Point(14, 58);
                this.buttonGO.Name = "buttonGO";
                this.buttonGO.Size = new System.Drawing.Size(100, 30);
                this.buttonGO.TabIndex = 15;
                this.buttonGO.Text = "&Go";
                this.buttonGO.Click += new EventHandler(this.ButtonGo_Click);
                // 
                // ProgressBar1
                // 
                this.ProgressBar1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
                            | AnchorStyles.Right)));
                this.ProgressBar1.Location = new System.Drawing.Point(12, 381);
                this.ProgressBar1.Name = "ProgressBar1";
                this.ProgressBar1.Size = new System.Drawing.Size(732, 20);
                this.ProgressBar1.TabIndex = 16;
                // 
                // textProgress
                // 
                this.textProgress.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                            | AnchorStyles.Left) 
                            | AnchorStyles.Right)));
                this.textProgress.DetectUrls = false;
                this.textProgress.HideSelection = false;
                this.textProgress.Location = new System.Drawing.Point(12, 130);
                this.textProgress.Name = "textProgress";
                this.textProgress.ReadOnly = true;
                this.textProgress.Size = new System.Drawing.Size(732, 245);
                this.textProgress.TabIndex = 17;
                this.textProgress.Text = "";
                // 
                // Label1
                // 
                this.Label1.AutoSize = true;
                this.Label1.Location = new System.Drawing.Point(14, 114);
                this.Label1.Name = "Label1";
                this.Label1.Size = new System.Drawing.Size(51, 13);
                this.Label1.TabIndex = 18;
                this.Label1.Text = "Progress:";
                // 
                // buttonOptions
                // 
                this.buttonOptions.Image = global::My.Resources.Resources.gear_24;
                this.buttonOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.buttonOptions.Location = new System.Drawing.Point(120, 58);
                this.buttonOptions.Name = "buttonOptions";
                this.buttonOptions.Size = new System.Drawing.Size(101, 30);
                this.buttonOptions.TabIndex = 21;
                this.buttonOptions.Text = "&Options   ";
                this.buttonOptions.UseVisualStyleBackColor = true;
                this.buttonOptions.Click += new EventHandler(this.ButtonOptions_Click);
                // 
                // contextMenuStrip
                // 
                this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                            this.menuScheduledRunOptions,
                            this.menuDebugMode,
                            this.menuPriority,
                            this.menuSaveSettings,
                            this.saveListConfigurationSettingsToolStripMenuItem});
                this.contextMenuStrip.Name = "contextMenuStrip";
                this.contextMenuStrip.ShowCheckMargin = true;
                this.contextMenuStrip.ShowImageMargin = false;
                this.contextMenuStrip.Size = new System.Drawing.Size(242, 136);
                // 
                // menuScheduledRunOptions
                // 
                this.menuScheduledRunOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                            this.menuScheduledOptionsScheduleSync,
                            this.menuScheduledOptionsEmailNotifications});
                this.menuScheduledRunOptions.Name = "menuScheduledRunOptions";
                this.menuScheduledRunOptions.Size = new System.Drawing.Size(241, 22);
                this.menuScheduledRunOptions.Text = "Scheduled Run Options";
                // 
                // menuScheduledOptionsScheduleSync
                // 
                this.menuScheduledOptionsScheduleSync.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                            this.manageScheduleSetToolStripMenuItem,
                            this.scheduleSyncForScheduleSetToolStripMenuItem});
                this.menuScheduledOptionsScheduleSync.Name = "menuScheduledOptionsScheduleSync";
                this.menuScheduledOptionsScheduleSync.Size = new System.Drawing.Size(225, 22);
                this.menuScheduledOptionsScheduleSync.Text = "Schedule Sync";
                // 
                // manageScheduleSetToolStripMenuItem
                // 
                this.manageScheduleSetToolStripMenuItem.Name = "manageScheduleSetToolStripMenuItem";
                this.manageScheduleSetToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
                this.manageScheduleSetToolStripMenuItem.Text = "Manage List Association Set";
                this.manageScheduleSetToolStripMenuItem.Click += new System.EventHandler(this.ManageScheduleSetToolStripMenuItem_Click);
                // 
                // scheduleSyncForScheduleSetToolStripMenuItem
                // 
                this.scheduleSyncForScheduleSetToolStripMenuItem.Name = "scheduleSyncForScheduleSetToolStripMenuItem";
                this.scheduleSyncForScheduleSetToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
                this.scheduleSyncForScheduleSetToolStripMenuItem.Text = "Schedule Sync For List Association Set";
                this.scheduleSyncForScheduleSetToolStripMenuItem.Click += new System.EventHandler(this.ScheduleSyncForScheduleSetToolStripMenuItem_Click);
                // 
                // menuScheduledOptionsEmailNotifications
                // 
                this.menuScheduledOptionsEmailNotifications.Name = "menuScheduledOptionsEmailNotifications";
                this.menuScheduledOptionsEmailNotifications.Size = new System.Drawing.Size(225, 22);
                this.menuScheduledOptionsEmailNotifications.Text = "Configure Email Notification";
                this.menuScheduledOptionsEmailNotifications.Click += new System.EventHandler(this.MenuScheduledOptionsEmailNotifications_Click);
                // 
                // menuDebugMode
                // 
                this.menuDebugMode.CheckOnClick = true;
                this.menuDebugMode.Name = "menuDebugMode";
                this.menuDebugMode.Size = new System.Drawing.Size(241, 22);
                this.menuDebugMode.Text = "Debug Mode";
                // 
                // menuPriority
                // 
                this.menuPriority.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                            this.menuPriorityHigh,
                            this.menuPriorityMedium,
                            this.menuPriorityLow});
                this.menuPriority.Name = "menuPriority";
                this.menuPriority.Size = new System.Drawing.Size(241, 22);
                this.menuPriority.Text = "Execution Priority";
                // 
                // menuPriorityHigh
                // 
                this.menuPriorityHigh.Checked = true;
                this.menuPriorityHigh.CheckState = System.Windows.Forms.CheckState.Checked;
                this.menuPriorityHigh.Name = "menuPriorityHigh";
                this.menuPriorityHigh.Size = new System.Drawing.Size(314, 22);
                this.menuPriorityHigh.Text = "High (runs faster, may impact Connection)";
                this.menuPriorityHigh.Click += new System.EventHandler(this.MenuPriorityHigh_Click);
                // 
                // menuPriorityMedium
                // 
                this.menuPriorityMedium.Name = "menuPriorityMedium";
                this.menuPriorityMedium.Size = new System.Drawing.Size(314, 22);
                this.menuPriorityMedium.Text = "Medium";
                this.menuPriorityMedium.Click += new System.EventHandler(this.MenuPriorityMedium_Click);
                // 
                // menuPriorityLow
                // 
                this.menuPriorityLow.Name = "menuPriorityLow";
                this.menuPriorityLow.Size = new System.Drawing.Size(314, 22);
                this.menuPriorityLow.Text = "Low (runs slower, less impact on Connection)";
                this.menuPriorityLow.Click += new System.EventHandler(this.MenuPriorityLow_Click);
                // 
                // menuSaveSettings
                // 
                this.menuSaveSettings.Name = "menuSaveSettings";
                this.menuSaveSettings.Size = new System.Drawing.Size(241, 22);
                this.menuSaveSettings.Text = "Save Settings";
                this.menuSaveSettings.Click += new System.EventHandler(this.MenuSaveSettings_Click);
                // 
                // saveListConfigurationSettingsToolStripMenuItem
                // 
                this.saveListConfigurationSettingsToolStripMenuItem.Name = "saveListConfigurationSettingsToolStripMenuItem";
                this.saveListConfigurationSettingsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
                this.saveListConfigurationSettingsToolStripMenuItem.Text = "Save List Configuration Settings";
                this.saveListConfigurationSettingsToolStripMenuItem.Click += new System.EventHandler(this.SaveListConfigurationSettingsToolStripMenuItem_Click);
                // 
                // buttonCancel
                // 
                this.buttonCancel.ContextMenuStrip = this.contextMenuStrip;
                this.buttonCancel.Image = global::My.Resources.Resources.x_24;
                this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.buttonCancel.Location = new System.Drawing.Point(227, 58);
                this.buttonCancel.Name = "buttonCancel";
                this.buttonCancel.Size = new System.Drawing.Size(101, 30);
                this.buttonCancel.TabIndex = 22;
                this.buttonCancel.Text = "&Cancel   ";
                this.buttonCancel.UseVisualStyleBackColor = true;
                this.buttonCancel.Visible = false;
                this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
                // 
                // checkAddAdListEmailAsProxy
                // 
                this.checkAddAdListEmailAsProxy.AutoSize = true;
                this.checkAddAdListEmailAsProxy.Location = new System.Drawing.Point(17, 94);
                this.checkAddAdListEmailAsProxy.Name = "checkAddAdListEmailAsProxy";
                this.checkAddAdListEmailAsProxy.Size = new System.Drawing.Size(457, 17);
                this.checkAddAdListEmailAsProxy.TabIndex = 23;
                this.checkAddAdListEmailAsProxy.Text = "Add Active Directory lists\'s Email address as a proxy on the target Connection dis" +
                    "tribution list";
                this.checkAddAdListEmailAsProxy.UseVisualStyleBackColor = true;
                // 
                // Page5_Execute
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.ClientSize = new System.Drawing.Size(756, 466);
                this.Controls.Add(this.checkAddAdListEmailAsProxy);
                this.Controls.Add(this.buttonCancel);
                this.Controls.Add(this.buttonOptions);
                this.Controls.Add(this.Label1);
                this.Controls.Add(this.textProgress);
                this.Controls.Add(this.ProgressBar1);
                this.Controls.Add(this.buttonGO);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.Name = "Page5_Execute";
                this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
                this.Load += new System.EventHandler(this.Page5_Execute_Load);
                this.VisibleChanged += new System.EventHandler(this.Page5_Execute_VisibleChanged);
                this.Controls.SetChildIndex(this.buttonGO, 0);
                this.Controls.SetChildIndex(this.ProgressBar1, 0);
                this.Controls.SetChildIndex(this.textProgress, 0);
                this.Controls.SetChildIndex(this.Label1, 0);
                this.Controls.SetChildIndex(this.buttonOptions, 0);
                this.Controls.SetChildIndex(this.buttonCancel, 0);
                this.Controls.SetChildIndex(this.checkAddAdListEmailAsProxy, 0);
                this.contextMenuStrip.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();
        }
            internal System.Windows.Forms.Button buttonGO;
            internal System.Windows.Forms.ProgressBar ProgressBar1;
            internal System.Windows.Forms.RichTextBox textProgress;
            internal System.Windows.Forms.Label Label1;
            internal System.Windows.Forms.Button buttonOptions;
            private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
            private System.Windows.Forms.ToolStripMenuItem menuScheduledRunOptions;
            private System.Windows.Forms.ToolStripMenuItem menuScheduledOptionsScheduleSync;
            private System.Windows.Forms.ToolStripMenuItem menuScheduledOptionsEmailNotifications;
            private System.Windows.Forms.ToolStripMenuItem menuDebugMode;
            private System.Windows.Forms.ToolStripMenuItem menuPriority;
            private System.Windows.Forms.ToolStripMenuItem menuPriorityHigh;
            private System.Windows.Forms.ToolStripMenuItem menuPriorityMedium;
            private System.Windows.Forms.ToolStripMenuItem menuPriorityLow;
            internal System.Windows.Forms.Button buttonCancel;
            private System.Windows.Forms.ToolStripMenuItem menuSaveSettings;
            private System.Windows.Forms.CheckBox checkAddAdListEmailAsProxy;
            private System.Windows.Forms.ToolStripMenuItem manageScheduleSetToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem scheduleSyncForScheduleSetToolStripMenuItem;
            private System.Windows.Forms.ToolStripMenuItem saveListConfigurationSettingsToolStripMenuItem;

    }
}
