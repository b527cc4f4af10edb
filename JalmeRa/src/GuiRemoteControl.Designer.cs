namespace JalmeRa
{
    partial class GuiRemoteControl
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
            this.RemoteCtrl = new BAM1022RemoteControlPlugin.BAM1022RC();
            this.SuspendLayout();
            // 
            // RemoteCtrl
            // 
            this.RemoteCtrl.BackColor = System.Drawing.Color.White;
            this.RemoteCtrl.Location = new System.Drawing.Point(6, 6);
            this.RemoteCtrl.Name = "RemoteCtrl";
            this.RemoteCtrl.Size = new System.Drawing.Size(480, 272);
            this.RemoteCtrl.TabIndex = 1;
            // 
            // GuiRemoteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RemoteCtrl);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(493, 287);
            this.ResumeLayout(false);
        }
    }
}
