namespace Lanratia.PhoneMiner.UI.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanratia.PhoneMiner.Properties;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Represents a window that makes the user type in a Blackberry backup password.
    /// </summary>
    public class BlackberryPasswordKeeperForm : Form
    {
        #region Fields

        private IContainer components;
        private LabelControl labelControl1;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private TextEdit passwordTextEdit;

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="BlackberryPasswordKeeperForm"/> class.
        /// </summary>
        public BlackberryPasswordKeeperForm()
        {
            InitializeComponent();
            InitializeMembers();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public string Password
        {
            // This is the raw text of the box, with no trimming. The caller reads it after
            // ShowDialog and should check for DialogResult.OK, because the text is also readable
            // after Cancel.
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
        private void passwordTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // OK stays disabled until at least one character is typed. The designer also starts it
            // disabled, so an empty password cannot be confirmed with the button. Whitespace
            // counts as a character.
            okButton.Enabled = !string.IsNullOrEmpty(passwordTextEdit.Text);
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
            labelControl1 = new LabelControl();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            passwordTextEdit = new TextEdit();
            ((ISupportInitialize)passwordTextEdit.Properties).BeginInit();
            SuspendLayout();

            // labelControl1
            labelControl1.Location = new Point(24, 27);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(220, 26);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "This database is password-protected. \r\nPlease enter your password to view the data:";

            // okButton
            okButton.DialogResult = DialogResult.OK;
            okButton.Enabled = false;
            okButton.Location = new Point(47, 108);
            okButton.Name = "okButton";
            okButton.Size = new Size(90, 25);
            okButton.TabIndex = 1;
            okButton.Text = "OK";

            // cancelButton
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(143, 108);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(90, 25);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancel";
            cancelButton.Click += cancelButton_Click;

            // passwordTextEdit
            passwordTextEdit.EditValue = "";
            passwordTextEdit.Location = new Point(24, 69);
            passwordTextEdit.Name = "passwordTextEdit";
            passwordTextEdit.Properties.PasswordChar = '●';
            passwordTextEdit.Size = new Size(240, 20);
            passwordTextEdit.TabIndex = 0;
            passwordTextEdit.EditValueChanged += passwordTextEdit_EditValueChanged;

            // BlackberryPasswordKeeperForm
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(92, 92, 92);
            CancelButton = cancelButton;
            ClientSize = new Size(291, 154);
            Controls.Add(passwordTextEdit);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(labelControl1);
            ForeColor = Color.FromArgb(235, 235, 235);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PasswordKeeperForm";
            StartPosition = FormStartPosition.CenterScreen;
            Load += Form_Load;
            ((ISupportInitialize)passwordTextEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
