using System;
using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// Asks for the data folder; DataDirectory holds the choice once the dialog returns OK.
    /// </summary>
    public class FileSettings : Form
    {
        private GroupBox GroupBoxDataDirectory;
        private TextBox TextBoxDataDirectory;
        private Button ButtonBrowse;
        private Button ButtonOK;
        private Button ButtonCancel;

        public FileSettings(string DataDirectory)
        {
            InitializeComponent();
            // Set after InitializeComponent so TextChanged fires and sets the OK button's state.
            // An empty value leaves OK disabled.
            this.DataDirectory = DataDirectory;
        }

        public string DataDirectory
        {
            // Trimmed, so a whitespace-only entry counts as empty and keeps OK disabled.
            get { return TextBoxDataDirectory.Text.Trim(); }
            set { TextBoxDataDirectory.Text = value; }
        }

        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog Dialog = new FolderBrowserDialog())
            {
                Dialog.SelectedPath = DataDirectory;
                // Cancelling the browser leaves the current text unchanged.
                if (Dialog.ShowDialog(this) == DialogResult.OK) DataDirectory = Dialog.SelectedPath;
            }
        }

        private void TextBoxDataDirectory_TextChanged(object sender, EventArgs e)
        {
            ButtonOK.Enabled = !String.IsNullOrEmpty(DataDirectory);
        }

        private void InitializeComponent()
        {
            this.GroupBoxDataDirectory = new GroupBox();
            this.TextBoxDataDirectory = new TextBox();
            this.ButtonBrowse = new Button();
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.GroupBoxDataDirectory.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxDataDirectory
            // 
            this.GroupBoxDataDirectory.Controls.Add(this.TextBoxDataDirectory);
            this.GroupBoxDataDirectory.Controls.Add(this.ButtonBrowse);
            this.GroupBoxDataDirectory.Location = new System.Drawing.Point(12, 12);
            this.GroupBoxDataDirectory.Name = "GroupBoxDataDirectory";
            this.GroupBoxDataDirectory.Size = new System.Drawing.Size(460, 52);
            this.GroupBoxDataDirectory.TabIndex = 0;
            this.GroupBoxDataDirectory.TabStop = false;
            this.GroupBoxDataDirectory.Text = "Data Directory";
            // 
            // TextBoxDataDirectory
            // 
            this.TextBoxDataDirectory.Location = new System.Drawing.Point(8, 20);
            this.TextBoxDataDirectory.Name = "TextBoxDataDirectory";
            this.TextBoxDataDirectory.Size = new System.Drawing.Size(362, 20);
            this.TextBoxDataDirectory.TabIndex = 0;
            this.TextBoxDataDirectory.TextChanged += new EventHandler(this.TextBoxDataDirectory_TextChanged);
            // 
            // ButtonBrowse
            // 
            this.ButtonBrowse.Location = new System.Drawing.Point(376, 18);
            this.ButtonBrowse.Name = "ButtonBrowse";
            this.ButtonBrowse.Size = new System.Drawing.Size(75, 23);
            this.ButtonBrowse.TabIndex = 1;
            this.ButtonBrowse.Text = "Browse...";
            this.ButtonBrowse.Click += new EventHandler(this.ButtonBrowse_Click);
            // 
            // ButtonOK
            // 
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(316, 74);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "OK";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(397, 74);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 2;
            this.ButtonCancel.Text = "Cancel";
            // 
            // FileSettings
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(484, 109);
            this.Controls.Add(this.GroupBoxDataDirectory);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FileSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File Settings";
            this.GroupBoxDataDirectory.ResumeLayout(false);
            this.GroupBoxDataDirectory.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
