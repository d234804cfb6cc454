/*
 * Provides the shared frame for each wizard page: a bottom bar of Help, Prev, Next and Exit
 * buttons, and a header with a gradient band, a title label and a logo. Prev and Next show the
 * linked page at this page's position and size, then hide this one. Next first asks the
 * overridable bOKToProceed, so a derived page can keep the user on it. Every Resize, and the Load
 * event, re-places the shared items and rebuilds the gradient brush that panelGradient_Paint uses.
 * Exit and closing the window both end the application through GlobalItems.FinalExit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calranex.Unity.Connection.ADListSyncher
{
    public class FrmWizardPageBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// The neighbouring pages in the wizard chain, set from outside this class; each must be
        /// assigned before its button is clicked.
        /// </summary>
        internal Form formNext;
        internal Form formPrev;
        System.ComponentModel.Container components = null;
        internal System.Windows.Forms.Panel panelSharedButtons;
        internal System.Windows.Forms.Button buttonPrevious;
        internal System.Windows.Forms.Button buttonNext;
        internal System.Windows.Forms.Button buttonHelp;
        internal System.Windows.Forms.Button buttonExit;
        internal System.Windows.Forms.PictureBox pictureCalranexLogo;
        private System.Windows.Forms.Panel panelGradient;
        internal System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Both start as 1x1 values and are replaced on the first Resize or Load; the form owns the
        /// brush and disposes it in Resize and Dispose.
        /// </summary>
        private Rectangle _baseRectangle = new Rectangle(0, 0, 1, 1);
        private Brush _gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, 1, 1), Color.DodgerBlue, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

        public FrmWizardPageBase()
        {
            InitializeComponent();
            // Mono scales the page to its font after the last Resize; placing the shared items
            // again on Load keeps the buttons inside the window.
            this.Load += new System.EventHandler(this.frmWizardPageBase_Resize);
            //Needed so the form will repaint properly when the gradient is refreshed.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
        }

        internal void buttonPrevious_Click(object sender, EventArgs e)
        {
            // Copying Left, Top, Width and Height makes the previous page appear exactly where
            // this one was, so the wizard looks like one window.
            formPrev.Show();
            formPrev.Left = this.Left;
            formPrev.Top = this.Top;
            formPrev.Width = this.Width;
            formPrev.Height = this.Height;
            this.Hide();
        }

        public void buttonNext_Click(object sender, EventArgs e)
        {
            // A false result returns before anything is shown, leaving this page visible.
            if (!this.bOKToProceed()) return;
            formNext.Show();
            formNext.Top = this.Top;
            formNext.Left = this.Left;
            formNext.Width = this.Width;
            formNext.Height = this.Height;
            this.Hide();
        }

        public void buttonExit_Click(object sender, EventArgs e)
        {
            // Passing true makes FinalExit ask for confirmation first.
            GlobalItems.FinalExit(true);
        }

        public void buttonHelp_Click(object sender, EventArgs e)
        {
            GlobalItems.OpenHelpFile();
        }

        /// <summary>
        /// The base page always allows moving on; derived pages override this to validate their
        /// input.
        /// </summary>
        public virtual bool bOKToProceed()
        {
            return true;
        }

        public void frmWizardPageBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the window exits without the confirmation prompt.
            GlobalItems.FinalExit(false);
        }

        public void frmWizardPageBase_Resize(object sender, System.EventArgs e)
        {
            // Position shared items
            this.panelSharedButtons.Left = -2;
            this.panelSharedButtons.Width = this.ClientSize.Width + 5;
            this.panelSharedButtons.Height = 56;
            // With the designer's 699x457 client area the bar's top is 457 - 56 + 4 = 405.
            this.panelSharedButtons.Top = this.ClientSize.Height - this.panelSharedButtons.Height + 4;
            this.pictureCalranexLogo.Top = 0;
            // Uses the outer Size, so the 9 pixels allow for the window border; the 92-pixel logo
            // sits against the right edge.
            this.pictureCalranexLogo.Left = this.Size.Width - this.pictureCalranexLogo.Size.Width - 9;
            this.pictureCalranexLogo.Height = 52;
            this.panelGradient.Top = 0;
            this.panelGradient.Left = 0;
            // The gradient band stretches from the left edge up to where the logo starts.
            this.panelGradient.Width = this.Size.Width - this.pictureCalranexLogo.Size.Width - 9;
            this.panelGradient.Height = 52;
            this.panelGradient.Invalidate();
            this._baseRectangle.Width = this.Width - 1;
            this._baseRectangle.Height = this.Height - 1;
            // The old brush is disposed before it is replaced, so a GDI object is not left behind
            // on each resize.
            this._gradientBrush.Dispose();
            // The brush spans the whole form width, so the colour fades from blue to white across
            // the form rather than across the panel alone.
            this._gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(this._baseRectangle, Color.DodgerBlue, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
        }

        private void panelGradient_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // The fill uses the form-sized rectangle and is clipped to the panel's own area.
            e.Graphics.FillRectangle(this._gradientBrush, this._baseRectangle);
        }

        #region " Windows Form Designer generated code "
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    // The gradient brush is created in code rather than by the designer, so it is
                    // released here alongside the components.
                    this._gradientBrush.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWizardPageBase));
            this.panelSharedButtons = new System.Windows.Forms.Panel();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.pictureCalranexLogo = new System.Windows.Forms.PictureBox();
            this.panelGradient = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelSharedButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureCalranexLogo).BeginInit();
            this.panelGradient.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSharedButtons
            // 
            this.panelSharedButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelSharedButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSharedButtons.Controls.Add(this.buttonPrevious);
            this.panelSharedButtons.Controls.Add(this.buttonNext);
            this.panelSharedButtons.Controls.Add(this.buttonHelp);
            this.panelSharedButtons.Controls.Add(this.buttonExit);
            this.panelSharedButtons.Location = new System.Drawing.Point(1, 404);
            this.panelSharedButtons.Name = "panelSharedButtons";
            this.panelSharedButtons.Size = new System.Drawing.Size(695, 56);
            this.panelSharedButtons.TabIndex = 4;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonPrevious.Image = global::My.Resources.Resources.left_2_arrow_24;
            this.buttonPrevious.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.buttonPrevious.Location = new System.Drawing.Point(241, 10);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(101, 30);
            this.buttonPrevious.TabIndex = 1;
            this.buttonPrevious.Text = " &Prev";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonNext.Image = global::My.Resources.Resources.arrow_24;
            this.buttonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.Location = new System.Drawing.Point(348, 10);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(101, 30);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "&Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Image = global::My.Resources.Resources.help_24;
            this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonHelp.Location = new System.Drawing.Point(12, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(101, 30);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Image = global::My.Resources.Resources.door_back_24;
            this.buttonExit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExit.Location = new System.Drawing.Point(580, 10);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(101, 30);
            this.buttonExit.TabIndex = 4;
            this.buttonExit.Text = "E&xit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // pictureCalranexLogo
            // 
            this.pictureCalranexLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureCalranexLogo.Image = global::My.Resources.Resources.Calranex_Logo;
            this.pictureCalranexLogo.Location = new System.Drawing.Point(607, 0);
            this.pictureCalranexLogo.Name = "pictureCalranexLogo";
            this.pictureCalranexLogo.Size = new System.Drawing.Size(92, 52);
            this.pictureCalranexLogo.TabIndex = 7;
            this.pictureCalranexLogo.TabStop = false;
            // 
            // panelGradient
            // 
            this.panelGradient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGradient.BackColor = System.Drawing.Color.Transparent;
            this.panelGradient.Controls.Add(this.labelTitle);
            this.panelGradient.Location = new System.Drawing.Point(-1, 0);
            this.panelGradient.Name = "panelGradient";
            this.panelGradient.Size = new System.Drawing.Size(612, 52);
            this.panelGradient.TabIndex = 10;
            this.panelGradient.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGradient_Paint);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(13, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(72, 24);
            this.labelTitle.TabIndex = 10;
            this.labelTitle.Text = "Label1";
            // 
            // frmWizardPageBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 457);
            this.Controls.Add(this.pictureCalranexLogo);
            this.Controls.Add(this.panelGradient);
            this.Controls.Add(this.panelSharedButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(660, 440);
            this.Name = "frmWizardPageBase";
            this.Text = "Unity Connection Active Directory List Syncher";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWizardPageBase_FormClosed);
            this.Resize += new System.EventHandler(this.frmWizardPageBase_Resize);
            this.panelSharedButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pictureCalranexLogo).EndInit();
            this.panelGradient.ResumeLayout(false);
            this.panelGradient.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
