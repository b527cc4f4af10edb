/*
 * A Windows Forms user control that lets the user move items between an available list and a
 * selected list and reorder the selected list. Buttons and double-clicks move items by calling
 * AddChannel, RemoveChannel and AddAllChannel. Remove-all does not move items itself: it raises
 * ResetListBoxItems with both live item collections and lets the handler decide their contents.
 * After each change, UpdateButtonState works out again which buttons are enabled, and
 * OnSelectedItemChanged is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


using System.Drawing;
using System.Drawing.Design;
using System.Windows;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Collections.Generic;
namespace ClassLibraryBase
{
    [ToolboxItem(true)]

    public class FieldSelectorControl : UserControlBase
    {
        private Button ButtonDown;
        private System.ComponentModel.IContainer components;
        private Panel PanelFieldSelector;
        private GroupBox GroupBoxSelectedField;
        private Panel PanelMoveItem;
        private Panel PanelUpDown;
        private Button ButtonUp;
        private Panel PanelLeftRight;
        private Button ButtonRemoveAll;
        private Button ButtonAddAll;
        private Button ButtonRemove;
        private GroupBox GroupBoxAvailableField;
        private Panel PanelAllLeftRight;
        private ListBox ListBoxSelected;
        private Button ButtonAdd;
        protected  ListBox ListBoxAvailable;


        /// <summary>
        /// These flags hold the last visibility set for each button panel. The constructor
        /// overwrites them with the visibility the designer gave the panels.
        /// </summary>
        bool _ButtonUpDownVisible = true;
        bool _ButtonLefRightVisible = true;
        bool _ButtonAllLefRightVisible = true;


        public FieldSelectorControl()
        {
            InitializeComponent();


            // Sets the available box to half the sum of both box widths. With the designer sizes,
            // (228 + 234) / 2 = 231. That box docks Left and the selected box fills the rest, so
            // the width is split about evenly.
            this.GroupBoxAvailableField.Width = (this.GroupBoxAvailableField.Size.Width + this.GroupBoxSelectedField.Size.Width) / 2;






            this._ButtonUpDownVisible = this.PanelUpDown.Visible;
            this._ButtonLefRightVisible = this.PanelLeftRight.Visible;
            this._ButtonAllLefRightVisible = this.PanelAllLeftRight.Visible;
        }
        public event EventHandler OnSelectedItemChanged;
        [DefaultValue(true)]
        public bool ButtonUpDownVisible
        {
            get
            {
                // Returns the stored flag, while the other two visibility getters read the panel
                // itself.
                return this._ButtonUpDownVisible;
            }
            set
            {
                this._ButtonUpDownVisible = value;
                this.PanelUpDown.Visible = value;
            }
        }
        [DefaultValue(true)]
        public bool ButtonLefRightVisible
        {
            get
            {
                // Control.Visible also reports false while any parent is hidden, so this value can
                // differ from the last value set.
                return this.PanelLeftRight.Visible;
            }
            set
            {
                this._ButtonLefRightVisible = value;
                this.PanelLeftRight.Visible = value;
            }
        }
        [DefaultValue(true)]
        public bool ButtonAllLefRightVisible
        {
            get
            {
                return this.PanelAllLeftRight.Visible;
            }
            set
            {
                this._ButtonAllLefRightVisible = value;
                this.PanelAllLeftRight.Visible = value;
            }
        }
        public string AvailableGroupTitle
        {
            get
            {
                return this.GroupBoxAvailableField.Text;
            }
            set
            {
                this.GroupBoxAvailableField.Text = value;
            }
        }
        public string SelectedGroupTitle
        {
            get
            {
                return this.GroupBoxSelectedField.Text;
            }
            set
            {
                this.GroupBoxSelectedField.Text = value;
            }
        }

        /// <summary>
        /// Runs the same halving on each resize. If the selected box has grown to 300 beside an
        /// available box of 228, the available box becomes (228 + 300) / 2 = 264.
        /// </summary>
        private void PanelFieldSelector_SizeChanged(object sender, EventArgs e)
        {
            this.GroupBoxAvailableField.Width = (this.GroupBoxAvailableField.Size.Width + this.GroupBoxSelectedField.Size.Width) / 2;
            
        }

        /// <summary>
        /// Up needs exactly one selected item that is not first. Down needs exactly one that is not
        /// last: with 3 items and index 2 selected, 2 + 1 &lt; 3 is false, so Down is disabled.
        /// </summary>
        private void UpdateButtonState()
        {
            ButtonUp.Enabled = ListBoxSelected.SelectedItems.Count == 1 && (ListBoxSelected.SelectedIndex > 0);
            ButtonDown.Enabled = ListBoxSelected.SelectedItems.Count == 1 && (ListBoxSelected.SelectedIndex + 1 < ListBoxSelected.Items.Count);

            ButtonAdd.Enabled = ListBoxAvailable.SelectedItems.Count > 0;
            ButtonRemove.Enabled = ListBoxSelected.SelectedItems.Count > 0;

            ButtonAddAll.Enabled = ListBoxAvailable.Items.Count > 0;
            ButtonRemoveAll.Enabled = ListBoxSelected.Items.Count > 0;
        }

        /// <summary>
        /// Shared SelectedIndexChanged handler for both list boxes.
        /// </summary>
        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
        }


        /// <summary>
        /// Appends every selected available item to the end of the selected list. The loop always
        /// takes SelectedItems[0] because removing an item from Items also drops it from
        /// SelectedItems, so the collection shrinks until it is empty.
        /// </summary>
        protected void AddChannel(object sender, EventArgs e)
        {
            while (ListBoxAvailable.SelectedItems.Count > 0)
            {
                ListBoxSelected.Items.Add(ListBoxAvailable.SelectedItems[0]);
                ListBoxAvailable.Items.Remove(ListBoxAvailable.SelectedItems[0]);
            }
            // Refreshes the buttons directly after the lists change.
            ListBox_SelectedIndexChanged(ListBoxAvailable, new EventArgs());
            if (OnSelectedItemChanged != null) OnSelectedItemChanged(this, new EventArgs());
        }
        private void RemoveChannel(object sender, EventArgs e)
        {
            while (ListBoxSelected.SelectedItems.Count > 0)
            {
                ListBoxAvailable.Items.Add(ListBoxSelected.SelectedItems[0]);
                ListBoxSelected.Items.Remove(ListBoxSelected.SelectedItems[0]);
            }
            ListBox_SelectedIndexChanged(ListBoxSelected, new EventArgs());
            if (OnSelectedItemChanged != null) OnSelectedItemChanged(this, new EventArgs());
        }
        /// <summary>
        /// Items are copied first and the source is cleared only after the loop, because changing a
        /// collection during foreach throws.
        /// </summary>
        private void AddAllChannel(object sender, EventArgs e)
        {
            foreach (var item in ListBoxAvailable.Items)
                ListBoxSelected.Items.Add(item);
            ListBoxAvailable.Items.Clear();
            ListBox_SelectedIndexChanged(ListBoxAvailable, new EventArgs());
            if (OnSelectedItemChanged != null) OnSelectedItemChanged(this, new EventArgs());
        }

        /// <summary>
        /// Swaps the selected item with the one above it. For example, with A, B, C and C at index
        /// 2 selected, the list becomes A, C, B.
        /// </summary>
        private void ButtonUp_Click(object sender, EventArgs e)
        {
            if (ListBoxSelected.SelectedIndex > 0)
            {
                Int32 indexTemp = ListBoxSelected.SelectedIndex;
                Object ItemTemp = ListBoxSelected.Items[indexTemp];
                ListBoxSelected.Items[indexTemp] = ListBoxSelected.Items[indexTemp - 1];
                ListBoxSelected.Items[indexTemp - 1] = ItemTemp;
                // Clearing and then adding ItemTemp makes the selection follow the moved item to
                // its new index.
                ListBoxSelected.SelectedItems.Clear();
                ListBoxSelected.SelectedItems.Add(ItemTemp);
                if (OnSelectedItemChanged != null) OnSelectedItemChanged(this, new EventArgs());
            }
        }

        private void ButtonDown_Click(object sender, EventArgs e)
        {
            // Requires a selection (index not -1) and an item below it to swap with.
            if (ListBoxSelected.SelectedIndex >= 0 && ListBoxSelected.SelectedIndex + 1 < ListBoxSelected.Items.Count)
            {
                Int32 indexTemp = ListBoxSelected.SelectedIndex;
                Object ItemTemp = ListBoxSelected.Items[indexTemp];
                ListBoxSelected.Items[indexTemp] = ListBoxSelected.Items[indexTemp + 1];
                ListBoxSelected.Items[indexTemp + 1] = ItemTemp;
                ListBoxSelected.SelectedItems.Clear();
                ListBoxSelected.SelectedItems.Add(ItemTemp);
                if (OnSelectedItemChanged != null) OnSelectedItemChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The lists change only if a ResetListBoxItems handler repopulates them.
        /// </summary>
        private void RemoveAllChannel(object sender, EventArgs e)
        {
            ResetListBox();
            if (OnSelectedItemChanged != null) OnSelectedItemChanged(this, new EventArgs());
        }
  /// <summary>
  /// Handlers receive the live collections of both lists and may fill or clear them.
  /// </summary>
  public event EventHandler<ResetListBoxItemsArgs> ResetListBoxItems;

        /// <summary>
        /// Returns the list's own collection, so callers can edit it directly. Button state is not
        /// refreshed until the next selection change or ResetListBox call.
        /// </summary>
        public ListBox.ObjectCollection ListItemsAvailable
        {
            get
            {
                return ListBoxAvailable.Items;
            }
        }
        public ListBox.ObjectCollection ListItemsSelected
        {
            get
            {
                return ListBoxSelected.Items;
            }
        }

        /// <summary>
        /// With no subscriber, both lists stay as they are and only the button state is recomputed.
        /// </summary>
        public void ResetListBox()
        {
            if (ResetListBoxItems != null) 
                ResetListBoxItems(this, new ResetListBoxItemsArgs(this.ListItemsAvailable, this.ListItemsSelected));
            UpdateButtonState();
        }
        /// <summary>
        /// Moves the first available item whose ToString text equals ItemName, comparing with
        /// string.Compare, which is case-sensitive. If nothing matches, nothing changes and no
        /// event is raised.
        /// </summary>
        public virtual void AddToSelected(string ItemName)
        {

            for (int i = 0; i < ListBoxAvailable.Items.Count; i++)
            {
                if (string.Compare(ItemName, ListBoxAvailable.Items[i].ToString()) == 0)
                {
                    ListBoxAvailable.SelectedIndex = i;
                    AddChannel(ButtonAdd, new EventArgs());
                    return;
                }
            }


        }
        /// <summary>
        /// A double-click moves whatever is currently selected, the same as pressing Add.
        /// </summary>
        private void ListBoxAvailable_DoubleClick(object sender, EventArgs e)
        {
            AddChannel(ButtonAdd, new EventArgs());
        }

        /// <summary>
        /// A double-click moves the current selection back to the available list, the same as
        /// pressing Remove.
        /// </summary>
        private void ListBoxSelected_DoubleClick(object sender, EventArgs e)
        {
            RemoveChannel(ButtonRemove, new EventArgs());
        }



        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.PanelFieldSelector = new System.Windows.Forms.Panel();
            this.GroupBoxSelectedField = new System.Windows.Forms.GroupBox();
            this.ListBoxSelected = new System.Windows.Forms.ListBox();
            this.PanelMoveItem = new System.Windows.Forms.Panel();
            this.PanelUpDown = new System.Windows.Forms.Panel();
            this.ButtonDown = new System.Windows.Forms.Button();
            this.ButtonUp = new System.Windows.Forms.Button();
            this.PanelLeftRight = new System.Windows.Forms.Panel();
            this.PanelAllLeftRight = new System.Windows.Forms.Panel();
            this.ButtonRemoveAll = new System.Windows.Forms.Button();
            this.ButtonAddAll = new System.Windows.Forms.Button();
            this.ButtonRemove = new System.Windows.Forms.Button();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.GroupBoxAvailableField = new System.Windows.Forms.GroupBox();
            this.ListBoxAvailable = new System.Windows.Forms.ListBox();
            this.PanelFieldSelector.SuspendLayout();
            this.GroupBoxSelectedField.SuspendLayout();
            this.PanelMoveItem.SuspendLayout();
            this.PanelUpDown.SuspendLayout();
            this.PanelLeftRight.SuspendLayout();
            this.PanelAllLeftRight.SuspendLayout();
            this.GroupBoxAvailableField.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelFieldSelector
            // 
            this.PanelFieldSelector.Controls.Add(this.GroupBoxSelectedField);
            this.PanelFieldSelector.Controls.Add(this.PanelMoveItem);
            this.PanelFieldSelector.Controls.Add(this.GroupBoxAvailableField);
            this.PanelFieldSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelFieldSelector.Location = new System.Drawing.Point(0, 0);
            this.PanelFieldSelector.Name = "PanelFieldSelector";
            this.PanelFieldSelector.Size = new System.Drawing.Size(495, 235);
            this.PanelFieldSelector.TabIndex = 36;
            this.PanelFieldSelector.SizeChanged += new System.EventHandler(this.PanelFieldSelector_SizeChanged);
            // 
            // GroupBoxSelectedField
            // 
            this.GroupBoxSelectedField.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupBoxSelectedField.Controls.Add(this.ListBoxSelected);
            this.GroupBoxSelectedField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupBoxSelectedField.Location = new System.Drawing.Point(261, 0);
            this.GroupBoxSelectedField.Name = "GroupBoxSelectedField";
            this.GroupBoxSelectedField.Size = new System.Drawing.Size(234, 235);
            this.GroupBoxSelectedField.TabIndex = 25;
            this.GroupBoxSelectedField.TabStop = false;
            this.GroupBoxSelectedField.Text = "Selected Field";
            // 
            // ListBoxSelected
            // 
            this.ListBoxSelected.AllowDrop = true;
            this.ListBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxSelected.FormattingEnabled = true;
            this.ListBoxSelected.Location = new System.Drawing.Point(3, 16);
            this.ListBoxSelected.Name = "ListBoxSelected";
            this.ListBoxSelected.ScrollAlwaysVisible = true;
            this.ListBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListBoxSelected.Size = new System.Drawing.Size(228, 212);
            this.ListBoxSelected.TabIndex = 25;
            this.ListBoxSelected.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            this.ListBoxSelected.DoubleClick += new System.EventHandler(this.ListBoxSelected_DoubleClick);
            // 
            // PanelMoveItem
            // 
            this.PanelMoveItem.Controls.Add(this.PanelUpDown);
            this.PanelMoveItem.Controls.Add(this.PanelLeftRight);
            this.PanelMoveItem.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelMoveItem.Location = new System.Drawing.Point(228, 0);
            this.PanelMoveItem.Name = "PanelMoveItem";
            this.PanelMoveItem.Padding = new System.Windows.Forms.Padding(4, 14, 4, 5);
            this.PanelMoveItem.Size = new System.Drawing.Size(33, 235);
            this.PanelMoveItem.TabIndex = 23;
            // 
            // PanelUpDown
            // 
            this.PanelUpDown.Controls.Add(this.ButtonDown);
            this.PanelUpDown.Controls.Add(this.ButtonUp);
            this.PanelUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelUpDown.Location = new System.Drawing.Point(4, 142);
            this.PanelUpDown.Name = "PanelUpDown";
            this.PanelUpDown.Size = new System.Drawing.Size(25, 88);
            this.PanelUpDown.TabIndex = 35;
            // 
            // ButtonDown
            // 
            this.ButtonDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonDown.Image = global::ClassLibraryBase.Properties.Resources.Down;
            this.ButtonDown.Location = new System.Drawing.Point(0, 25);
            this.ButtonDown.Name = "ButtonDown";
            this.ButtonDown.Size = new System.Drawing.Size(25, 25);
            this.ButtonDown.TabIndex = 9;
            this.ButtonDown.UseVisualStyleBackColor = true;
            this.ButtonDown.Click += new System.EventHandler(this.ButtonDown_Click);
            // 
            // ButtonUp
            // 
            this.ButtonUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonUp.Image = global::ClassLibraryBase.Properties.Resources.Up;
            this.ButtonUp.Location = new System.Drawing.Point(0, 0);
            this.ButtonUp.Name = "ButtonUp";
            this.ButtonUp.Size = new System.Drawing.Size(25, 25);
            this.ButtonUp.TabIndex = 8;
            this.ButtonUp.UseVisualStyleBackColor = true;
            this.ButtonUp.Click += new System.EventHandler(this.ButtonUp_Click);
            // 
            // PanelLeftRight
            // 
            this.PanelLeftRight.Controls.Add(this.PanelAllLeftRight);
            this.PanelLeftRight.Controls.Add(this.ButtonRemove);
            this.PanelLeftRight.Controls.Add(this.ButtonAdd);
            this.PanelLeftRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelLeftRight.Location = new System.Drawing.Point(4, 14);
            this.PanelLeftRight.Name = "PanelLeftRight";
            this.PanelLeftRight.Size = new System.Drawing.Size(25, 128);
            this.PanelLeftRight.TabIndex = 35;
            // 
            // PanelAllLeftRight
            // 
            this.PanelAllLeftRight.Controls.Add(this.ButtonRemoveAll);
            this.PanelAllLeftRight.Controls.Add(this.ButtonAddAll);
            this.PanelAllLeftRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelAllLeftRight.Location = new System.Drawing.Point(0, 50);
            this.PanelAllLeftRight.Name = "PanelAllLeftRight";
            this.PanelAllLeftRight.Size = new System.Drawing.Size(25, 54);
            this.PanelAllLeftRight.TabIndex = 7;
            // 
            // ButtonRemoveAll
            // 
            this.ButtonRemoveAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonRemoveAll.Image = global::ClassLibraryBase.Properties.Resources.AllLeft;
            this.ButtonRemoveAll.Location = new System.Drawing.Point(0, 25);
            this.ButtonRemoveAll.Name = "ButtonRemoveAll";
            this.ButtonRemoveAll.Size = new System.Drawing.Size(25, 25);
            this.ButtonRemoveAll.TabIndex = 6;
            this.ButtonRemoveAll.UseVisualStyleBackColor = true;
            this.ButtonRemoveAll.Click += new System.EventHandler(this.RemoveAllChannel);
            // 
            // ButtonAddAll
            // 
            this.ButtonAddAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonAddAll.Image = global::ClassLibraryBase.Properties.Resources.AllRight;
            this.ButtonAddAll.Location = new System.Drawing.Point(0, 0);
            this.ButtonAddAll.Name = "ButtonAddAll";
            this.ButtonAddAll.Size = new System.Drawing.Size(25, 25);
            this.ButtonAddAll.TabIndex = 5;
            this.ButtonAddAll.UseVisualStyleBackColor = true;
            this.ButtonAddAll.Click += new System.EventHandler(this.AddAllChannel);
            // 
            // ButtonRemove
            // 
            this.ButtonRemove.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonRemove.Image = global::ClassLibraryBase.Properties.Resources.Left;
            this.ButtonRemove.Location = new System.Drawing.Point(0, 25);
            this.ButtonRemove.Name = "ButtonRemove";
            this.ButtonRemove.Size = new System.Drawing.Size(25, 25);
            this.ButtonRemove.TabIndex = 4;
            this.ButtonRemove.UseVisualStyleBackColor = true;
            this.ButtonRemove.Click += new System.EventHandler(this.RemoveChannel);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonAdd.Image = global::ClassLibraryBase.Properties.Resources.Right;
            this.ButtonAdd.Location = new System.Drawing.Point(0, 0);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(25, 25);
            this.ButtonAdd.TabIndex = 3;
            this.ButtonAdd.UseVisualStyleBackColor = true;
            this.ButtonAdd.Click += new System.EventHandler(this.AddChannel);
            // 
            // GroupBoxAvailableField
            // 
            this.GroupBoxAvailableField.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.GroupBoxAvailableField.Controls.Add(this.ListBoxAvailable);
            this.GroupBoxAvailableField.Dock = System.Windows.Forms.DockStyle.Left;
            this.GroupBoxAvailableField.Location = new System.Drawing.Point(0, 0);
            this.GroupBoxAvailableField.Name = "GroupBoxAvailableField";
            this.GroupBoxAvailableField.Size = new System.Drawing.Size(228, 235);
            this.GroupBoxAvailableField.TabIndex = 26;
            this.GroupBoxAvailableField.TabStop = false;
            this.GroupBoxAvailableField.Text = "Available Field";
            // 
            // ListBoxAvailable
            // 
            this.ListBoxAvailable.AllowDrop = true;
            this.ListBoxAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxAvailable.FormattingEnabled = true;
            this.ListBoxAvailable.Location = new System.Drawing.Point(3, 16);
            this.ListBoxAvailable.Name = "ListBoxAvailable";
            this.ListBoxAvailable.ScrollAlwaysVisible = true;
            this.ListBoxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListBoxAvailable.Size = new System.Drawing.Size(222, 212);
            this.ListBoxAvailable.TabIndex = 23;
            this.ListBoxAvailable.SelectedIndexChanged += new System.EventHandler(this.ListBox_SelectedIndexChanged);
            this.ListBoxAvailable.DoubleClick += new System.EventHandler(this.ListBoxAvailable_DoubleClick);
            // 
            // FieldSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelFieldSelector);
            this.Name = "FieldSelectorControl";
            this.Size = new System.Drawing.Size(495, 235);
            this.PanelFieldSelector.ResumeLayout(false);
            this.GroupBoxSelectedField.ResumeLayout(false);
            this.PanelMoveItem.ResumeLayout(false);
            this.PanelUpDown.ResumeLayout(false);
            this.PanelLeftRight.ResumeLayout(false);
            this.PanelAllLeftRight.ResumeLayout(false);
            this.GroupBoxAvailableField.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    /// <summary>
    /// Carries references to both live item collections, so a handler's changes show up in the
    /// control's lists.
    /// </summary>
    public class ResetListBoxItemsArgs : EventArgs
    {
        public System.Windows.Forms.ListBox.ObjectCollection ListItemsAvailable;
        public System.Windows.Forms.ListBox.ObjectCollection ListItemsSelected;

        public ResetListBoxItemsArgs(System.Windows.Forms.ListBox.ObjectCollection ListItemsAvailable, System.Windows.Forms.ListBox.ObjectCollection ListItemsSelected)
        {
            this.ListItemsAvailable = ListItemsAvailable;
            this.ListItemsSelected = ListItemsSelected;
        }
    }
    
}
