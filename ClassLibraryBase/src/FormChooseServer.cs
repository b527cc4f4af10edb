/*
 * Lets the user pick one server name from a supplied list by moving it from the available list box
 * into the selected one. SetServers fills the available list and skips null or empty names.
 * CheckMoveButton recomputes which buttons are enabled after each move. Adding is allowed only
 * while the selected list is empty, so SelectedServer reads back at most one entry; OK is enabled
 * only when it exists.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryBase
{
  public class FormChooseServer : ClassLibraryBase.FormBase
  {
    private System.ComponentModel.IContainer components;
    private Panel panel1;
    private GroupBox GroupBoxAvailable;
    private ListBox ListBoxAvailable;
    private Panel PanelMoveItem;
    private Panel Panel6;
    private Button ButtonRemove;
    private Button ButtonAdd;
    private GroupBox GroupBoxSelected;
    private ListBox ListBoxSelected;
    private Button ButtonOK;
    private Button ButtonCancel;

    /// <summary>
    /// Returns the single chosen name, or an empty string when nothing has been moved across.
    /// </summary>
    public string SelectedServer
    {
      get
      {
        if(ListBoxSelected.Items.Count > 0)
        {
          return ListBoxSelected.Items[0].ToString();
        }
        return string.Empty;
      }
    }

    public FormChooseServer()
    {
      this.InitializeComponent();
      this.CheckMoveButton();
    }

    public FormChooseServer(System.Collections.Generic.List<string> Servers)
    {
      this.InitializeComponent();
      this.SetServers(Servers);
    }

    private void FormChooseServer_Shown(object sender, EventArgs e)
    {
      // Averages the two group box widths; at design size 240 and 256 give 248, and the
      // Fill-docked selected box takes the remaining 248, so both halves match.
      this.GroupBoxAvailable.Width = (this.GroupBoxAvailable.Width + this.GroupBoxSelected.Width) / 2;
      this.TopMost = true;
      this.BringToFront();
    }

    private void FormChooseServer_Resize(object sender, EventArgs e)
    {
      this.GroupBoxAvailable.Width = (this.GroupBoxAvailable.Width + this.GroupBoxSelected.Width) / 2;
    }

    public void SetServers(System.Collections.Generic.List<string> Servers)
    {
      this.ListBoxAvailable.Items.Clear();
      foreach(string s in Servers)
      {
        if(!string.IsNullOrEmpty(s))
        {
          this.ListBoxAvailable.Items.Add(s);
        }
      }

      this.CheckMoveButton();
    }

    private void CheckMoveButton()
    {
      // Add needs a highlighted available item and an empty selected list; this caps the choice at
      // one server.
      this.ButtonAdd.Enabled = this.ListBoxAvailable.SelectedItem != null && this.ListBoxSelected.Items.Count == 0;
      this.ButtonRemove.Enabled = this.ListBoxSelected.SelectedItem != null;
      this.ButtonOK.Enabled = this.ListBoxSelected.Items.Count > 0;
    }

    private void ButtonAdd_Click(object sender, EventArgs e)
    {
      // With multi-extended selection, SelectedItem is the first highlighted item, so only that
      // one moves.
      object SelectedItem = this.ListBoxAvailable.SelectedItem;
      this.ListBoxSelected.Items.Add(SelectedItem);
      this.ListBoxAvailable.Items.Remove(SelectedItem);
      this.CheckMoveButton();
    }

    private void ButtonRemove_Click(object sender, EventArgs e)
    {
      object SelectedItem = this.ListBoxSelected.SelectedItem;
      this.ListBoxAvailable.Items.Add(SelectedItem);
      this.ListBoxSelected.Items.Remove(SelectedItem);
      this.CheckMoveButton();
    }

    private void ListBoxAvailable_Click(object sender, EventArgs e)
    {
      // Only Add is refreshed here; Remove and OK keep their state until the next move.
      this.ButtonAdd.Enabled = this.ListBoxAvailable.SelectedItem != null && this.ListBoxSelected.Items.Count == 0;
    }

    private void ListBoxSelected_Click(object sender, EventArgs e)
    {
      this.ButtonRemove.Enabled = this.ListBoxSelected.SelectedItem != null;
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.ButtonOK = new System.Windows.Forms.Button();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.GroupBoxAvailable = new System.Windows.Forms.GroupBox();
      this.ListBoxAvailable = new System.Windows.Forms.ListBox();
      this.PanelMoveItem = new System.Windows.Forms.Panel();
      this.Panel6 = new System.Windows.Forms.Panel();
      this.ButtonRemove = new System.Windows.Forms.Button();
      this.ButtonAdd = new System.Windows.Forms.Button();
      this.GroupBoxSelected = new System.Windows.Forms.GroupBox();
      this.ListBoxSelected = new System.Windows.Forms.ListBox();
      this.panel1.SuspendLayout();
      this.GroupBoxAvailable.SuspendLayout();
      this.PanelMoveItem.SuspendLayout();
      this.Panel6.SuspendLayout();
      this.GroupBoxSelected.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.ButtonOK);
      this.panel1.Controls.Add(this.ButtonCancel);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 147);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 3);
      this.panel1.Size = new System.Drawing.Size(534, 32);
      this.panel1.TabIndex = 0;
      // 
      // ButtonOK
      // 
      this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ButtonOK.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonOK.Location = new System.Drawing.Point(321, 2);
      this.ButtonOK.Name = "ButtonOK";
      this.ButtonOK.Size = new System.Drawing.Size(105, 27);
      this.ButtonOK.TabIndex = 0;
      this.ButtonOK.Text = "OK";
      this.ButtonOK.UseVisualStyleBackColor = true;
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.ButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
      this.ButtonCancel.Location = new System.Drawing.Point(426, 2);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(105, 27);
      this.ButtonCancel.TabIndex = 1;
      this.ButtonCancel.Text = "Cancel";
      this.ButtonCancel.UseVisualStyleBackColor = true;
      // 
      // GroupBoxAvailable
      // 
      this.GroupBoxAvailable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.GroupBoxAvailable.Controls.Add(this.ListBoxAvailable);
      this.GroupBoxAvailable.Dock = System.Windows.Forms.DockStyle.Left;
      this.GroupBoxAvailable.Location = new System.Drawing.Point(0, 0);
      this.GroupBoxAvailable.Name = "GroupBoxAvailable";
      this.GroupBoxAvailable.Size = new System.Drawing.Size(240, 147);
      this.GroupBoxAvailable.TabIndex = 27;
      this.GroupBoxAvailable.TabStop = false;
      this.GroupBoxAvailable.Text = "Available Server";
      // 
      // ListBoxAvailable
      // 
      this.ListBoxAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ListBoxAvailable.FormattingEnabled = true;
      this.ListBoxAvailable.ItemHeight = 14;
      this.ListBoxAvailable.Location = new System.Drawing.Point(3, 18);
      this.ListBoxAvailable.Name = "ListBoxAvailable";
      this.ListBoxAvailable.ScrollAlwaysVisible = true;
      this.ListBoxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.ListBoxAvailable.Size = new System.Drawing.Size(234, 126);
      this.ListBoxAvailable.TabIndex = 23;
      this.ListBoxAvailable.Click += new System.EventHandler(this.ListBoxAvailable_Click);
      // 
      // PanelMoveItem
      // 
      this.PanelMoveItem.Controls.Add(this.Panel6);
      this.PanelMoveItem.Dock = System.Windows.Forms.DockStyle.Left;
      this.PanelMoveItem.Location = new System.Drawing.Point(240, 0);
      this.PanelMoveItem.Name = "PanelMoveItem";
      this.PanelMoveItem.Padding = new System.Windows.Forms.Padding(5, 46, 5, 5);
      this.PanelMoveItem.Size = new System.Drawing.Size(38, 147);
      this.PanelMoveItem.TabIndex = 28;
      // 
      // Panel6
      // 
      this.Panel6.Controls.Add(this.ButtonRemove);
      this.Panel6.Controls.Add(this.ButtonAdd);
      this.Panel6.Dock = System.Windows.Forms.DockStyle.Top;
      this.Panel6.Location = new System.Drawing.Point(5, 46);
      this.Panel6.Name = "Panel6";
      this.Panel6.Size = new System.Drawing.Size(28, 71);
      this.Panel6.TabIndex = 35;
      // 
      // ButtonRemove
      // 
      this.ButtonRemove.Dock = System.Windows.Forms.DockStyle.Top;
      this.ButtonRemove.Enabled = false;
      this.ButtonRemove.Image = global::ClassLibraryBase.Properties.Resources.Left;
      this.ButtonRemove.Location = new System.Drawing.Point(0, 27);
      this.ButtonRemove.Name = "ButtonRemove";
      this.ButtonRemove.Size = new System.Drawing.Size(28, 27);
      this.ButtonRemove.TabIndex = 4;
      this.ButtonRemove.UseVisualStyleBackColor = true;
      this.ButtonRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
      // 
      // ButtonAdd
      // 
      this.ButtonAdd.Dock = System.Windows.Forms.DockStyle.Top;
      this.ButtonAdd.Enabled = false;
      this.ButtonAdd.Image = global::ClassLibraryBase.Properties.Resources.Right;
      this.ButtonAdd.Location = new System.Drawing.Point(0, 0);
      this.ButtonAdd.Name = "ButtonAdd";
      this.ButtonAdd.Size = new System.Drawing.Size(28, 27);
      this.ButtonAdd.TabIndex = 3;
      this.ButtonAdd.UseVisualStyleBackColor = true;
      this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
      // 
      // GroupBoxSelected
      // 
      this.GroupBoxSelected.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.GroupBoxSelected.Controls.Add(this.ListBoxSelected);
      this.GroupBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GroupBoxSelected.Location = new System.Drawing.Point(278, 0);
      this.GroupBoxSelected.Name = "GroupBoxSelected";
      this.GroupBoxSelected.Size = new System.Drawing.Size(256, 147);
      this.GroupBoxSelected.TabIndex = 29;
      this.GroupBoxSelected.TabStop = false;
      this.GroupBoxSelected.Text = "Selected Server";
      // 
      // ListBoxSelected
      // 
      this.ListBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ListBoxSelected.FormattingEnabled = true;
      this.ListBoxSelected.ItemHeight = 14;
      this.ListBoxSelected.Location = new System.Drawing.Point(3, 18);
      this.ListBoxSelected.Name = "ListBoxSelected";
      this.ListBoxSelected.ScrollAlwaysVisible = true;
      this.ListBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.ListBoxSelected.Size = new System.Drawing.Size(250, 126);
      this.ListBoxSelected.TabIndex = 25;
      this.ListBoxSelected.Click += new System.EventHandler(this.ListBoxSelected_Click);
      // 
      // FormChooseServer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.ClientSize = new System.Drawing.Size(534, 179);
      this.ControlBox = false;
      this.Controls.Add(this.GroupBoxSelected);
      this.Controls.Add(this.PanelMoveItem);
      this.Controls.Add(this.GroupBoxAvailable);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "FormChooseServer";
      this.Text = "Select Sql Express Server";
      this.TopMost = true;
      this.Shown += new System.EventHandler(this.FormChooseServer_Shown);
      this.Resize += new System.EventHandler(this.FormChooseServer_Resize);
      this.panel1.ResumeLayout(false);
      this.GroupBoxAvailable.ResumeLayout(false);
      this.PanelMoveItem.ResumeLayout(false);
      this.Panel6.ResumeLayout(false);
      this.GroupBoxSelected.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
