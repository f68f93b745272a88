namespace Lanratia.PhoneMiner.UI.Forms
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Lanratia.PhoneMiner.Blackberry;

    /// <summary>
    /// Represents the main window: the databases of the open backup, and the records of the chosen one.
    /// </summary>
    public class MainForm : Form
    {
        #region Fields

        private readonly StartupParameters parameters;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileMenuItem;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private SplitContainer splitContainer;
        private ListBox databasesListBox;
        private DataGridView recordsGridView;
        private OpenFileDialog openFileDialog;

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        /// <param name="parameters">The startup parameters; FileName is opened on load.</param>
        public MainForm(StartupParameters parameters)
        {
            this.parameters = parameters;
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
            if (!string.IsNullOrEmpty(parameters.FileName))
                OpenBackup(parameters.FileName, null);
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void openMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                OpenBackup(openFileDialog.FileName, null);
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Handles the Click event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            using (var aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog(this);
            }
        }


        /// <summary>
        /// Handles the SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void databasesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowRecords(databasesListBox.SelectedItem as IBackupDatabase);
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
        /// Opens a backup and lists its databases. A password-protected one asks for its password
        /// and is loaded again with it.
        /// </summary>
        /// <param name="fileName">The backup's file name.</param>
        /// <param name="password">The backup's password, or null.</param>
        private void OpenBackup(string fileName, string password)
        {
            var backup = new BlackberryBackup();
            backup.Load(fileName, Encoding.GetEncoding(1252), password);

            if (backup.IsEncrypted && password == null)
            {
                using (var passwordForm = new BlackberryPasswordKeeperForm())
                {
                    if (passwordForm.ShowDialog(this) == DialogResult.OK)
                        OpenBackup(fileName, passwordForm.Password);
                }

                return;
            }

            Text = string.Format("{0} - {1}", Runtime.ApplicationTitle, backup.DisplayName);
            databasesListBox.DataSource = backup.GetDatabases();
        }


        /// <summary>
        /// Shows a database's records, one column for each known field that is not hidden.
        /// </summary>
        /// <param name="database">The database, or null to show nothing.</param>
        private void ShowRecords(IBackupDatabase database)
        {
            recordsGridView.Columns.Clear();
            if (database == null)
                return;

            IBackupFieldInfo[] fields = database.GetKnownFields().Where(field => !field.IsHidden).ToArray();
            foreach (IBackupFieldInfo field in fields)
                recordsGridView.Columns.Add(field.Name, field.DisplayName);

            foreach (IBackupRecord record in database.GetRecords())
                recordsGridView.Rows.Add(fields.Select(field => record.GetString(field.Name)).ToArray());
        }

        #endregion

        #region Designer

        /// <summary>
        /// Creates and lays out the form's controls.
        /// </summary>
        private void InitializeComponent()
        {
            mainMenu = new MenuStrip();
            fileMenuItem = new ToolStripMenuItem();
            openMenuItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            aboutMenuItem = new ToolStripMenuItem();
            splitContainer = new SplitContainer();
            databasesListBox = new ListBox();
            recordsGridView = new DataGridView();
            openFileDialog = new OpenFileDialog();
            mainMenu.SuspendLayout();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)recordsGridView).BeginInit();
            SuspendLayout();

            // mainMenu
            mainMenu.Items.AddRange(new ToolStripItem[] { fileMenuItem, helpMenuItem });
            mainMenu.Name = "mainMenu";

            // fileMenuItem
            fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openMenuItem, exitMenuItem });
            fileMenuItem.Name = "fileMenuItem";
            fileMenuItem.Text = "&File";

            // openMenuItem
            openMenuItem.Name = "openMenuItem";
            openMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            openMenuItem.Text = "&Open...";
            openMenuItem.Click += openMenuItem_Click;

            // exitMenuItem
            exitMenuItem.Name = "exitMenuItem";
            exitMenuItem.Text = "E&xit";
            exitMenuItem.Click += exitMenuItem_Click;

            // helpMenuItem
            helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutMenuItem });
            helpMenuItem.Name = "helpMenuItem";
            helpMenuItem.Text = "&Help";

            // aboutMenuItem
            aboutMenuItem.Name = "aboutMenuItem";
            aboutMenuItem.Text = "&About";
            aboutMenuItem.Click += aboutMenuItem_Click;

            // splitContainer
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(databasesListBox);
            splitContainer.Panel2.Controls.Add(recordsGridView);
            splitContainer.Size = new Size(800, 476);
            splitContainer.SplitterDistance = 180;

            // databasesListBox
            databasesListBox.DisplayMember = "Name";
            databasesListBox.Dock = DockStyle.Fill;
            databasesListBox.Name = "databasesListBox";
            databasesListBox.SelectedIndexChanged += databasesListBox_SelectedIndexChanged;

            // recordsGridView
            recordsGridView.AllowUserToAddRows = false;
            recordsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            recordsGridView.Dock = DockStyle.Fill;
            recordsGridView.Name = "recordsGridView";
            recordsGridView.ReadOnly = true;

            // openFileDialog
            openFileDialog.Filter = "BlackBerry backups (*.ipd)|*.ipd";

            // MainForm
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 500);
            Controls.Add(splitContainer);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Load += Form_Load;
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)recordsGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
