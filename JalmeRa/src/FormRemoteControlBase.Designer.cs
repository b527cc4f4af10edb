namespace JalmeRa
{
    partial class FormRemoteControlBase
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TerminalDeviceFSBraroNex0030 TerminalDevice;
        private System.Windows.Forms.Timer TimerClose;
        private System.Windows.Forms.Panel PanelMessage;
        private System.Windows.Forms.Label LabelMessage;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TimerClose = new System.Windows.Forms.Timer(this.components);
            this.PanelMessage = new System.Windows.Forms.Panel();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.PanelRemoteCtrl = new System.Windows.Forms.Panel();
            this.TerminalDevice = new JalmeRa.TerminalDeviceFSBraroNex0030();
            this.PanelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimerClose
            // 
            this.TimerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            // 
            // PanelMessage
            // 
            this.PanelMessage.BackColor = System.Drawing.SystemColors.Window;
            this.PanelMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PanelMessage.Controls.Add(this.LabelMessage);
            this.PanelMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.PanelMessage.Location = new System.Drawing.Point(77, 113);
            this.PanelMessage.Name = "PanelMessage";
            this.PanelMessage.Size = new System.Drawing.Size(297, 40);
            this.PanelMessage.TabIndex = 2;
            this.PanelMessage.Visible = false;
            // 
            // LabelMessage
            // 
            this.LabelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelMessage.Location = new System.Drawing.Point(0, 0);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(295, 38);
            this.LabelMessage.TabIndex = 0;
            this.LabelMessage.Text = "Message";
            this.LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelRemoteCtrl
            // 
            this.PanelRemoteCtrl.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelRemoteCtrl.Location = new System.Drawing.Point(0, 0);
            this.PanelRemoteCtrl.Name = "PanelRemoteCtrl";
            this.PanelRemoteCtrl.Size = new System.Drawing.Size(587, 312);
            this.PanelRemoteCtrl.TabIndex = 3;
            // 
            // TerminalDevice
            // 
            this.TerminalDevice.CommConfigEnabled = false;
            this.TerminalDevice.CommConfigWidth = 38;
            this.TerminalDevice.CoupleUnSwitchedPanelWithSwitchedPanel = false;
            this.TerminalDevice.Dock = System.Windows.Forms.DockStyle.Right;
            this.TerminalDevice.ExtendFuncSwitchVisible = true;
            this.TerminalDevice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TerminalDevice.Location = new System.Drawing.Point(614, 0);
            this.TerminalDevice.LoggerType = ClassLibraryBase.LoggerModelType.NONE;
            this.TerminalDevice.MessageVisible = false;
            this.TerminalDevice.Name = "TerminalDevice";
            this.TerminalDevice.PanelExecVisible = false;
            this.TerminalDevice.PanelFuncButtonVisible = false;
            this.TerminalDevice.PanelPhoneVisible = true;
            this.TerminalDevice.PanelSerialVisible = true;
            this.TerminalDevice.PanelTcpIpVisible = true;
            this.TerminalDevice.PanelTerminalSignalVisible = false;
            this.TerminalDevice.ShowLoggerTypeString = true;
            this.TerminalDevice.Size = new System.Drawing.Size(461, 312);
            this.TerminalDevice.TabIndex = 1;
            this.TerminalDevice.TerminalActive = true;
            this.TerminalDevice.TerminalReceiveData = false;
            this.TerminalDevice.TerminalTimeOutEnabled = false;
            this.TerminalDevice.TerminalTimeOutInMinutes = 10;
            this.TerminalDevice.Visible = false;
            this.TerminalDevice.VisibleCTS = false;
            this.TerminalDevice.VisibleDCD = false;
            this.TerminalDevice.VisibleDSR = false;
            this.TerminalDevice.VisibleDTR = false;
            this.TerminalDevice.VisibleRTS = false;
            this.TerminalDevice.VisibleRXD = false;
            this.TerminalDevice.VisibleTXD = false;
            this.TerminalDevice.OnThreadTerminated += new System.EventHandler(this.TerminalDevice_OnThreadTerminated);
            this.TerminalDevice.OnMessageAvailable += new System.EventHandler<ClassLibraryGenericDevice.ThreadResultControl>(this.TerminalDevice_OnMessageAvailable);
            // 
            // FormRemoteControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1075, 312);
            this.Controls.Add(this.PanelMessage);
            this.Controls.Add(this.PanelRemoteCtrl);
            this.Controls.Add(this.TerminalDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormRemoteControlBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Control Base";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRemoteControlBase_FormClosing);
            this.SizeChanged += new System.EventHandler(this.FormRemoteControlBase_SizeChanged);
            this.DoubleClick += new System.EventHandler(this.FormRemoteControlBase_DoubleClick);
            this.PanelMessage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
