namespace ClassLibraryBase
{
    partial class FileTreeView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTreeView));
            this.TreeViewCtrl = new System.Windows.Forms.TreeView();
            this.ContextMenuStripFile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoveItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FileExplorerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImageListItem = new System.Windows.Forms.ImageList(this.components);
            this.GroupBoxSearchFile = new System.Windows.Forms.GroupBox();
            this.PanelFileButtons = new System.Windows.Forms.Panel();
            this.VistaButtonUpdate = new VistaButton();
            this.VistaButtonFolder = new VistaButton();
            this.MaskedTextBoxSearchFiles = new System.Windows.Forms.MaskedTextBox();
            this.PanelCustomButtons = new System.Windows.Forms.Panel();
            this.VistaButtonCustom3 = new VistaButton();
            this.VistaButtonCustom2 = new VistaButton();
            this.VistaButtonCustom1 = new VistaButton();
            this.PanelFolder = new System.Windows.Forms.Panel();
            this.MaskedTextBoxFolder = new System.Windows.Forms.MaskedTextBox();
            this.ContextMenuStripFile.SuspendLayout();
            this.GroupBoxSearchFile.SuspendLayout();
            this.PanelFileButtons.SuspendLayout();
            this.PanelCustomButtons.SuspendLayout();
            this.PanelFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeViewCtrl
            // 
            this.TreeViewCtrl.CheckBoxes = true;
            this.TreeViewCtrl.ContextMenuStrip = this.ContextMenuStripFile;
            this.TreeViewCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewCtrl.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.TreeViewCtrl.HideSelection = false;
            this.TreeViewCtrl.ImageIndex = 0;
            this.TreeViewCtrl.ImageList = this.ImageListItem;
            this.TreeViewCtrl.Indent = 20;
            this.TreeViewCtrl.Location = new System.Drawing.Point(0, 37);
            this.TreeViewCtrl.Name = "TreeViewCtrl";
            this.TreeViewCtrl.SelectedImageIndex = 0;
            this.TreeViewCtrl.Size = new System.Drawing.Size(1214, 525);
            this.TreeViewCtrl.TabIndex = 0;
            this.TreeViewCtrl.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeViewCtrl_AfterLabelEdit);
            this.TreeViewCtrl.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewCtrl_AfterCheck);
            this.TreeViewCtrl.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewCtrl_DrawNode);
            this.TreeViewCtrl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewCtrl_AfterSelect);
            this.TreeViewCtrl.DoubleClick += new System.EventHandler(this.TreeViewCtrl_DoubleClick);
            // 
            // ContextMenuStripFile
            // 
            this.ContextMenuStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddItemToolStripMenuItem,
            this.RemoveItemToolStripMenuItem,
            this.ToolStripSeparator1,
            this.FileExplorerToolStripMenuItem});
            this.ContextMenuStripFile.Name = "ContextMenuStrip";
            this.ContextMenuStripFile.Size = new System.Drawing.Size(150, 76);
            // 
            // AddItemToolStripMenuItem
            // 
            this.AddItemToolStripMenuItem.Name = "AddItemToolStripMenuItem";
            this.AddItemToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.AddItemToolStripMenuItem.Text = "Add Item";
            this.AddItemToolStripMenuItem.Click += new System.EventHandler(this.AddItemToolStripMenuItem_Click);
            // 
            // RemoveItemToolStripMenuItem
            // 
            this.RemoveItemToolStripMenuItem.Name = "RemoveItemToolStripMenuItem";
            this.RemoveItemToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.RemoveItemToolStripMenuItem.Text = "Remove Item";
            this.RemoveItemToolStripMenuItem.Click += new System.EventHandler(this.RemoveItemToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(146, 6);
            // 
            // FileExplorerToolStripMenuItem
            // 
            this.FileExplorerToolStripMenuItem.Name = "FileExplorerToolStripMenuItem";
            this.FileExplorerToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.FileExplorerToolStripMenuItem.Text = "Open Explorer";
            this.FileExplorerToolStripMenuItem.Click += new System.EventHandler(this.FileExplorerToolStripMenuItem_Click);
            // 
            // ImageListItem
            // 
            this.ImageListItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListItem.ImageStream")));
            this.ImageListItem.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListItem.Images.SetKeyName(0, "Folder_Open.png");
            this.ImageListItem.Images.SetKeyName(1, "Stuffed_Folder.png");
            this.ImageListItem.Images.SetKeyName(2, "1435_ClipBoard.png");
            this.ImageListItem.Images.SetKeyName(3, "005_Task_48x48_72.png");
            // 
            // GroupBoxSearchFile
            // 
            this.GroupBoxSearchFile.Controls.Add(this.PanelFileButtons);
            this.GroupBoxSearchFile.Controls.Add(this.MaskedTextBoxSearchFiles);
            this.GroupBoxSearchFile.Controls.Add(this.PanelCustomButtons);
            this.GroupBoxSearchFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GroupBoxSearchFile.Location = new System.Drawing.Point(0, 562);
            this.GroupBoxSearchFile.Name = "GroupBoxSearchFile";
            this.GroupBoxSearchFile.Size = new System.Drawing.Size(1214, 51);
            this.GroupBoxSearchFile.TabIndex = 4;
            this.GroupBoxSearchFile.TabStop = false;
            this.GroupBoxSearchFile.Text = "Search Files";
            // 
            // PanelFileButtons
            // 
            this.PanelFileButtons.Controls.Add(this.VistaButtonUpdate);
            this.PanelFileButtons.Controls.Add(this.VistaButtonFolder);
            this.PanelFileButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelFileButtons.Location = new System.Drawing.Point(3, 18);
            this.PanelFileButtons.Name = "PanelFileButtons";
            this.PanelFileButtons.Size = new System.Drawing.Size(198, 30);
            this.PanelFileButtons.TabIndex = 1;
            // 
            // VistaButtonUpdate
            // 
            this.VistaButtonUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonUpdate.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonUpdate.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonUpdate.ButtonText = "Refresh";
            this.VistaButtonUpdate.ButtonTextDown = "Refresh";
            this.VistaButtonUpdate.CornerRadius = 0;
            this.VistaButtonUpdate.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonUpdate.FollowThemeColorTone = true;
            this.VistaButtonUpdate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonUpdate.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonUpdate.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonUpdate.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonUpdate.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonUpdate.ForeColorDownDisabled = System.Drawing.Color.Yellow;
            this.VistaButtonUpdate.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonUpdate.HintText = "";
            this.VistaButtonUpdate.Location = new System.Drawing.Point(93, 0);
            this.VistaButtonUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.VistaButtonUpdate.Name = "VistaButtonUpdate";
            this.VistaButtonUpdate.OptionalButtonText = null;
            this.VistaButtonUpdate.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonUpdate.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonUpdate.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonUpdate.Size = new System.Drawing.Size(93, 30);
            this.VistaButtonUpdate.SyncButtonForeColor = true;
            this.VistaButtonUpdate.TabIndex = 6;
            this.VistaButtonUpdate.Click += new System.EventHandler(this.VistaButtonUpdate_Click);
            // 
            // VistaButtonFolder
            // 
            this.VistaButtonFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonFolder.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonFolder.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonFolder.ButtonText = "Browse";
            this.VistaButtonFolder.ButtonTextDown = "Browse";
            this.VistaButtonFolder.CornerRadius = 0;
            this.VistaButtonFolder.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonFolder.FollowThemeColorTone = true;
            this.VistaButtonFolder.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonFolder.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonFolder.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonFolder.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonFolder.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFolder.ForeColorDownDisabled = System.Drawing.Color.Yellow;
            this.VistaButtonFolder.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonFolder.HintText = "";
            this.VistaButtonFolder.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonFolder.Margin = new System.Windows.Forms.Padding(2);
            this.VistaButtonFolder.Name = "VistaButtonFolder";
            this.VistaButtonFolder.OptionalButtonText = null;
            this.VistaButtonFolder.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonFolder.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonFolder.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonFolder.Size = new System.Drawing.Size(93, 30);
            this.VistaButtonFolder.SyncButtonForeColor = true;
            this.VistaButtonFolder.TabIndex = 5;
            this.VistaButtonFolder.Click += new System.EventHandler(this.VistaButtonFolder_Click);
            // 
            // MaskedTextBoxSearchFiles
            // 
            this.MaskedTextBoxSearchFiles.Location = new System.Drawing.Point(209, 20);
            this.MaskedTextBoxSearchFiles.Name = "MaskedTextBoxSearchFiles";
            this.MaskedTextBoxSearchFiles.Size = new System.Drawing.Size(151, 22);
            this.MaskedTextBoxSearchFiles.TabIndex = 0;
            this.MaskedTextBoxSearchFiles.Text = "*.mca";
            this.MaskedTextBoxSearchFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PanelCustomButtons
            // 
            this.PanelCustomButtons.Controls.Add(this.VistaButtonCustom3);
            this.PanelCustomButtons.Controls.Add(this.VistaButtonCustom2);
            this.PanelCustomButtons.Controls.Add(this.VistaButtonCustom1);
            this.PanelCustomButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.PanelCustomButtons.Location = new System.Drawing.Point(631, 18);
            this.PanelCustomButtons.Name = "PanelCustomButtons";
            this.PanelCustomButtons.Size = new System.Drawing.Size(580, 30);
            this.PanelCustomButtons.TabIndex = 7;
            // 
            // VistaButtonCustom3
            // 
            this.VistaButtonCustom3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonCustom3.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonCustom3.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonCustom3.ButtonText = "";
            this.VistaButtonCustom3.ButtonTextDown = "";
            this.VistaButtonCustom3.CornerRadius = 0;
            this.VistaButtonCustom3.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonCustom3.FollowThemeColorTone = true;
            this.VistaButtonCustom3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCustom3.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCustom3.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonCustom3.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCustom3.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonCustom3.ForeColorDownDisabled = System.Drawing.Color.Yellow;
            this.VistaButtonCustom3.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonCustom3.HintText = "";
            this.VistaButtonCustom3.Location = new System.Drawing.Point(91, 0);
            this.VistaButtonCustom3.Margin = new System.Windows.Forms.Padding(2);
            this.VistaButtonCustom3.Name = "VistaButtonCustom3";
            this.VistaButtonCustom3.OptionalButtonText = null;
            this.VistaButtonCustom3.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonCustom3.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonCustom3.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonCustom3.Size = new System.Drawing.Size(163, 30);
            this.VistaButtonCustom3.SyncButtonForeColor = true;
            this.VistaButtonCustom3.TabIndex = 9;
            this.VistaButtonCustom3.Visible = false;
            this.VistaButtonCustom3.Click += new System.EventHandler(this.VistaButtonCustom3_Click);
            // 
            // VistaButtonCustom2
            // 
            this.VistaButtonCustom2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonCustom2.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonCustom2.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonCustom2.ButtonText = "";
            this.VistaButtonCustom2.ButtonTextDown = "";
            this.VistaButtonCustom2.CornerRadius = 0;
            this.VistaButtonCustom2.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonCustom2.FollowThemeColorTone = true;
            this.VistaButtonCustom2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCustom2.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCustom2.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonCustom2.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCustom2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonCustom2.ForeColorDownDisabled = System.Drawing.Color.Yellow;
            this.VistaButtonCustom2.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonCustom2.HintText = "";
            this.VistaButtonCustom2.Location = new System.Drawing.Point(254, 0);
            this.VistaButtonCustom2.Margin = new System.Windows.Forms.Padding(2);
            this.VistaButtonCustom2.Name = "VistaButtonCustom2";
            this.VistaButtonCustom2.OptionalButtonText = null;
            this.VistaButtonCustom2.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonCustom2.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonCustom2.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonCustom2.Size = new System.Drawing.Size(163, 30);
            this.VistaButtonCustom2.SyncButtonForeColor = true;
            this.VistaButtonCustom2.TabIndex = 8;
            this.VistaButtonCustom2.Visible = false;
            this.VistaButtonCustom2.Click += new System.EventHandler(this.VistaButtonCustom2_Click);
            // 
            // VistaButtonCustom1
            // 
            this.VistaButtonCustom1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonCustom1.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonCustom1.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonCustom1.ButtonText = "";
            this.VistaButtonCustom1.ButtonTextDown = "";
            this.VistaButtonCustom1.CornerRadius = 0;
            this.VistaButtonCustom1.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonCustom1.FollowThemeColorTone = true;
            this.VistaButtonCustom1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCustom1.FontDisabled = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCustom1.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonCustom1.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCustom1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonCustom1.ForeColorDownDisabled = System.Drawing.Color.Yellow;
            this.VistaButtonCustom1.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonCustom1.HintText = "";
            this.VistaButtonCustom1.Location = new System.Drawing.Point(417, 0);
            this.VistaButtonCustom1.Margin = new System.Windows.Forms.Padding(2);
            this.VistaButtonCustom1.Name = "VistaButtonCustom1";
            this.VistaButtonCustom1.OptionalButtonText = null;
            this.VistaButtonCustom1.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonCustom1.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonCustom1.OptionalTextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonCustom1.Size = new System.Drawing.Size(163, 30);
            this.VistaButtonCustom1.SyncButtonForeColor = true;
            this.VistaButtonCustom1.TabIndex = 7;
            this.VistaButtonCustom1.Visible = false;
            this.VistaButtonCustom1.Click += new System.EventHandler(this.VistaButtonCustom1_Click);
            // 
            // PanelFolder
            // 
            this.PanelFolder.Controls.Add(this.MaskedTextBoxFolder);
            this.PanelFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelFolder.Location = new System.Drawing.Point(0, 0);
            this.PanelFolder.Name = "PanelFolder";
            this.PanelFolder.Padding = new System.Windows.Forms.Padding(6);
            this.PanelFolder.Size = new System.Drawing.Size(1214, 37);
            this.PanelFolder.TabIndex = 5;
            // 
            // MaskedTextBoxFolder
            // 
            this.MaskedTextBoxFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaskedTextBoxFolder.Location = new System.Drawing.Point(6, 6);
            this.MaskedTextBoxFolder.Name = "MaskedTextBoxFolder";
            this.MaskedTextBoxFolder.Size = new System.Drawing.Size(1202, 22);
            this.MaskedTextBoxFolder.TabIndex = 0;
            this.MaskedTextBoxFolder.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MaskedTextBoxFolder_KeyUp);
            // 
            // FileTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeViewCtrl);
            this.Controls.Add(this.PanelFolder);
            this.Controls.Add(this.GroupBoxSearchFile);
            this.Name = "FileTreeView";
            this.Size = new System.Drawing.Size(1214, 613);
            this.Load += new System.EventHandler(this.FileTreeView_Load);
            this.ContextMenuStripFile.ResumeLayout(false);
            this.GroupBoxSearchFile.ResumeLayout(false);
            this.GroupBoxSearchFile.PerformLayout();
            this.PanelFileButtons.ResumeLayout(false);
            this.PanelCustomButtons.ResumeLayout(false);
            this.PanelFolder.ResumeLayout(false);
            this.PanelFolder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView TreeViewCtrl;
        private System.Windows.Forms.ImageList ImageListItem;
        private System.Windows.Forms.GroupBox GroupBoxSearchFile;
        protected VistaButton VistaButtonFolder;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxSearchFiles;
        protected VistaButton VistaButtonUpdate;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStripFile;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem AddItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RemoveItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FileExplorerToolStripMenuItem;
        protected VistaButton VistaButtonCustom1;
        protected VistaButton VistaButtonCustom2;
        private System.Windows.Forms.Panel PanelCustomButtons;
        private System.Windows.Forms.Panel PanelFileButtons;
        protected VistaButton VistaButtonCustom3;
        private System.Windows.Forms.Panel PanelFolder;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxFolder;
    }
}
