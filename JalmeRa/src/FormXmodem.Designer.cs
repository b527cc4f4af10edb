namespace JalmeRa
{
    partial class FormXmodem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelButton = new System.Windows.Forms.Panel();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.TimerClose = new System.Windows.Forms.Timer(this.components);
            this.TerminalDevice = new JalmeRa.TerminalDeviceFSBraroNex0030();
            this.PanelMessage = new System.Windows.Forms.Panel();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.PanelButton.SuspendLayout();
            this.PanelMessage.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelButton
            // 
            this.PanelButton.Controls.Add(this.ButtonCancel);
            this.PanelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelButton.Location = new System.Drawing.Point(0, 266);
            this.PanelButton.Name = "PanelButton";
            this.PanelButton.Size = new System.Drawing.Size(454, 48);
            this.PanelButton.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(367, 13);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 0;
            this.ButtonCancel.Text = "Cancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // TimerClose
            // 
            this.TimerClose.Interval = 1000;
            this.TimerClose.Tick += new System.EventHandler(this.TimerClose_Tick);
            // 
            // TerminalDevice
            // 
            this.TerminalDevice.CommConfigEnabled = false;
            this.TerminalDevice.CommConfigWidth = 111;
            this.TerminalDevice.CoupleUnSwitchedPanelWithSwitchedPanel = false;
            this.TerminalDevice.ExtendFuncSwitchVisible = true;
            this.TerminalDevice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TerminalDevice.Location = new System.Drawing.Point(45, 77);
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
            this.TerminalDevice.Size = new System.Drawing.Size(340, 145);
            this.TerminalDevice.TabIndex = 0;
            this.TerminalDevice.TerminalActive = true;
            this.TerminalDevice.TerminalReceiveData = false;
            this.TerminalDevice.TerminalTimeOutEnabled = false;
            this.TerminalDevice.TerminalTimeOutInMinutes = 10;
            this.TerminalDevice.VisibleCTS = false;
            this.TerminalDevice.VisibleDCD = false;
            this.TerminalDevice.VisibleDSR = false;
            this.TerminalDevice.VisibleDTR = false;
            this.TerminalDevice.VisibleRTS = false;
            this.TerminalDevice.VisibleRXD = false;
            this.TerminalDevice.VisibleTXD = false;
            this.TerminalDevice.OnThreadTerminated += new System.EventHandler(this.TerminalDevice_OnThreadTerminated);
            this.TerminalDevice.OnMessageAvailable += new System.EventHandler<ClassLibraryGenericDevice.ThreadResultControl>(this.TerminalDevice_OnMessageAvailable);
            this.TerminalDevice.OnJobStatusAvailable += new System.EventHandler<ClassLibraryGenericDevice.ThreadResultControl>(this.TerminalDevice_OnJobStatusAvailable);
            // 
            // PanelMessage
            // 
            this.PanelMessage.Controls.Add(this.LabelMessage);
            this.PanelMessage.Location = new System.Drawing.Point(12, 12);
            this.PanelMessage.Name = "PanelMessage";
            this.PanelMessage.Padding = new System.Windows.Forms.Padding(6);
            this.PanelMessage.Size = new System.Drawing.Size(430, 42);
            this.PanelMessage.TabIndex = 3;
            // 
            // LabelMessage
            // 
            this.LabelMessage.BackColor = System.Drawing.Color.Transparent;
            this.LabelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelMessage.Location = new System.Drawing.Point(6, 6);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(418, 30);
            this.LabelMessage.TabIndex = 0;
            this.LabelMessage.Text = "Message";
            this.LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormXmodem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 314);
            this.Controls.Add(this.PanelMessage);
            this.Controls.Add(this.TerminalDevice);
            this.Controls.Add(this.PanelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormXmodem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Retrieval";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormXmodem_FormClosing);
            this.DoubleClick += new System.EventHandler(this.FormXmodem_DoubleClick);
            this.PanelButton.ResumeLayout(false);
            this.PanelMessage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private TerminalDeviceFSBraroNex0030 TerminalDevice;
        private System.Windows.Forms.Panel PanelButton;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Timer TimerClose;
        private System.Windows.Forms.Panel PanelMessage;
        private System.Windows.Forms.Label LabelMessage;
    }
}
