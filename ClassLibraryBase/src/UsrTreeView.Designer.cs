namespace ClassLibraryBase
{
  partial class UsrTreeView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.PanelButtons = new System.Windows.Forms.Panel();
      this.VistaButtonDel = new ClassLibraryBase.VistaButton();
      this.VistaButtonDummy0 = new ClassLibraryBase.VistaButton();
      this.VistaButtonAdd = new ClassLibraryBase.VistaButton();
      this.VistaButtonDummy1 = new ClassLibraryBase.VistaButton();
      this.TreeViewSystem = new System.Windows.Forms.TreeView();
      this.VistaButtonReload = new ClassLibraryBase.VistaButton();
      this.PanelButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // PanelButtons
      // 
      this.PanelButtons.Controls.Add(this.VistaButtonReload);
      this.PanelButtons.Controls.Add(this.VistaButtonDel);
      this.PanelButtons.Controls.Add(this.VistaButtonDummy0);
      this.PanelButtons.Controls.Add(this.VistaButtonAdd);
      this.PanelButtons.Controls.Add(this.VistaButtonDummy1);
      this.PanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.PanelButtons.Location = new System.Drawing.Point(3, 368);
      this.PanelButtons.Name = "PanelButtons";
      this.PanelButtons.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
      this.PanelButtons.Size = new System.Drawing.Size(218, 31);
      this.PanelButtons.TabIndex = 8;
      this.PanelButtons.Tag = "NoFontSync";
      this.PanelButtons.Resize += new System.EventHandler(this.PanelButtons_Resize);
      // 
      // VistaButtonDel
      // 
      this.VistaButtonDel.BackColor = System.Drawing.Color.Transparent;
      this.VistaButtonDel.BaseColor = System.Drawing.Color.Black;
      this.VistaButtonDel.ButtonText = "Del";
      this.VistaButtonDel.CornerRadius = 0;
      this.VistaButtonDel.Dock = System.Windows.Forms.DockStyle.Left;
      this.VistaButtonDel.Enabled = false;
      this.VistaButtonDel.Location = new System.Drawing.Point(77, 3);
      this.VistaButtonDel.Name = "VistaButtonDel";
      this.VistaButtonDel.Size = new System.Drawing.Size(65, 28);
      this.VistaButtonDel.TabIndex = 2;
      this.VistaButtonDel.Click += new System.EventHandler(this.VistaButtonDel_Click);
      // 
      // VistaButtonDummy0
      // 
      this.VistaButtonDummy0.BackColor = System.Drawing.Color.Transparent;
      this.VistaButtonDummy0.BaseColor = System.Drawing.Color.Black;
      this.VistaButtonDummy0.ButtonText = null;
      this.VistaButtonDummy0.CornerRadius = 0;
      this.VistaButtonDummy0.Dock = System.Windows.Forms.DockStyle.Right;
      this.VistaButtonDummy0.Enabled = false;
      this.VistaButtonDummy0.Location = new System.Drawing.Point(206, 3);
      this.VistaButtonDummy0.Name = "VistaButtonDummy0";
      this.VistaButtonDummy0.Size = new System.Drawing.Size(12, 28);
      this.VistaButtonDummy0.TabIndex = 4;
      // 
      // VistaButtonAdd
      // 
      this.VistaButtonAdd.BackColor = System.Drawing.Color.Transparent;
      this.VistaButtonAdd.BaseColor = System.Drawing.Color.Black;
      this.VistaButtonAdd.ButtonText = "Add";
      this.VistaButtonAdd.CornerRadius = 0;
      this.VistaButtonAdd.Dock = System.Windows.Forms.DockStyle.Left;
      this.VistaButtonAdd.Enabled = false;
      this.VistaButtonAdd.Location = new System.Drawing.Point(12, 3);
      this.VistaButtonAdd.Name = "VistaButtonAdd";
      this.VistaButtonAdd.Size = new System.Drawing.Size(65, 28);
      this.VistaButtonAdd.TabIndex = 3;
      this.VistaButtonAdd.Click += new System.EventHandler(this.VistaButtonAdd_Click);
      // 
      // VistaButtonDummy1
      // 
      this.VistaButtonDummy1.BackColor = System.Drawing.Color.Transparent;
      this.VistaButtonDummy1.BaseColor = System.Drawing.Color.Black;
      this.VistaButtonDummy1.ButtonText = null;
      this.VistaButtonDummy1.CornerRadius = 0;
      this.VistaButtonDummy1.Dock = System.Windows.Forms.DockStyle.Left;
      this.VistaButtonDummy1.Enabled = false;
      this.VistaButtonDummy1.Location = new System.Drawing.Point(0, 3);
      this.VistaButtonDummy1.Name = "VistaButtonDummy1";
      this.VistaButtonDummy1.Size = new System.Drawing.Size(12, 28);
      this.VistaButtonDummy1.TabIndex = 5;
      // 
      // TreeViewSystem
      // 
      this.TreeViewSystem.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TreeViewSystem.HideSelection = false;
      this.TreeViewSystem.Location = new System.Drawing.Point(3, 3);
      this.TreeViewSystem.Name = "TreeViewSystem";
      this.TreeViewSystem.ShowNodeToolTips = true;
      this.TreeViewSystem.Size = new System.Drawing.Size(218, 365);
      this.TreeViewSystem.TabIndex = 9;
      this.TreeViewSystem.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeViewSystem_DragDrop);
      this.TreeViewSystem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSystem_AfterSelect);
      this.TreeViewSystem.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeViewSystem_DragEnter);
      this.TreeViewSystem.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeViewSystem_ItemDrag);
      this.TreeViewSystem.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeViewSystem_DragOver);
      // 
      // VistaButtonReload
      // 
      this.VistaButtonReload.BackColor = System.Drawing.Color.Transparent;
      this.VistaButtonReload.BaseColor = System.Drawing.Color.Black;
      this.VistaButtonReload.ButtonText = "Reload";
      this.VistaButtonReload.CornerRadius = 0;
      this.VistaButtonReload.Dock = System.Windows.Forms.DockStyle.Fill;
      this.VistaButtonReload.Enabled = false;
      this.VistaButtonReload.Location = new System.Drawing.Point(142, 3);
      this.VistaButtonReload.Name = "VistaButtonReload";
      this.VistaButtonReload.Size = new System.Drawing.Size(64, 28);
      this.VistaButtonReload.TabIndex = 6;
      this.VistaButtonReload.Click += new System.EventHandler(this.VistaButtonReload_Click);
      // 
      // UsrTreeView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.TreeViewSystem);
      this.Controls.Add(this.PanelButtons);
      this.Name = "UsrTreeView";
      this.Padding = new System.Windows.Forms.Padding(3);
      this.Size = new System.Drawing.Size(224, 402);
      this.PanelButtons.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel PanelButtons;
    private VistaButton VistaButtonDummy0;
    private VistaButton VistaButtonDel;
    private VistaButton VistaButtonAdd;
    private VistaButton VistaButtonDummy1;
    private System.Windows.Forms.TreeView TreeViewSystem;
    private VistaButton VistaButtonReload;
  }
}
