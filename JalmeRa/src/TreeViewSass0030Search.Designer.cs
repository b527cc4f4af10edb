namespace JalmeRa
{
    partial class TreeViewSass0030Search
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewSass0030Search));
            this.TreeViewSearch = new System.Windows.Forms.TreeView();
            this.PanelSearch = new System.Windows.Forms.Panel();
            this.ButtonClearSearch = new System.Windows.Forms.Button();
            this.MaskedTextBoxSearch = new System.Windows.Forms.MaskedTextBox();
            this.PanelSearchImage = new System.Windows.Forms.Panel();
            this.PanelSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeViewCtrl
            // 
            this.TreeViewCtrl.Dock = System.Windows.Forms.DockStyle.None;
            this.TreeViewCtrl.Location = new System.Drawing.Point(15, 228);
            this.TreeViewCtrl.Size = new System.Drawing.Size(134, 213);

            // 
            // TreeViewSearch
            // 
            this.TreeViewSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeViewSearch.HideSelection = false;
            this.TreeViewSearch.ImageIndex = 0;
            this.TreeViewSearch.ImageList = this.IconList;
            this.TreeViewSearch.Location = new System.Drawing.Point(171, 228);
            this.TreeViewSearch.Name = "TreeViewSearch";
            this.TreeViewSearch.SelectedImageIndex = 0;
            this.TreeViewSearch.Size = new System.Drawing.Size(129, 213);
            this.TreeViewSearch.TabIndex = 3;
            this.TreeViewSearch.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.TreeViewSearch_DrawNode);
            this.TreeViewSearch.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewSearch_AfterSelect);

            #region PanelSearch
            // 
            // PanelSearch
            // 
            this.PanelSearch.Controls.Add(this.ButtonClearSearch);
            this.PanelSearch.Controls.Add(this.MaskedTextBoxSearch);
            this.PanelSearch.Controls.Add(this.PanelSearchImage);
            this.PanelSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSearch.Location = new System.Drawing.Point(0, 0);
            this.PanelSearch.Name = "PanelSearch";
            this.PanelSearch.Size = new System.Drawing.Size(311, 30);
            this.PanelSearch.TabIndex = 4;
            // 
            // ButtonClearSearch
            // 
            this.ButtonClearSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonClearSearch.Location = new System.Drawing.Point(285, 5);
            this.ButtonClearSearch.Name = "ButtonClearSearch";
            this.ButtonClearSearch.Size = new System.Drawing.Size(23, 20);
            this.ButtonClearSearch.TabIndex = 2;
            this.ButtonClearSearch.Text = "X";
            this.ButtonClearSearch.UseVisualStyleBackColor = true;
            this.ButtonClearSearch.Click += new System.EventHandler(this.ButtonClearSearch_Click);
            // 
            // MaskedTextBoxSearch
            // 
            this.MaskedTextBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MaskedTextBoxSearch.Location = new System.Drawing.Point(36, 5);
            this.MaskedTextBoxSearch.Name = "MaskedTextBoxSearch";
            this.MaskedTextBoxSearch.Size = new System.Drawing.Size(243, 20);
            this.MaskedTextBoxSearch.TabIndex = 1;
            this.MaskedTextBoxSearch.TextChanged += new System.EventHandler(this.MaskedTextBoxSearch_TextChanged);
            // 
            // PanelSearchImage
            // 
            this.PanelSearchImage.BackgroundImage = global::JalmeRa.Properties.Resources.page_white_find;
            this.PanelSearchImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PanelSearchImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelSearchImage.Location = new System.Drawing.Point(0, 0);
            this.PanelSearchImage.Name = "PanelSearchImage";
            this.PanelSearchImage.Size = new System.Drawing.Size(30, 30);
            this.PanelSearchImage.TabIndex = 0;
            #endregion PanelSearch
            // 
            // TreeViewSass0030Search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeViewSearch);
            this.Controls.Add(this.PanelSearch);
            this.Name = "TreeViewSass0030Search";
            this.Controls.SetChildIndex(this.PanelSearch, 0);
            this.Controls.SetChildIndex(this.TreeViewSearch, 0);
            this.Controls.SetChildIndex(this.TreeViewCtrl, 0);
            this.PanelSearch.ResumeLayout(false);
            this.PanelSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView TreeViewSearch;
        private System.Windows.Forms.Panel PanelSearch;
        private System.Windows.Forms.Button ButtonClearSearch;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxSearch;
        private System.Windows.Forms.Panel PanelSearchImage;
    }
}
