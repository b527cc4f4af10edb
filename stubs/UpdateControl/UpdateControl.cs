// Stand-in for the outside updater control that ClassLibraryBase.GenericUpdater hosts. The
// update server is not reachable here: it reads the version file from the share path (when
// CheckTDrive is set and the file exists) or from the web path, and shows what it found.
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace MetOneUpdater
{
    public class UpdateControl : UserControl
    {
        private readonly Label LabelStatus = new Label() { Dock = DockStyle.Fill };

        public string versionInfoPathFTP { get; set; }
        public string downloadFilePathFTP { get; set; }
        public string versionInfoPathTDrive { get; set; }
        public string downloadFilePathTDrive { get; set; }
        public string saveFilePath { get; set; }
        public bool CheckTDrive { get; set; }

        public UpdateControl()
        {
            Controls.Add(LabelStatus);
        }

        public void init_updateContrl()
        {
            try
            {
                string Version;
                if (CheckTDrive && File.Exists(versionInfoPathTDrive))
                    Version = File.ReadAllText(versionInfoPathTDrive);
                else
                    using (WebClient Client = new WebClient()) Version = Client.DownloadString(versionInfoPathFTP);
                LabelStatus.Text = "Latest version: " + Version.Trim();
            }
            catch (Exception ex)
            {
                LabelStatus.Text = "Update check failed: " + ex.Message;
            }
        }
    }
}
