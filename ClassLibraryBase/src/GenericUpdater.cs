/*
 * A dialog that gives an update control the locations of a project's version file and installer
 * and starts its update check. The project name comes from the constructor. Once the form is
 * shown, a one-second timer fires once, checks the name, builds the paths and calls
 * init_updateContrl. Without a name it shows an error and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class GenericUpdater : Form
    {
        private string InHouseUpdateLocation = @"\\192.168.0.99\T_Drive\User_volume\Production\SoftwareUpdate\";
        private string FtpUpdateLocation = "http://updates.example/software/";

        private System.ComponentModel.IContainer components;
        private MetOneUpdater.UpdateControl UpdateCtrl;
        private Timer TimerStart;

        public GenericUpdater()
        {
            InitializeComponent();
        }

        public GenericUpdater(string ProjectName)
        {
            InitializeComponent();

            this.ProjectName = ProjectName;
        }

        public string ProjectName
        {
            get;
            private set;
        }

        private void GenericUpdater_Shown(object sender, EventArgs e)
        {
            // Waiting for the timer's 1000 ms interval lets the form finish appearing before the
            // check starts.
            this.TimerStart.Enabled = true;
        }

        private void TimerStart_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs only once.
            this.TimerStart.Enabled = false;

            if (String.IsNullOrEmpty(this.ProjectName))
            {
                MessageBox.Show("Project Name Not Specified!!", "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // For ProjectName Foo this gives Foo/version.txt and Foo/Foo.msi under the web
            // location, the same paths with backslashes under the share, and Foo.msi in the temp
            // folder as the save target.
            UpdateCtrl.versionInfoPathFTP = FtpUpdateLocation + this.ProjectName + "/version.txt";
            UpdateCtrl.downloadFilePathFTP = FtpUpdateLocation + this.ProjectName + "/" + this.ProjectName + ".msi";

            UpdateCtrl.versionInfoPathTDrive = InHouseUpdateLocation + this.ProjectName + "\\version.txt";
            UpdateCtrl.downloadFilePathTDrive = InHouseUpdateLocation + this.ProjectName + "\\" + this.ProjectName + ".msi";

            UpdateCtrl.saveFilePath = Path.Combine(Path.GetTempPath(), this.ProjectName + ".msi");

            UpdateCtrl.CheckTDrive = true;
            UpdateCtrl.init_updateContrl();

        }




        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericUpdater));
            this.UpdateCtrl = new MetOneUpdater.UpdateControl();
            this.TimerStart = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // UpdateCtrl
            // 
            this.UpdateCtrl.BackColor = System.Drawing.Color.White;
            this.UpdateCtrl.CheckTDrive = false;
            this.UpdateCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UpdateCtrl.downloadFilePathFTP = null;
            this.UpdateCtrl.downloadFilePathTDrive = null;
            this.UpdateCtrl.Location = new System.Drawing.Point(0, 0);
            this.UpdateCtrl.Name = "UpdateCtrl";
            this.UpdateCtrl.Padding = new System.Windows.Forms.Padding(5);
            this.UpdateCtrl.saveFilePath = null;
            this.UpdateCtrl.Size = new System.Drawing.Size(357, 241);
            this.UpdateCtrl.TabIndex = 0;
            this.UpdateCtrl.versionInfoPathFTP = null;
            this.UpdateCtrl.versionInfoPathTDrive = null;
            // 
            // TimerStart
            // 
            this.TimerStart.Interval = 1000;
            this.TimerStart.Tick += new System.EventHandler(this.TimerStart_Tick);
            // 
            // GenericUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 241);
            this.Controls.Add(this.UpdateCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GenericUpdater";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check Updates";
            this.Shown += new System.EventHandler(this.GenericUpdater_Shown);
            this.ResumeLayout(false);

        }
    }
}
