namespace ClassLibraryBase
{
    partial class EditButtonsControl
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
            this.VistaButtonCancel = new ClassLibraryBase.VistaButton();
            this.VistaButtonSave = new ClassLibraryBase.VistaButton();
            this.VistaButtonEdit = new ClassLibraryBase.VistaButton();
            this.VistaButtonSystemDummy0 = new ClassLibraryBase.VistaButton();
            this.VistaButtonSystemDummy1 = new ClassLibraryBase.VistaButton();
            this.SuspendLayout();
            // 
            // VistaButtonCancel
            // 
            this.VistaButtonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonCancel.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonCancel.ButtonText = "Cancel";
            this.VistaButtonCancel.ButtonTextDown = "Cancel";
            this.VistaButtonCancel.CornerRadius = 0;
            this.VistaButtonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonCancel.Enabled = false;
            this.VistaButtonCancel.FollowThemeColorTone = true;
            this.VistaButtonCancel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonCancel.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonCancel.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonCancel.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCancel.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonCancel.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonCancel.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonCancel.HintText = "";
            this.VistaButtonCancel.Location = new System.Drawing.Point(216, 0);
            this.VistaButtonCancel.Name = "VistaButtonCancel";
            this.VistaButtonCancel.OptionalButtonText = null;
            this.VistaButtonCancel.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonCancel.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonCancel.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonCancel.Size = new System.Drawing.Size(102, 33);
            this.VistaButtonCancel.SyncButtonForeColor = true;
            this.VistaButtonCancel.TabIndex = 75;
            this.VistaButtonCancel.SizeChanged += new System.EventHandler(this.VistaButtonCancel_SizeChanged);
            this.VistaButtonCancel.Click += new System.EventHandler(this.VistaButtonCancel_Click);
            // 
            // VistaButtonSave
            // 
            this.VistaButtonSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonSave.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonSave.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonSave.ButtonText = "Save";
            this.VistaButtonSave.ButtonTextDown = "Save";
            this.VistaButtonSave.CornerRadius = 0;
            this.VistaButtonSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonSave.Enabled = false;
            this.VistaButtonSave.FollowThemeColorTone = true;
            this.VistaButtonSave.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSave.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSave.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSave.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSave.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonSave.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSave.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonSave.HintText = "";
            this.VistaButtonSave.Location = new System.Drawing.Point(115, 0);
            this.VistaButtonSave.Name = "VistaButtonSave";
            this.VistaButtonSave.OptionalButtonText = null;
            this.VistaButtonSave.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonSave.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonSave.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSave.Size = new System.Drawing.Size(101, 33);
            this.VistaButtonSave.SyncButtonForeColor = true;
            this.VistaButtonSave.TabIndex = 76;
            this.VistaButtonSave.Click += new System.EventHandler(this.VistaButtonSave_Click);
            // 
            // VistaButtonEdit
            // 
            this.VistaButtonEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonEdit.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonEdit.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonEdit.ButtonText = "Edit";
            this.VistaButtonEdit.ButtonTextDown = "Edit";
            this.VistaButtonEdit.CornerRadius = 0;
            this.VistaButtonEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonEdit.FollowThemeColorTone = true;
            this.VistaButtonEdit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonEdit.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonEdit.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonEdit.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonEdit.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonEdit.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonEdit.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonEdit.HintText = "";
            this.VistaButtonEdit.Location = new System.Drawing.Point(14, 0);
            this.VistaButtonEdit.Name = "VistaButtonEdit";
            this.VistaButtonEdit.OptionalButtonText = null;
            this.VistaButtonEdit.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonEdit.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonEdit.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonEdit.Size = new System.Drawing.Size(101, 33);
            this.VistaButtonEdit.SyncButtonForeColor = true;
            this.VistaButtonEdit.TabIndex = 77;
            this.VistaButtonEdit.Click += new System.EventHandler(this.VistaButtonEdit_Click);
            // 
            // VistaButtonSystemDummy0
            // 
            this.VistaButtonSystemDummy0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonSystemDummy0.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonSystemDummy0.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonSystemDummy0.ButtonText = null;
            this.VistaButtonSystemDummy0.ButtonTextDown = null;
            this.VistaButtonSystemDummy0.CornerRadius = 0;
            this.VistaButtonSystemDummy0.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonSystemDummy0.Enabled = false;
            this.VistaButtonSystemDummy0.FollowThemeColorTone = true;
            this.VistaButtonSystemDummy0.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSystemDummy0.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSystemDummy0.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSystemDummy0.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSystemDummy0.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonSystemDummy0.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSystemDummy0.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonSystemDummy0.HintText = "";
            this.VistaButtonSystemDummy0.Location = new System.Drawing.Point(318, 0);
            this.VistaButtonSystemDummy0.Name = "VistaButtonSystemDummy0";
            this.VistaButtonSystemDummy0.OptionalButtonText = null;
            this.VistaButtonSystemDummy0.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonSystemDummy0.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonSystemDummy0.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSystemDummy0.Size = new System.Drawing.Size(14, 33);
            this.VistaButtonSystemDummy0.SyncButtonForeColor = true;
            this.VistaButtonSystemDummy0.TabIndex = 74;
            // 
            // VistaButtonSystemDummy1
            // 
            this.VistaButtonSystemDummy1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.VistaButtonSystemDummy1.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonSystemDummy1.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonSystemDummy1.ButtonText = null;
            this.VistaButtonSystemDummy1.ButtonTextDown = null;
            this.VistaButtonSystemDummy1.CornerRadius = 0;
            this.VistaButtonSystemDummy1.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonSystemDummy1.Enabled = false;
            this.VistaButtonSystemDummy1.FollowThemeColorTone = true;
            this.VistaButtonSystemDummy1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSystemDummy1.FontDisabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSystemDummy1.FontEnabled = new System.Drawing.Font("Tahoma", 9F);
            this.VistaButtonSystemDummy1.ForeColorDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSystemDummy1.ForeColorDown = System.Drawing.Color.White;
            this.VistaButtonSystemDummy1.ForeColorDownDisabled = System.Drawing.Color.DarkGray;
            this.VistaButtonSystemDummy1.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.VistaButtonSystemDummy1.HintText = "";
            this.VistaButtonSystemDummy1.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonSystemDummy1.Name = "VistaButtonSystemDummy1";
            this.VistaButtonSystemDummy1.OptionalButtonText = null;
            this.VistaButtonSystemDummy1.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonSystemDummy1.OptionalTextColor = System.Drawing.Color.DarkGray;
            this.VistaButtonSystemDummy1.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonSystemDummy1.Size = new System.Drawing.Size(14, 33);
            this.VistaButtonSystemDummy1.SyncButtonForeColor = true;
            this.VistaButtonSystemDummy1.TabIndex = 78;
            // 
            // EditButtonsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.VistaButtonCancel);
            this.Controls.Add(this.VistaButtonSystemDummy0);
            this.Controls.Add(this.VistaButtonSave);
            this.Controls.Add(this.VistaButtonEdit);
            this.Controls.Add(this.VistaButtonSystemDummy1);
            this.Name = "EditButtonsControl";
            this.Size = new System.Drawing.Size(332, 33);
            this.ResumeLayout(false);

        }

        #endregion

        protected VistaButton VistaButtonSystemDummy0;
        protected VistaButton VistaButtonCancel;
        protected VistaButton VistaButtonSave;
        protected VistaButton VistaButtonSystemDummy1;
        protected VistaButton VistaButtonEdit;
    }
}
