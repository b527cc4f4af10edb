/*
 * A tool-window form that hosts a GuiRemoteControl and sizes itself around it. When the base class
 * requests the remote-control instance, GetRemoteCtrlInstance places the control in
 * PanelRemoteCtrl, fits the panel to it with a margin, and then resizes the form so its client
 * area matches the panel.
 */
using ClassLibraryBase;
using System.Windows.Forms;

namespace JalmeRa
{
    public class FormGuiRemoteControl : FormRemoteControlBase
    {
        private System.ComponentModel.IContainer components = null;

        public FormGuiRemoteControl():
            base()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        }

        /// <summary>
        /// Remote control'接口
        /// </summary>
        protected override InterfaceRemoteControl GetRemoteCtrlInstance()
        {
            GuiRemoteControl ucGuiRemoteCtrl = new GuiRemoteControl();

            this.PanelRemoteCtrl.Controls.Add(ucGuiRemoteCtrl);
            ucGuiRemoteCtrl.Left = 6;
            ucGuiRemoteCtrl.Top = 6;

            // The control sits at 6,6, so this leaves 6 on the left and top and 12 width and 6
            // height on the far sides; a 300 by 200 control gives a 318 by 212 panel.
            this.PanelRemoteCtrl.Width = ucGuiRemoteCtrl.Width + 18;
            this.PanelRemoteCtrl.Height = ucGuiRemoteCtrl.Height + 12;

            // Adding only the gap between panel and client area keeps the caption and borders out
            // of the sum; a 589-wide client and a 318-wide panel shrink the form by 271.
            this.Width = this.Width + (this.PanelRemoteCtrl.Width - this.ClientRectangle.Width);
            this.Height = this.Height + (this.PanelRemoteCtrl.Height - this.ClientRectangle.Height);

            return ucGuiRemoteCtrl;
        }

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
            this.SuspendLayout();
            //
            // FormGuiRemoteControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 330);
            this.Name = "FormGuiRemoteControl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Remote Control";
            this.ResumeLayout(false);
        }
    }
}
