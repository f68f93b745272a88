namespace Lanratia.PhoneMiner.UI.Forms
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanratia.PhoneMiner.Properties;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Represents the "About" dialog window.
    /// </summary>
    public class AboutForm : Form
    {
        #region Fields

        private IContainer components;
        private Panel logoPanel;
        private SimpleButton purchaseButton;
        private LabelControl labelControl1;
        private LabelControl versionLabel;
        private LabelControl registrationLabel;
        private Timer blinkTimer;
        private SimpleButton homePageButton;

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutForm"/> class.
        /// </summary>
        public AboutForm()
        {
            InitializeComponent();
            InitializeMembers();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Load event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void Form_Load(object sender, EventArgs e)
        {
            LoadControls();
        }


        /// <summary>
        /// Handles the KeyDown event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape reaches the form even while a button
            // has focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }


        /// <summary>
        /// Handles the Tick event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void blinkTimer_Tick(object sender, EventArgs e)
        {
            // The blink keeps the hidden text in Tag. A null Tag means the text is showing, so
            // nothing else may use this label's Tag. With a 600 ms interval, the text is visible
            // for 0.6 s and blank for 0.6 s.
            if (registrationLabel.Tag == null)
            {
                registrationLabel.Tag = registrationLabel.Text;
                registrationLabel.Text = null;
            }
            else
            {
                registrationLabel.Text = (string)registrationLabel.Tag;
                registrationLabel.Tag = null;
            }
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void purchaseButton_Click(object sender, EventArgs e)
        {
            PurchaseProgram();
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void homePageButton_Click(object sender, EventArgs e)
        {
            Process.Start(Resources.HomePageUrl);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the form's private members.
        /// </summary>
        private void InitializeMembers()
        {
            Text = Runtime.ApplicationTitle;
            Icon = Runtime.ApplicationIcon;
        }


        /// <summary>
        /// Prepares the form's controls.
        /// </summary>
        private void LoadControls()
        {
            versionLabel.Text = Runtime.ApplicationVersion;

            // Trial mode keeps the purchase button and makes the form taller for it. The button
            // sits at y 244 with height 25, so it ends at 269. Height is the outer size of the
            // form, so these values override the designer's ClientSize of 285.
            if (Runtime.License.IsTrialMode)
            {
                // TrialVersion is used as a format string and TrialDaysRemaining goes into {0}. A
                // placeholder above {0} in that resource would throw FormatException.
                registrationLabel.Text = string.Format(Resources.TrialVersion, Runtime.License.TrialDaysRemaining);
                blinkTimer.Enabled = true;
                Height = 315;
            }
            else
            {
                purchaseButton.Visible = false;
                Height = 290;
                registrationLabel.Text = Runtime.License.IsLiteMode ? Resources.RegisteredVersionLite : Resources.RegisteredVersionPlus;
            }
        }


        /// <summary>
        /// Purchases the program.
        /// </summary>
        private void PurchaseProgram()
        {
            // Close sets DialogResult to Cancel. The assignment below replaces it, so a caller
            // that showed this form modally gets the registration dialog's result. The purchase
            // page is opened before the registration dialog blocks.
            Close();
            Process.Start(Resources.PurchaseUrl);

            var registrationForm = new RegistrationForm();
            DialogResult = registrationForm.ShowDialog();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // blinkTimer was created with the components container, so disposing it here also
            // stops the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates and lays out the form's controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            logoPanel = new Panel();
            purchaseButton = new SimpleButton();
            labelControl1 = new LabelControl();
            versionLabel = new LabelControl();
            registrationLabel = new LabelControl();
            blinkTimer = new Timer(components);
            homePageButton = new SimpleButton();
            SuspendLayout();

            // logoPanel
            logoPanel.Anchor = AnchorStyles.Top;
            logoPanel.BackColor = Color.FromArgb(92, 92, 92);
            logoPanel.BackgroundImage = Resources.FormLogo;
            logoPanel.Location = new Point(21, 13);
            logoPanel.Name = "logoPanel";
            logoPanel.Size = new Size(396, 102);
            logoPanel.TabIndex = 8;

            // purchaseButton
            purchaseButton.Anchor = AnchorStyles.Top;
            purchaseButton.Location = new Point(174, 244);
            purchaseButton.Name = "purchaseButton";
            purchaseButton.Size = new Size(90, 25);
            purchaseButton.TabIndex = 0;
            purchaseButton.Text = "Purchase";
            purchaseButton.Click += purchaseButton_Click;

            // labelControl1
            labelControl1.Anchor = AnchorStyles.Top;
            labelControl1.Location = new Point(176, 136);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(39, 13);
            labelControl1.TabIndex = 10;
            labelControl1.Text = "Version:";

            // versionLabel
            versionLabel.Anchor = AnchorStyles.Top;
            versionLabel.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            versionLabel.Location = new Point(221, 136);
            versionLabel.Name = "versionLabel";
            versionLabel.Size = new Size(37, 13);
            versionLabel.TabIndex = 10;
            versionLabel.Text = "1.0.0.0";

            // registrationLabel
            registrationLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            registrationLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            registrationLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            registrationLabel.Location = new Point(10, 161);
            registrationLabel.Name = "registrationLabel";
            registrationLabel.Size = new Size(418, 13);
            registrationLabel.TabIndex = 10;
            registrationLabel.Text = "...........................";

            // blinkTimer
            blinkTimer.Interval = 600;
            blinkTimer.Tick += blinkTimer_Tick;

            // homePageButton
            homePageButton.Anchor = AnchorStyles.Top;
            homePageButton.Location = new Point(129, 203);
            homePageButton.Name = "homePageButton";
            homePageButton.Size = new Size(181, 25);
            homePageButton.TabIndex = 0;
            homePageButton.Text = "www.vendor-home.example";
            homePageButton.Click += homePageButton_Click;

            // AboutForm
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(92, 92, 92);
            ClientSize = new Size(438, 285);
            Controls.Add(versionLabel);
            Controls.Add(registrationLabel);
            Controls.Add(labelControl1);
            Controls.Add(homePageButton);
            Controls.Add(purchaseButton);
            Controls.Add(logoPanel);
            ForeColor = Color.FromArgb(235, 235, 235);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            StartPosition = FormStartPosition.CenterParent;
            Load += Form_Load;
            KeyDown += Form_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
