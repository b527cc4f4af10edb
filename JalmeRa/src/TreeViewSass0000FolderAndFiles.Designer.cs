namespace JalmeRa
{
    partial class TreeViewSass0000FolderAndFiles
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewSass0000FolderAndFiles));
            this.TreeViewCtrl = new System.Windows.Forms.TreeView();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.PanelFunc = new System.Windows.Forms.Panel();
            this.CheckBoxTXT = new System.Windows.Forms.CheckBox();
            this.ButtonFolder = new System.Windows.Forms.Button();
            this.ButtonRefresh = new System.Windows.Forms.Button();
            this.PanelFunc.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeViewCtrl
            // 
            this.TreeViewCtrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewCtrl.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.TreeViewCtrl.HideSelection = false;
            this.TreeViewCtrl.HotTracking = true;
            this.TreeViewCtrl.ImageIndex = 0;
            this.TreeViewCtrl.ImageList = this.IconList;
            this.TreeViewCtrl.Location = new System.Drawing.Point(0, 0);
            this.TreeViewCtrl.Name = "TreeViewCtrl";
            this.TreeViewCtrl.SelectedImageIndex = 0;
            this.TreeViewCtrl.ShowNodeToolTips = true;
            this.TreeViewCtrl.Size = new System.Drawing.Size(395, 563);
            this.TreeViewCtrl.TabIndex = 1;
            this.TreeViewCtrl.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewCtrl_DrawNode);
            this.TreeViewCtrl.SizeChanged += new System.EventHandler(this.TreeViewCtrl_SizeChanged);
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconList.ImageStream")));
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            this.IconList.Images.SetKeyName(0, "folder.ico");
            this.IconList.Images.SetKeyName(1, "processor.ico");
            this.IconList.Images.SetKeyName(2, "drive.ico");
            this.IconList.Images.SetKeyName(3, "file_extension_dat.ico");
            this.IconList.Images.SetKeyName(4, "file_extension_xls.ico");
            this.IconList.Images.SetKeyName(5, "file_extension_txt.ico");
            // 
            // PanelFunc
            // 
            this.PanelFunc.Controls.Add(this.CheckBoxTXT);
            this.PanelFunc.Controls.Add(this.ButtonRefresh);
            this.PanelFunc.Controls.Add(this.ButtonFolder);
            this.PanelFunc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFunc.Location = new System.Drawing.Point(0, 563);
            this.PanelFunc.Name = "PanelFunc";
            this.PanelFunc.Padding = new System.Windows.Forms.Padding(3);
            this.PanelFunc.Size = new System.Drawing.Size(395, 34);
            this.PanelFunc.TabIndex = 2;
            // 
            // CheckBoxTXT
            // 
            this.CheckBoxTXT.AutoSize = true;
            this.CheckBoxTXT.Dock = System.Windows.Forms.DockStyle.Left;
            this.CheckBoxTXT.Location = new System.Drawing.Point(3, 3);
            this.CheckBoxTXT.Name = "CheckBoxTXT";
            this.CheckBoxTXT.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.CheckBoxTXT.Size = new System.Drawing.Size(170, 28);
            this.CheckBoxTXT.TabIndex = 3;
            this.CheckBoxTXT.Text = "Show Alarm/Settings Files";
            this.CheckBoxTXT.UseVisualStyleBackColor = true;
            this.CheckBoxTXT.CheckedChanged += new System.EventHandler(this.CheckBoxTXT_CheckedChanged);
            // 
            // ButtonFolder
            // 
            this.ButtonFolder.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonFolder.Location = new System.Drawing.Point(310, 3);
            this.ButtonFolder.Name = "ButtonFolder";
            this.ButtonFolder.Size = new System.Drawing.Size(82, 28);
            this.ButtonFolder.TabIndex = 0;
            this.ButtonFolder.Text = "SetFolder";
            this.ButtonFolder.UseVisualStyleBackColor = true;
            this.ButtonFolder.Visible = false;
            this.ButtonFolder.Click += new System.EventHandler(this.ButtonFolder_Click);
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonRefresh.Location = new System.Drawing.Point(245, 3);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(65, 28);
            this.ButtonRefresh.TabIndex = 2;
            this.ButtonRefresh.Text = "Refresh";
            this.ButtonRefresh.UseVisualStyleBackColor = true;
            this.ButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
            // 
            // TreeViewSass0000FolderAndFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeViewCtrl);
            this.Controls.Add(this.PanelFunc);
            this.Name = "TreeViewSass0000FolderAndFiles";
            this.Size = new System.Drawing.Size(395, 597);
            this.PanelFunc.ResumeLayout(false);
            this.PanelFunc.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button ButtonFolder;
        private System.Windows.Forms.Button ButtonRefresh;
        protected System.Windows.Forms.TreeView TreeViewCtrl;
        protected System.Windows.Forms.ImageList IconList;
        private System.Windows.Forms.Panel PanelFunc;
        private System.Windows.Forms.CheckBox CheckBoxTXT;
    }
}
