namespace Lanratia.PhoneMiner.UI.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Represents a window that makes the user type in a registration key.
    /// </summary>
    public class RegistrationForm : Form
    {
        #region Fields

        private LabelControl labelControl1;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private TextEdit keyTextEdit;

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrationForm"/> class.
        /// </summary>
        public RegistrationForm()
        {
            InitializeComponent();
            InitializeMembers();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the EditValueChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void keyTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            okButton.Enabled = !string.IsNullOrEmpty(keyTextEdit.Text);
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // A refused key keeps the window open, so the user can correct it.
            if (!Runtime.License.Register(keyTextEdit.Text))
            {
                MessageBox.Show("This registration key is not valid.", Runtime.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
            }
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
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
        /// Creates and lays out the form's controls.
        /// </summary>
        private void InitializeComponent()
        {
            labelControl1 = new LabelControl();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            keyTextEdit = new TextEdit();
            ((ISupportInitialize)keyTextEdit.Properties).BeginInit();
            SuspendLayout();

            // labelControl1
            labelControl1.Location = new Point(24, 27);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(220, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Please enter your registration key:";

            // okButton
            okButton.DialogResult = DialogResult.OK;
            okButton.Enabled = false;
            okButton.Location = new Point(47, 108);
            okButton.Name = "okButton";
            okButton.Size = new Size(90, 25);
            okButton.TabIndex = 1;
            okButton.Text = "OK";
            okButton.Click += okButton_Click;

            // cancelButton
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(143, 108);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(90, 25);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancel";
            cancelButton.Click += cancelButton_Click;

            // keyTextEdit
            keyTextEdit.Location = new Point(24, 69);
            keyTextEdit.Name = "keyTextEdit";
            keyTextEdit.Size = new Size(240, 20);
            keyTextEdit.TabIndex = 0;
            keyTextEdit.EditValueChanged += keyTextEdit_EditValueChanged;

            // RegistrationForm
            AcceptButton = okButton;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(92, 92, 92);
            CancelButton = cancelButton;
            ClientSize = new Size(291, 154);
            Controls.Add(keyTextEdit);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(labelControl1);
            ForeColor = Color.FromArgb(235, 235, 235);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RegistrationForm";
            StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)keyTextEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
