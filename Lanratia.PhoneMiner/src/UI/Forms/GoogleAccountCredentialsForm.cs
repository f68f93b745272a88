namespace Lanratia.PhoneMiner.UI.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanratia.PhoneMiner.Properties;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Represents a window that asks the user about his Google account details.
    /// </summary>
    public class GoogleAccountCredentialsForm : Form
    {
        #region Fields

        private IContainer components;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private TextEdit passwordTextEdit;
        private TextEdit emailAddressTextEdit;
        private LabelControl labelControl5;
        private LabelControl labelControl4;

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="GoogleAccountCredentialsForm"/> class.
        /// </summary>
        public GoogleAccountCredentialsForm()
        {
            InitializeComponent();
            InitializeMembers();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        public string EmailAddress
        {
            // This returns the raw text of the field, with no trimming or address validation. The
            // caller should check for DialogResult.OK first, because the value is still readable
            // after Cancel.
            get { return emailAddressTextEdit.Text; }
            set { emailAddressTextEdit.Text = value; }
        }


        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            get { return passwordTextEdit.Text; }
            set { passwordTextEdit.Text = value; }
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
        }


        /// <summary>
        /// Handles the EditValueChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void emailAddressTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // This has to re-check both fields, not just this one. Otherwise clearing the password
            // and then editing the email would enable OK.
            ToggleOkButtonEnabled();
        }


        /// <summary>
        /// Handles the EditValueChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void passwordTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ToggleOkButtonEnabled();
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // When the form is shown modally, the button's DialogResult.Cancel already closes it.
            // Close also ends a non-modal showing.
            Close();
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
        /// Enables the OK button if the email address and the password are not empty, and disables it otherwise.
        /// </summary>
        private void ToggleOkButtonEnabled()
        {
            // Both fields must be non-empty for OK to be enabled. Both edit handlers call this
            // method, so the state always reflects both fields, whichever one changed. A value
            // made only of spaces passes this check.
            okButton.Enabled = !string.IsNullOrEmpty(emailAddressTextEdit.Text) && !string.IsNullOrEmpty(passwordTextEdit.Text);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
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
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            passwordTextEdit = new TextEdit();
            emailAddressTextEdit = new TextEdit();
            labelControl5 = new LabelControl();
            labelControl4 = new LabelControl();
            ((ISupportInitialize)passwordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)emailAddressTextEdit.Properties).BeginInit();
            SuspendLayout();

            // okButton
            okButton.DialogResult = DialogResult.OK;
            okButton.Enabled = false;
            okButton.Location = new Point(49, 143);
            okButton.Name = "okButton";
            okButton.Size = new Size(90, 25);
            okButton.TabIndex = 101;
            okButton.Text = "OK";

            // cancelButton
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(145, 143);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(90, 25);
            cancelButton.TabIndex = 102;
            cancelButton.Text = "Cancel";
            cancelButton.Click += cancelButton_Click;

            // passwordTextEdit
            passwordTextEdit.Location = new Point(27, 94);
            passwordTextEdit.Name = "passwordTextEdit";
            passwordTextEdit.Properties.PasswordChar = '●';
            passwordTextEdit.Size = new Size(230, 20);
            passwordTextEdit.TabIndex = 1;
            passwordTextEdit.EditValueChanged += passwordTextEdit_EditValueChanged;

            // emailAddressTextEdit
            emailAddressTextEdit.Location = new Point(27, 44);
            emailAddressTextEdit.Name = "emailAddressTextEdit";
            emailAddressTextEdit.Size = new Size(230, 20);
            emailAddressTextEdit.TabIndex = 0;
            emailAddressTextEdit.EditValueChanged += emailAddressTextEdit_EditValueChanged;

            // labelControl5
            labelControl5.Location = new Point(28, 75);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(50, 13);
            labelControl5.TabIndex = 8;
            labelControl5.Text = "Password:";

            // labelControl4
            labelControl4.Location = new Point(27, 25);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(70, 13);
            labelControl4.TabIndex = 9;
            labelControl4.Text = "Email Address:";

            // GoogleAccountCredentialsForm
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(92, 92, 92);
            CancelButton = cancelButton;
            ClientSize = new Size(284, 198);
            Controls.Add(passwordTextEdit);
            Controls.Add(emailAddressTextEdit);
            Controls.Add(labelControl5);
            Controls.Add(labelControl4);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            ForeColor = Color.FromArgb(235, 235, 235);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GoogleAccountCredentialsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Load += Form_Load;
            ((ISupportInitialize)passwordTextEdit.Properties).EndInit();
            ((ISupportInitialize)emailAddressTextEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
