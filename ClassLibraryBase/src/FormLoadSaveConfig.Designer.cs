namespace ClassLibraryBase
{
    partial class FormLoadSaveConfig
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

        private void InitializeComponent()
        {
            this.PanelMainButtons = new System.Windows.Forms.Panel();
            this.VistaButtonDummy2 = new ClassLibraryBase.VistaButton();
            this.VistaButtonDel = new ClassLibraryBase.VistaButton();
            this.VistaButtonLoad = new ClassLibraryBase.VistaButton();
            this.VistaButtonSave = new ClassLibraryBase.VistaButton();
            this.VistaButtonDummy1 = new ClassLibraryBase.VistaButton();
            this.VistaButtonCancel = new ClassLibraryBase.VistaButton();
            this.VistaButtonDummy0 = new ClassLibraryBase.VistaButton();
            this.ComboBoxConfigName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PanelMain = new System.Windows.Forms.Panel();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.PanelMainButtons.SuspendLayout();
            this.PanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.Size = new System.Drawing.Size(418, 25);
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFormMover.Size = new System.Drawing.Size(362, 25);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHide.Location = new System.Drawing.Point(301, 0);
            this.VistaButtonHide.Size = new System.Drawing.Size(75, 30);
            // 
            // VistaButtonThreadMessage
            // 
            this.VistaButtonThreadMessage.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonThreadMessage.Size = new System.Drawing.Size(14, 25);
            // 
            // VistaButtonTmsg1
            // 
            this.VistaButtonTmsg1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg1.Location = new System.Drawing.Point(376, 0);
            this.VistaButtonTmsg1.Size = new System.Drawing.Size(14, 25);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg2.Location = new System.Drawing.Point(390, 0);
            this.VistaButtonTmsg2.Size = new System.Drawing.Size(14, 25);
            // 
            // VistaButtonOpacity
            // 
            this.VistaButtonOpacity.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonOpacity.Location = new System.Drawing.Point(404, 0);
            this.VistaButtonOpacity.Size = new System.Drawing.Size(14, 25);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Location = new System.Drawing.Point(0, 30);
            this.TrackBarOpacity.Size = new System.Drawing.Size(418, 15);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.VistaButtonStayOnTop.Down = true;
            this.VistaButtonStayOnTop.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(301, 0);
            this.VistaButtonStayOnTop.Size = new System.Drawing.Size(75, 30);
            // 
            // PanelMainButtons
            // 
            this.PanelMainButtons.Controls.Add(this.VistaButtonDummy2);
            this.PanelMainButtons.Controls.Add(this.VistaButtonDel);
            this.PanelMainButtons.Controls.Add(this.VistaButtonLoad);
            this.PanelMainButtons.Controls.Add(this.VistaButtonSave);
            this.PanelMainButtons.Controls.Add(this.VistaButtonDummy1);
            this.PanelMainButtons.Controls.Add(this.VistaButtonCancel);
            this.PanelMainButtons.Controls.Add(this.VistaButtonDummy0);
            this.PanelMainButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelMainButtons.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PanelMainButtons.Location = new System.Drawing.Point(0, 123);
            this.PanelMainButtons.Name = "PanelMainButtons";
            this.PanelMainButtons.Size = new System.Drawing.Size(418, 32);
            this.PanelMainButtons.TabIndex = 92;
            // 
            // VistaButtonDummy2
            // 
            this.VistaButtonDummy2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonDummy2.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonDummy2.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonDummy2.ButtonText = null;
            this.VistaButtonDummy2.ButtonTextDown = null;
            this.VistaButtonDummy2.CornerRadius = 0;
            this.VistaButtonDummy2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonDummy2.Enabled = false;
            this.VistaButtonDummy2.FollowThemeColorTone = true;
            this.VistaButtonDummy2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonDummy2.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDummy2.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonDummy2.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonDummy2.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy2.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonDummy2.HintText = "";
            this.VistaButtonDummy2.Location = new System.Drawing.Point(79, 0);
            this.VistaButtonDummy2.Name = "VistaButtonDummy2";
            this.VistaButtonDummy2.OptionalButtonText = null;
            this.VistaButtonDummy2.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonDummy2.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy2.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDummy2.Size = new System.Drawing.Size(130, 32);
            this.VistaButtonDummy2.SyncButtonForeColor = true;
            this.VistaButtonDummy2.TabIndex = 1;
            // 
            // VistaButtonDel
            // 
            this.VistaButtonDel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonDel.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonDel.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonDel.ButtonText = "Delete";
            this.VistaButtonDel.ButtonTextDown = "Delete";
            this.VistaButtonDel.CornerRadius = 0;
            this.VistaButtonDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonDel.FollowThemeColorTone = true;
            this.VistaButtonDel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonDel.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDel.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonDel.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDel.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonDel.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDel.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonDel.HintText = "";
            this.VistaButtonDel.Location = new System.Drawing.Point(14, 0);
            this.VistaButtonDel.Name = "VistaButtonDel";
            this.VistaButtonDel.OptionalButtonText = null;
            this.VistaButtonDel.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonDel.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonDel.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDel.Size = new System.Drawing.Size(65, 32);
            this.VistaButtonDel.SyncButtonForeColor = true;
            this.VistaButtonDel.TabIndex = 9;
            this.VistaButtonDel.Click += new System.EventHandler(this.VistaButtonDel_Click);
            // 
            // VistaButtonLoad
            // 
            this.VistaButtonLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonLoad.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonLoad.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonLoad.ButtonText = "Load";
            this.VistaButtonLoad.ButtonTextDown = "Load";
            this.VistaButtonLoad.CornerRadius = 0;
            this.VistaButtonLoad.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonLoad.FollowThemeColorTone = true;
            this.VistaButtonLoad.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonLoad.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonLoad.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonLoad.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonLoad.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonLoad.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonLoad.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonLoad.HintText = "";
            this.VistaButtonLoad.Location = new System.Drawing.Point(209, 0);
            this.VistaButtonLoad.Name = "VistaButtonLoad";
            this.VistaButtonLoad.OptionalButtonText = null;
            this.VistaButtonLoad.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonLoad.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonLoad.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonLoad.Size = new System.Drawing.Size(65, 32);
            this.VistaButtonLoad.SyncButtonForeColor = true;
            this.VistaButtonLoad.TabIndex = 6;
            this.VistaButtonLoad.Click += new System.EventHandler(this.VistaButtonLoad_Click);
            // 
            // VistaButtonSave
            // 
            this.VistaButtonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonSave.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonSave.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonSave.ButtonText = "Save";
            this.VistaButtonSave.ButtonTextDown = "Save";
            this.VistaButtonSave.CornerRadius = 0;
            this.VistaButtonSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonSave.FollowThemeColorTone = true;
            this.VistaButtonSave.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSave.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSave.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonSave.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSave.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonSave.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSave.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonSave.HintText = "";
            this.VistaButtonSave.Location = new System.Drawing.Point(274, 0);
            this.VistaButtonSave.Name = "VistaButtonSave";
            this.VistaButtonSave.OptionalButtonText = null;
            this.VistaButtonSave.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonSave.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonSave.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSave.Size = new System.Drawing.Size(65, 32);
            this.VistaButtonSave.SyncButtonForeColor = true;
            this.VistaButtonSave.TabIndex = 3;
            this.VistaButtonSave.Click += new System.EventHandler(this.VistaButtonSave_Click);
            // 
            // VistaButtonDummy1
            // 
            this.VistaButtonDummy1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonDummy1.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonDummy1.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonDummy1.ButtonText = null;
            this.VistaButtonDummy1.ButtonTextDown = null;
            this.VistaButtonDummy1.CornerRadius = 0;
            this.VistaButtonDummy1.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonDummy1.Enabled = false;
            this.VistaButtonDummy1.FollowThemeColorTone = true;
            this.VistaButtonDummy1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonDummy1.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDummy1.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonDummy1.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonDummy1.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy1.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonDummy1.HintText = "";
            this.VistaButtonDummy1.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonDummy1.Name = "VistaButtonDummy1";
            this.VistaButtonDummy1.OptionalButtonText = null;
            this.VistaButtonDummy1.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonDummy1.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy1.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDummy1.Size = new System.Drawing.Size(14, 32);
            this.VistaButtonDummy1.SyncButtonForeColor = true;
            this.VistaButtonDummy1.TabIndex = 7;
            // 
            // VistaButtonCancel
            // 
            this.VistaButtonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonCancel.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonCancel.ButtonText = "Cancel";
            this.VistaButtonCancel.ButtonTextDown = "Cancel";
            this.VistaButtonCancel.CornerRadius = 0;
            this.VistaButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonCancel.FollowThemeColorTone = true;
            this.VistaButtonCancel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VistaButtonCancel.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonCancel.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonCancel.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCancel.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonCancel.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCancel.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonCancel.HintText = "";
            this.VistaButtonCancel.Location = new System.Drawing.Point(339, 0);
            this.VistaButtonCancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.VistaButtonCancel.Name = "VistaButtonCancel";
            this.VistaButtonCancel.OptionalButtonText = null;
            this.VistaButtonCancel.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonCancel.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonCancel.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonCancel.Size = new System.Drawing.Size(65, 32);
            this.VistaButtonCancel.SyncButtonForeColor = true;
            this.VistaButtonCancel.TabIndex = 8;
            this.VistaButtonCancel.Click += new System.EventHandler(this.VistaButtonCancel_Click);
            // 
            // VistaButtonDummy0
            // 
            this.VistaButtonDummy0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonDummy0.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonDummy0.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonDummy0.ButtonText = null;
            this.VistaButtonDummy0.ButtonTextDown = null;
            this.VistaButtonDummy0.CornerRadius = 0;
            this.VistaButtonDummy0.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonDummy0.Enabled = false;
            this.VistaButtonDummy0.FollowThemeColorTone = true;
            this.VistaButtonDummy0.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonDummy0.FontDisabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDummy0.FontEnabled = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.VistaButtonDummy0.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy0.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonDummy0.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy0.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonDummy0.HintText = "";
            this.VistaButtonDummy0.Location = new System.Drawing.Point(404, 0);
            this.VistaButtonDummy0.Name = "VistaButtonDummy0";
            this.VistaButtonDummy0.OptionalButtonText = null;
            this.VistaButtonDummy0.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonDummy0.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonDummy0.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonDummy0.Size = new System.Drawing.Size(14, 32);
            this.VistaButtonDummy0.SyncButtonForeColor = true;
            this.VistaButtonDummy0.TabIndex = 0;
            // 
            // ComboBoxConfigName
            // 
            this.ComboBoxConfigName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboBoxConfigName.FormattingEnabled = true;
            this.ComboBoxConfigName.Location = new System.Drawing.Point(16, 41);
            this.ComboBoxConfigName.Name = "ComboBoxConfigName";
            this.ComboBoxConfigName.Size = new System.Drawing.Size(390, 22);
            this.ComboBoxConfigName.TabIndex = 93;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 14);
            this.label1.TabIndex = 94;
            this.label1.Text = "Configuration Name:";
            // 
            // PanelMain
            // 
            this.PanelMain.Controls.Add(this.ComboBoxConfigName);
            this.PanelMain.Controls.Add(this.label1);
            this.PanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelMain.Location = new System.Drawing.Point(0, 25);
            this.PanelMain.Name = "PanelMain";
            this.PanelMain.Size = new System.Drawing.Size(418, 98);
            this.PanelMain.TabIndex = 95;
            // 
            // FormLoadSaveConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.ClientSize = new System.Drawing.Size(418, 155);
            this.ControlBox = false;
            this.Controls.Add(this.PanelMain);
            this.Controls.Add(this.PanelMainButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoadSaveConfig";
            this.ShowInTaskbar = false;
            this.Text = "Load/Save Configuration";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FormLoadSaveConfig_Shown);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.PanelMainButtons, 0);
            this.Controls.SetChildIndex(this.PanelMain, 0);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.PanelMainButtons.ResumeLayout(false);
            this.PanelMain.ResumeLayout(false);
            this.PanelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel PanelMainButtons;
        private VistaButton VistaButtonDummy2;
        private VistaButton VistaButtonDummy0;
        private VistaButton VistaButtonLoad;
        private VistaButton VistaButtonSave;
        private VistaButton VistaButtonDummy1;
        private VistaButton VistaButtonCancel;
        private System.Windows.Forms.ComboBox ComboBoxConfigName;
        private System.Windows.Forms.Label label1;
        private VistaButton VistaButtonDel;
        private System.Windows.Forms.Panel PanelMain;
    }
}
