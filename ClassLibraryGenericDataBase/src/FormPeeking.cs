using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// The hidden dialog of the SQL user screens (opened by repeated double-clicks on their status
    /// strip): shows the SQL Server connection settings in use, without the password.
    /// </summary>
    public class FormPeeking : Form
    {
        private TextBox TextBoxSettings;

        public FormPeeking()
        {
            TextBoxSettings = new TextBox();
            TextBoxSettings.Multiline = true;
            TextBoxSettings.ReadOnly = true;
            TextBoxSettings.Dock = DockStyle.Fill;
            TextBoxSettings.Font = new Font(FontFamily.GenericMonospace, 9F);
            TextBoxSettings.Text =
                "SQL Server Instance : " + SqlUtility.SqlServerInstance + Environment.NewLine +
                "Authentication      : " + (SqlUtility.SqlWindowsAccountAuthentication ? "Windows" : "SQL Server") + Environment.NewLine +
                "SQL Account         : " + SqlUtility.SqlAccount + Environment.NewLine +
                "SQL Server Status   : " + SqlUtility.SqlServerStatus.ToString();
            Controls.Add(TextBoxSettings);
            Text = "SQL Settings";
            ClientSize = new Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
