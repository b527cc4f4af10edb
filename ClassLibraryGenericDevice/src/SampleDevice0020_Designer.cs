/*
 * Designer partial for SampleDevice0020. It disposes its component container and lays out the
 * inherited panels, terminal and signal buttons for a 752 by 474 control. The signal buttons are
 * spaced 58 pixels apart starting at x 312.
 */
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    partial class SampleDevice0020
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
            // The container is released only on an explicit Dispose, not on finalization.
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
            this.PanelExec.SuspendLayout();
            this.PanelFuncButton.SuspendLayout();
            this.PanelTerminalSignal.SuspendLayout();
            this.PanelTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // TerminalCtrl
            // 
            this.TerminalCtrl.Size = new System.Drawing.Size(565, 356);
            // 
            // PanelSwitched
            // 
            this.PanelSwitched.Location = new System.Drawing.Point(636, 3);
            // 
            // PanelExec
            // 
            this.PanelExec.Location = new System.Drawing.Point(0, 431);
            this.PanelExec.Size = new System.Drawing.Size(752, 43);
            // 
            // PanelFuncButton
            // 
            this.PanelFuncButton.Location = new System.Drawing.Point(0, 398);
            this.PanelFuncButton.Size = new System.Drawing.Size(752, 33);
            // 
            // PanelTerminalSignal
            // 
            this.PanelTerminalSignal.Size = new System.Drawing.Size(752, 32);
            // 
            // PanelTerminal
            // 
            this.PanelTerminal.Size = new System.Drawing.Size(752, 366);
            // 
            // VistaButtonConnect
            // 
            this.VistaButtonConnect.Location = new System.Drawing.Point(598, 3);
            // 
            // VistaButtonTimeLeft
            // 
            this.VistaButtonTimeLeft.Size = new System.Drawing.Size(584, 40);
            // 
            // VistaButtonFuncDummy
            // 
            this.VistaButtonFuncDummy.Size = new System.Drawing.Size(622, 30);
            // 
            // VistaButtonClearTerminal
            // 
            this.VistaButtonClearTerminal.Location = new System.Drawing.Point(718, 0);
            this.VistaButtonClearTerminal.Size = new System.Drawing.Size(34, 29);
            // 
            // CommConfigCtrl
            // 
            this.CommConfigCtrl.Location = new System.Drawing.Point(568, 3);
            this.CommConfigCtrl.Size = new System.Drawing.Size(177, 356);
            // 
            // VistaButtonLoggerType
            // 
            this.VistaButtonLoggerType.Size = new System.Drawing.Size(312, 29);
            // 
            // VistaButtonTXD
            // 
            this.VistaButtonTXD.Location = new System.Drawing.Point(312, 0);
            // 
            // VistaButtonRXD
            // 
            this.VistaButtonRXD.Location = new System.Drawing.Point(370, 0);
            // 
            // VistaButtonDTR
            // 
            this.VistaButtonDTR.Location = new System.Drawing.Point(428, 0);
            // 
            // VistaButtonDSR
            // 
            this.VistaButtonDSR.Location = new System.Drawing.Point(486, 0);
            // 
            // VistaButtonDCD
            // 
            this.VistaButtonDCD.Location = new System.Drawing.Point(544, 0);
            // 
            // VistaButtonRTS
            // 
            this.VistaButtonRTS.Location = new System.Drawing.Point(602, 0);
            // 
            // VistaButtonCTS
            // 
            this.VistaButtonCTS.Location = new System.Drawing.Point(660, 0);
            // 
            // SampleDevice0020
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CommConfigEnabled = true;
            this.Name = "SampleDevice0020";
            this.PanelExecVisible = true;
            this.PanelFuncButtonVisible = true;
            this.Size = new System.Drawing.Size(752, 474);
            this.PanelExec.ResumeLayout(false);
            this.PanelFuncButton.ResumeLayout(false);
            this.PanelTerminalSignal.ResumeLayout(false);
            this.PanelTerminal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
