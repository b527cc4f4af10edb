/*
 * A Windows Forms user control for editing one connection setup: disabled, RS232 serial (port name
 * and baud rate) or TCP/IP (address, port and client or server role), plus optional phone
 * dialling, modem command strings, a switch port and byte timing values. The widgets themselves
 * hold every value. The public properties read and write widget text, checked states and numeric
 * values directly, and GetConnectInfo and SetConnectInfo copy them to and from a ConnectInfoType,
 * which LoadConfig and SaveConfig pass through an AsciiIniControl section. The visibility
 * properties show or hide panels and radio buttons, and most setters end by calling
 * UpdateControlState, which recomputes which inputs are enabled from the selected mode and the
 * _Enabled flag.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [System.ComponentModel.ToolboxItem(true)]
    public class CommConfig : UserControlBase, IEnableControl
    {
        /// <summary>
        /// Tracks the requested socket panel state apart from PanelSocket.Visible, because a
        /// WinForms Visible getter also reads false while any parent is not shown.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        bool _PanelSocketVisible = false;

        public CommConfig()
        {
            InitializeComponent();

            // The designer shows the phone, TCP/IP and serial panels, but their Visible getters read
            // false until the control is shown, so those flags start true. PanelSocket and
            // PanelSwitchPort start hidden in the designer, so _PanelSocketVisible begins false.
            _PanelPhoneVisible = true;
            _PanelSocketVisible = PanelSocket.Visible;
            _PanelTcpIpVisible = true;
            _PanelSerialVisible = true;

            // Fills the list with the port names present at construction; the DropDown handler
            // refreshes it each time the list opens, so ports attached later still appear.
            ComboBoxComPortName.DataSource = SerialPort.GetPortNames();

            // Run once here so the serial and TCP/IP inputs start disabled, matching the Disabled
            // radio button that the designer leaves checked.
            UpdateControlState();
            RadioButtonNotInUse.Focus();
        }

        /// <summary>
        /// Every decision in UpdateControlState ANDs this flag in, so a disabled control keeps its
        /// inputs disabled even while a mode radio button is checked.
        /// </summary>
        bool _Enabled = true;
        /// <summary>
        /// Declared with new, so code holding this control through a Control or UserControl
        /// reference reaches the base property and bypasses EnableControl.
        /// </summary>
        public new bool Enabled
        {
            get { return _Enabled; }
            set { EnableControl(value); }
        }

        /// <summary>
        /// Stores the flag, lets AccessoryLibrary switch the listed input types across the whole
        /// control, then runs UpdateControlState last so its mode-based rules override the blanket
        /// change for the serial, TCP/IP and timing inputs.
        /// </summary>
        public void EnableControl(bool Enabled)
        {
            _Enabled = Enabled;
            AccessoryLibrary.ChangeEnabledState(this, Enabled, new Type[] { typeof(ComboBox), typeof(MaskedTextBox), typeof(NumericUpDown), typeof(RadioButton), typeof(CheckBox) }, null, null);
            UpdateControlState();
        }

        /// <summary>
        /// Starts from a snapshot of the current widgets rather than a fresh default, lets
        /// ConnectInfoType read the INI section into it, then pushes the result back into the
        /// widgets.
        /// </summary>
        public void LoadConfig(AsciiIniControl IniCtrl, string BaseSection)
        {
            ConnectInfoType ConnectInfo = GetConnectInfo();
            ConnectInfo.LoadConfig(IniCtrl, BaseSection);
            SetConnectInfo(ConnectInfo);
        }

        /// <summary>
        /// Saves what the control shows at the moment of the call, with ConnectType and
        /// UseAdvancedSetting passing through their getters' rules.
        /// </summary>
        public void SaveConfig(AsciiIniControl IniCtrl, string BaseSection)
        {
            GetConnectInfo().SaveConfig(IniCtrl, BaseSection);
        }

        /// <summary>
        /// The record is found by the name ConnectInfoType derives from BaseSection, not by
        /// BaseSection itself.
        /// </summary>
        public void DeleteConfig(AsciiIniControl IniCtrl, string BaseSection)
        {
            String SectionName = ConnectInfoType.IniSectionName(BaseSection);
            IniCtrl.DeleteIniRecord(SectionName, null);
        }

        /// <summary>
        /// Every field goes through the public setters into its widget. A ConnectType outside
        /// DIRECT, TCPIP and DISABLED leaves the radio buttons unchanged, and each checked-state
        /// change fires RadioButton_CheckedChanged, so one call can raise OnConnectInfoChanged
        /// several times.
        /// </summary>
        public void SetConnectInfo(ConnectInfoType ConnectInfo)
        {
            this.ConnectType = ConnectInfo.ConnectType;
            this.ComPortName = ConnectInfo.ComPortInfo.ComPortName;
            this.ComPortBaudRate = ConnectInfo.ComPortInfo.BaudRate;
            this.IpAddress = ConnectInfo.NetWorkInfo.IpAddress;
            // IpPort and the three timing setters assign NumericUpDown.Value, which throws
            // ArgumentOutOfRangeException outside the designer ranges (0 to 65535 for the port, 0
            // to 9999999 for timing).
            this.IpPort = ConnectInfo.NetWorkInfo.IpPort;
            this.OperateType = ConnectInfo.NetWorkInfo.OperateType;
            this.DialPhoneNumber = ConnectInfo.ModemInfo.DialPhoneNumber;
            this.PhoneNumber = ConnectInfo.ModemInfo.PhoneNumber;
            this.ModemInitString = ConnectInfo.ModemInfo.ModemInitString;
            this.DialPhoneCmd = ConnectInfo.ModemInfo.DialPhoneCmd;
            this.SwitchPort = ConnectInfo.ModemInfo.SwitchPort;
            this.SendCharWait = ConnectInfo.TimeInfo.SendCharWait;
            this.WaitFirstByte = ConnectInfo.TimeInfo.WaitFirstByte;
            this.WaitNextByte = ConnectInfo.TimeInfo.WaitNextByte;
            this.UseAdvancedSetting = ConnectInfo.TimeInfo.UseTimeSetting;
        }

        public ConnectInfoType GetConnectInfo()
        {
            // Starts as DISABLED and is then overwritten field by field, with the connect type
            // read from the radio buttons.
            ConnectInfoType ConnectInfo = new ConnectInfoType(ClassLibraryBase.ConnectType.DISABLED);
            ConnectInfo.ConnectType = this.ConnectType;
            ConnectInfo.ComPortInfo.ComPortName = ComPortName;
            ConnectInfo.ComPortInfo.BaudRate = ComPortBaudRate;
            ConnectInfo.NetWorkInfo.IpAddress = IpAddress;
            ConnectInfo.NetWorkInfo.IpPort = IpPort;
            ConnectInfo.NetWorkInfo.OperateType = OperateType;
            ConnectInfo.ModemInfo.DialPhoneNumber = DialPhoneNumber;
            ConnectInfo.ModemInfo.PhoneNumber = PhoneNumber;
            ConnectInfo.ModemInfo.ModemInitString = ModemInitString;
            ConnectInfo.ModemInfo.DialPhoneCmd = DialPhoneCmd;
            ConnectInfo.ModemInfo.SwitchPort = SwitchPort;
            // Reads false whenever the Advanced tab is hidden, even if its checkbox is ticked, so
            // a hidden tab saves timing as unused.
            ConnectInfo.TimeInfo.UseTimeSetting = UseAdvancedSetting;
            ConnectInfo.TimeInfo.SendCharWait = SendCharWait;
            ConnectInfo.TimeInfo.WaitFirstByte = WaitFirstByte;
            ConnectInfo.TimeInfo.WaitNextByte = WaitNextByte;
            return ConnectInfo;
        }

        [System.ComponentModel.DefaultValue(typeof(ConnectType), "DISABLED")]
        public ConnectType ConnectType
        {
            get
            {
                // Checks the buttons in priority order; if no mode button is checked the result
                // still falls back to DISABLED, so only these three values come back.
                if (RadioButtonNotInUse.Checked) return ClassLibraryBase.ConnectType.DISABLED;
                else if (RadioButtonRS232.Checked) return ClassLibraryBase.ConnectType.DIRECT;
                else if (RadioButtonTCPIP.Checked) return ClassLibraryBase.ConnectType.TCPIP;
                else return ClassLibraryBase.ConnectType.DISABLED;
            }

            set
            {
                // Only the matching button is set; the three mode buttons share PanelBasic, so
                // checking one unchecks the others and fires CheckedChanged for both.
                switch (value)
                {
                    case ClassLibraryBase.ConnectType.DIRECT:
                        RadioButtonRS232.Checked = true;
                        break;

                    case ClassLibraryBase.ConnectType.TCPIP:
                        RadioButtonTCPIP.Checked = true;
                        break;

                    case ClassLibraryBase.ConnectType.DISABLED:
                        RadioButtonNotInUse.Checked = true;
                        break;
                }
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        bool _AdvancedTabVisible = true;
        public bool AdvancedTabVisible
        {
            get { return _AdvancedTabVisible; }

            set
            {
                _AdvancedTabVisible = value;

                if (_AdvancedTabVisible)
                {
                    // The IndexOf checks keep repeated sets from adding the page twice or removing
                    // a page that is already gone; removing the page takes its tab header away as
                    // well.
                    if (TabControlCommConfig.TabPages.IndexOf(TabPageAdvanced) < 0)
                        TabControlCommConfig.TabPages.Add(TabPageAdvanced);

                    TabPageBasic.Text = "Basic";
                }
                else
                {
                    if (TabControlCommConfig.TabPages.IndexOf(TabPageAdvanced) >= 0)
                        TabControlCommConfig.TabPages.Remove(TabPageAdvanced);

                    // With the Advanced page gone only one tab remains, so the Basic caption is
                    // blanked.
                    TabPageBasic.Text = string.Empty;
                }
                UpdateControlState();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        bool _PanelDisableVisible = true;
        public bool PanelDisableVisible
        {
            get { return _PanelDisableVisible; }
            set
            {
                _PanelDisableVisible = value;
                // Only the button is hidden; its checked state is kept, so ConnectType can still
                // report DISABLED while it is invisible.
                RadioButtonNotInUse.Visible = value;
                UpdateControlState();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        bool _PanelSerialVisible = true;
        public bool PanelSerialVisible
        {
            get { return _PanelSerialVisible; }

            set
            {
                _PanelSerialVisible = value;
                if (value)
                {
                    RadioButtonRS232.Visible = true;
                    PanelSerial.Visible = true;
                }
                else
                {
                    PanelSerial.Visible = false;
                    RadioButtonRS232.Visible = false;
                    // Moves a selection off the hidden button to Disabled, so ConnectType never
                    // reports a mode the user can no longer see; this also works when the Disabled
                    // button itself is hidden.
                    if (RadioButtonRS232.Checked)
                    {
                        RadioButtonNotInUse.Checked = true;
                        RadioButtonRS232.Checked = false;
                    }
                }
                UpdateControlState();
            }
        }

        public bool PanelSwitchPortVisible
        {
            // Reads the panel's own Visible value, which reads false while the control is not on
            // screen, unlike the properties that are backed by a flag.
            get { return PanelSwitchPort.Visible; }

            set
            {
                PanelSwitchPort.Visible = value;
                UpdateControlState();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        bool _PanelTcpIpVisible = true;
        public bool PanelTcpIpVisible
        {
            get { return _PanelTcpIpVisible; }

            set
            {
                _PanelTcpIpVisible = value;
                if (value)
                {
                    RadioButtonTCPIP.Visible = true;
                    PanelTcpIp.Visible = true;
                }
                else
                {
                    PanelTcpIp.Visible = false;
                    RadioButtonTCPIP.Visible = false;
                    // Same handling as the serial case: a hidden TCP/IP selection falls back to
                    // Disabled.
                    if (RadioButtonTCPIP.Checked)
                    {
                        RadioButtonNotInUse.Checked = true;
                        RadioButtonTCPIP.Checked = false;
                    }
                }
                UpdateControlState();
            }
        }

        public bool PanelSocketVisible
        {
            get { return _PanelSocketVisible; }

            set
            {
                _PanelSocketVisible = value;
                if (value)
                {
                    PanelSocket.Visible = true;
                    // With the designer's PanelSocket Top of 80 and Height of 54, the TCP/IP panel
                    // becomes 80 + 54 + 5 = 139 when shown (the designer height) and 80 + 5 = 85
                    // when hidden.
                    PanelTcpIp.Height = PanelSocket.Top + PanelSocket.Height + 5;
                }
                else
                {
                    PanelSocket.Visible = false;
                    PanelTcpIp.Height = PanelSocket.Top + 5;
                }
                UpdateControlState();
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        bool _PanelPhoneVisible = true;
        public bool PanelPhoneVisible
        {
            get { return _PanelPhoneVisible; }
            set
            {
                _PanelPhoneVisible = value;
                if (value)
                {
                    CheckBoxUsePhone.Visible = true;
                    PanelPhone.Visible = true;
                    GroupBoxModemCmd.Visible = true;
                }
                else
                {
                    PanelPhone.Visible = false;
                    CheckBoxUsePhone.Visible = false;
                    GroupBoxModemCmd.Visible = false;
                    // Clearing the box when hiding keeps DialPhoneNumber false for an invisible
                    // panel, and this fires RadioButton_CheckedChanged.
                    CheckBoxUsePhone.Checked = false;
                }
                // UpdateControlState sets the modem group's visibility again from the checkbox, so
                // the true branch above only shows it while dialling is ticked.
                UpdateControlState();
            }
        }

        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.DefaultValue("ATE1V1")]
        [System.ComponentModel.Description("Modem Init String")]
        public string ModemInitString
        {
            get { return MaskedTextBoxModemInit.Text; }
            set { MaskedTextBoxModemInit.Text = value; }
        }

        [System.ComponentModel.Category("Data")]
        [System.ComponentModel.DefaultValue("ATDT")]
        [System.ComponentModel.Description("Dial Phone Command")]
        public string DialPhoneCmd
        {
            get { return ComboBoxModemDialPhone.Text; }
            set { ComboBoxModemDialPhone.Text = value; }
        }

        [System.ComponentModel.DefaultValue("COM1")]
        public string ComPortName
        {
            get { return ComboBoxComPortName.Text; }
            set { ComboBoxComPortName.Text = value; }
        }

        [System.ComponentModel.DefaultValue(9600)]
        public int ComPortBaudRate
        {
            get
            {
                int RetVal = 9600;
                // TryParse sets the out value to 0 on failure, so empty or non-numeric text such
                // as "abc" is reset to 9600, while an unlisted number such as "1234" is passed
                // through unchanged.
                if (!Int32.TryParse(ComboBoxBaudRateCtrl.Text, out RetVal)) RetVal = 9600;
                return RetVal;
            }
            set { ComboBoxBaudRateCtrl.Text = value.ToString(); }
        }

        [System.ComponentModel.DefaultValue("127.0.0.1")]
        public string IpAddress
        {
            // CtrlString.SPACE is stripped on both read and write; a null value on set is ignored
            // and the old address stays.
            get { return MaskedTextBoxIPaddr.Text.Replace(CtrlString.SPACE, string.Empty); }
            set { if (value != null) MaskedTextBoxIPaddr.Text = value.Replace(CtrlString.SPACE, string.Empty); }
        }

        public string SwitchPort
        {
            // Trimmed on read but stored as given on write, as with PhoneNumber.
            get { return MaskedTextBoxSwitchPort.Text.Trim(); }
            set { MaskedTextBoxSwitchPort.Text = value; }
        }

        public SocketOperateType OperateType
        {
            get
            {
                // Any state other than Server checked counts as Client.
                if (RadioButtonSocketServer.Checked) return SocketOperateType.SocketServer;
                else return SocketOperateType.SocketClient;
            }
            set
            {
                if (value == SocketOperateType.SocketServer)
                {
                    RadioButtonSocketServer.Checked = true;
                    RadioButtonSocketClient.Checked = false;
                }
                else
                {
                    RadioButtonSocketClient.Checked = true;
                    RadioButtonSocketServer.Checked = false;
                }
            }
        }

        [System.ComponentModel.DefaultValue(4001)]
        public int IpPort
        {
            // NumericUpDown.Value is a decimal; the cast drops any fraction, and the designer
            // limits it to 0 to 65535.
            get { return (int)NumericUpDownIPport.Value; }
            set { NumericUpDownIPport.Value = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool DialPhoneNumber
        {
            // The raw checkbox state, with no check of panel visibility or number; UsePhoneNumber
            // adds those conditions.
            get { return CheckBoxUsePhone.Checked; }
            set { CheckBoxUsePhone.Checked = value; }
        }

        public bool UsePhoneNumber
        {
            // True only when dialling is ticked, the phone panel is visible and the trimmed number
            // is non-empty; for example, ticked with "   " gives false.
            get { return (CheckBoxUsePhone.Checked && PanelPhoneVisible && !String.IsNullOrEmpty(PhoneNumber)); }
        }

        public string PhoneNumber
        {
            get { return MaskedTextBoxPhoneNumber.Text.Trim(); }
            set { MaskedTextBoxPhoneNumber.Text = value; }
        }

        public int SendCharWait
        {
            // Timing values step by 50 between 0 and 9999999; designer defaults are 50 for
            // sending, 3000 for the first byte and 100 between bytes.
            get { return (int)NumericUpDownSendCharWait.Value; }
            set { NumericUpDownSendCharWait.Value = value; }
        }

        public int WaitFirstByte
        {
            get { return (int)NumericUpDownWaitFirstByte.Value; }
            set { NumericUpDownWaitFirstByte.Value = value; }
        }

        public int WaitNextByte
        {
            get { return (int)NumericUpDownWaitNextByte.Value; }
            set { NumericUpDownWaitNextByte.Value = value; }
        }

        public bool UseAdvancedSetting
        {
            // A hidden Advanced tab forces false whatever the checkbox shows; the setter only
            // changes the checkbox.
            get { return (CheckBoxUseAdvSetting.Checked && AdvancedTabVisible); }
            set { CheckBoxUseAdvSetting.Checked = value; }
        }

        /// <summary>
        /// Raised by the radio button and checkbox handler and by changes to the port name, baud
        /// rate, IP address and IP port; edits to the phone number, switch port, modem fields and
        /// timing values do not raise it.
        /// </summary>
        public event EventHandler OnConnectInfoChanged;

        public enum CommConfigTabPage { Basic, Advanced, }

        /// <summary>
        /// Each input is enabled only with _Enabled and its trigger: RS232 for port name and baud
        /// rate, TCP/IP for the address, port and socket role panel, and the raw Enable Timing
        /// checkbox (not UseAdvancedSetting) for the three timing values.
        /// </summary>
        void UpdateControlState()
        {
            AccessoryLibrary.ChangeControlEnabledState(ComboBoxBaudRateCtrl, _Enabled && RadioButtonRS232.Checked);
            AccessoryLibrary.ChangeControlEnabledState(ComboBoxComPortName, _Enabled && RadioButtonRS232.Checked);
            AccessoryLibrary.ChangeControlEnabledState(MaskedTextBoxIPaddr, _Enabled && RadioButtonTCPIP.Checked);
            AccessoryLibrary.ChangeControlEnabledState(NumericUpDownIPport, _Enabled && RadioButtonTCPIP.Checked);
            AccessoryLibrary.ChangeControlEnabledState(NumericUpDownWaitFirstByte, _Enabled && CheckBoxUseAdvSetting.Checked);
            AccessoryLibrary.ChangeControlEnabledState(NumericUpDownWaitNextByte, _Enabled && CheckBoxUseAdvSetting.Checked);
            AccessoryLibrary.ChangeControlEnabledState(NumericUpDownSendCharWait, _Enabled && CheckBoxUseAdvSetting.Checked);

            PanelSocket.Enabled = _Enabled && RadioButtonTCPIP.Checked;
            // Keeps one role always selected. Checking Client re-enters this method through
            // RadioButton_CheckedChanged, and on that pass the value is already true, so no
            // further event fires and the recursion ends.
            if (RadioButtonSocketServer.Checked == false) RadioButtonSocketClient.Checked = true;

            if (PanelPhoneVisible)
            {
                // The phone inputs need a real link, RS232 or TCP/IP; while the phone panel is
                // hidden they keep whatever state they last had.
                AccessoryLibrary.ChangeControlEnabledState(MaskedTextBoxPhoneNumber, _Enabled && (RadioButtonRS232.Checked || RadioButtonTCPIP.Checked));
                AccessoryLibrary.ChangeControlEnabledState(CheckBoxUsePhone, _Enabled && (RadioButtonRS232.Checked || RadioButtonTCPIP.Checked));
            }
            // The modem group on the Advanced tab appears only with the phone panel visible and
            // dialling ticked.
            GroupBoxModemCmd.Visible = PanelPhoneVisible && CheckBoxUsePhone.Checked;
        }

        /// <summary>
        /// Shared by all mode and role radio buttons and both checkboxes. Switching modes fires it
        /// twice, once for the button being unchecked and once for the one being checked, so
        /// listeners see two change events per switch.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Runs first so the enabled states are current before listeners react.
            UpdateControlState();

            // Fires only on the check, not the uncheck, and scrolls the Basic tab down to the
            // TCP/IP fields that have just been enabled.
            if ((sender.Equals(RadioButtonTCPIP)) && (RadioButtonTCPIP.Checked)) NativeDllImport.VScrollBottom(TabPageBasic); //scroll to bottom
            if (OnConnectInfoChanged != null) OnConnectInfoChanged(this, e);
        }

        private void ComboBoxComPortName_DropDown(object sender, EventArgs e)
        {
            // Replacing DataSource rebuilds the items and can change Text, so the current name is
            // saved; if it is no longer listed, for example a port that was unplugged, it is put
            // back as free text instead of being lost.
            string SavedString = ComboBoxComPortName.Text;
            ComboBoxComPortName.DataSource = SerialPort.GetPortNames();

            int Index = ComboBoxComPortName.Items.IndexOf(SavedString);
            if (Index >= 0) ComboBoxComPortName.SelectedIndex = Index;
            else ComboBoxComPortName.Text = SavedString;
        }

        /// <summary>
        /// Values other than Basic and Advanced leave the selection unchanged.
        /// </summary>
        public void SetTabPage(CommConfigTabPage Page)
        {
            switch (Page)
            {
                case CommConfigTabPage.Basic:
                    TabControlCommConfig.SelectedTab = TabPageBasic;
                    break;

                case CommConfigTabPage.Advanced:
                    TabControlCommConfig.SelectedTab = TabPageAdvanced;
                    break;
            }
        }

        /// <summary>
        /// These text and value handlers forward every raw change, so typing into a field raises
        /// one event per edit.
        /// </summary>
        private void ComboBoxComPortName_TextChanged(object sender, EventArgs e)
        {
            if (OnConnectInfoChanged != null) OnConnectInfoChanged(this, e);
        }

        private void ComboBoxBaudRateCtrl_TextChanged(object sender, EventArgs e)
        {
            if (OnConnectInfoChanged != null) OnConnectInfoChanged(this, e);
        }

        private void MaskedTextBoxIPaddr_TextChanged(object sender, EventArgs e)
        {
            if (OnConnectInfoChanged != null) OnConnectInfoChanged(this, e);
        }


        private void NumericUpDownIPport_ValueChanged(object sender, EventArgs e)
        {
            if (OnConnectInfoChanged != null) OnConnectInfoChanged(this, e);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer component container is disposed here; child controls are released
        /// through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls docked Top stack in reverse order of adding, so the last one added sits
        /// highest; PanelBasic adds RadioButtonNotInUse last, which puts it first. The designer
        /// leaves Disabled and Client checked and the socket and switch-port panels hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.RadioButtonNotInUse = new System.Windows.Forms.RadioButton();
            this.RadioButtonRS232 = new System.Windows.Forms.RadioButton();
            this.PanelSerial = new System.Windows.Forms.Panel();
            this.ComboBoxBaudRateCtrl = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ComboBoxComPortName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RadioButtonTCPIP = new System.Windows.Forms.RadioButton();
            this.PanelTcpIp = new System.Windows.Forms.Panel();
            this.PanelSocket = new System.Windows.Forms.Panel();
            this.RadioButtonSocketServer = new System.Windows.Forms.RadioButton();
            this.RadioButtonSocketClient = new System.Windows.Forms.RadioButton();
            this.NumericUpDownIPport = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.MaskedTextBoxIPaddr = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.PanelPhone = new System.Windows.Forms.Panel();
            this.PanelPhone2 = new System.Windows.Forms.Panel();
            this.MaskedTextBoxPhoneNumber = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CheckBoxUsePhone = new System.Windows.Forms.CheckBox();
            this.TabControlCommConfig = new System.Windows.Forms.TabControl();
            this.TabPageBasic = new System.Windows.Forms.TabPage();
            this.PanelBasic = new System.Windows.Forms.Panel();
            this.PanelSwitchPort = new System.Windows.Forms.Panel();
            this.GroupBoxSwitchPort = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxSwitchPort = new System.Windows.Forms.MaskedTextBox();
            this.TabPageAdvanced = new System.Windows.Forms.TabPage();
            this.PanelAdvanced = new System.Windows.Forms.Panel();
            this.GroupBoxSocketPollWaitTime = new System.Windows.Forms.GroupBox();
            this.NumericUpDownSocketPollWaitTime = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxSocketBreakUpCount = new System.Windows.Forms.GroupBox();
            this.NumericUpDownSocketBreakUpCount = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxXmodem = new System.Windows.Forms.GroupBox();
            this.NumericUpDownXmodem = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxModemCmd = new System.Windows.Forms.GroupBox();
            this.GroupBoxModemDial = new System.Windows.Forms.GroupBox();
            this.ComboBoxModemDialPhone = new System.Windows.Forms.ComboBox();
            this.GroupBoxModemInit = new System.Windows.Forms.GroupBox();
            this.MaskedTextBoxModemInit = new System.Windows.Forms.MaskedTextBox();
            this.GroupBoxIncomingData = new System.Windows.Forms.GroupBox();
            this.GroupBoxNextByte = new System.Windows.Forms.GroupBox();
            this.NumericUpDownWaitNextByte = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxFirstByte = new System.Windows.Forms.GroupBox();
            this.NumericUpDownWaitFirstByte = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxOutgoingData = new System.Windows.Forms.GroupBox();
            this.GroupBoxSendBetweenByte = new System.Windows.Forms.GroupBox();
            this.NumericUpDownSendCharWait = new System.Windows.Forms.NumericUpDown();
            this.CheckBoxUseAdvSetting = new System.Windows.Forms.CheckBox();
            this.PanelSerial.SuspendLayout();
            this.PanelTcpIp.SuspendLayout();
            this.PanelSocket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIPport)).BeginInit();
            this.PanelPhone.SuspendLayout();
            this.PanelPhone2.SuspendLayout();
            this.TabControlCommConfig.SuspendLayout();
            this.TabPageBasic.SuspendLayout();
            this.PanelBasic.SuspendLayout();
            this.PanelSwitchPort.SuspendLayout();
            this.GroupBoxSwitchPort.SuspendLayout();
            this.TabPageAdvanced.SuspendLayout();
            this.PanelAdvanced.SuspendLayout();
            this.GroupBoxSocketPollWaitTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSocketPollWaitTime)).BeginInit();
            this.GroupBoxSocketBreakUpCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSocketBreakUpCount)).BeginInit();
            this.GroupBoxXmodem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownXmodem)).BeginInit();
            this.GroupBoxModemCmd.SuspendLayout();
            this.GroupBoxModemDial.SuspendLayout();
            this.GroupBoxModemInit.SuspendLayout();
            this.GroupBoxIncomingData.SuspendLayout();
            this.GroupBoxNextByte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWaitNextByte)).BeginInit();
            this.GroupBoxFirstByte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWaitFirstByte)).BeginInit();
            this.GroupBoxOutgoingData.SuspendLayout();
            this.GroupBoxSendBetweenByte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSendCharWait)).BeginInit();
            this.SuspendLayout();
            // 
            // RadioButtonNotInUse
            // 
            this.RadioButtonNotInUse.AutoSize = true;
            this.RadioButtonNotInUse.Checked = true;
            this.RadioButtonNotInUse.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonNotInUse.Location = new System.Drawing.Point(0, 0);
            this.RadioButtonNotInUse.Name = "RadioButtonNotInUse";
            this.RadioButtonNotInUse.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonNotInUse.Size = new System.Drawing.Size(196, 24);
            this.RadioButtonNotInUse.TabIndex = 17;
            this.RadioButtonNotInUse.TabStop = true;
            this.RadioButtonNotInUse.Text = "Disabled";
            this.RadioButtonNotInUse.UseVisualStyleBackColor = true;
            this.RadioButtonNotInUse.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // RadioButtonRS232
            // 
            this.RadioButtonRS232.AutoSize = true;
            this.RadioButtonRS232.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonRS232.Location = new System.Drawing.Point(0, 24);
            this.RadioButtonRS232.Name = "RadioButtonRS232";
            this.RadioButtonRS232.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonRS232.Size = new System.Drawing.Size(196, 24);
            this.RadioButtonRS232.TabIndex = 18;
            this.RadioButtonRS232.Text = "RS232";
            this.RadioButtonRS232.UseVisualStyleBackColor = true;
            this.RadioButtonRS232.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // PanelSerial
            // 
            this.PanelSerial.Controls.Add(this.ComboBoxBaudRateCtrl);
            this.PanelSerial.Controls.Add(this.label2);
            this.PanelSerial.Controls.Add(this.ComboBoxComPortName);
            this.PanelSerial.Controls.Add(this.label1);
            this.PanelSerial.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSerial.Location = new System.Drawing.Point(0, 48);
            this.PanelSerial.Name = "PanelSerial";
            this.PanelSerial.Padding = new System.Windows.Forms.Padding(12, 0, 7, 0);
            this.PanelSerial.Size = new System.Drawing.Size(196, 92);
            this.PanelSerial.TabIndex = 19;
            // 
            // ComboBoxBaudRateCtrl
            // 
            this.ComboBoxBaudRateCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxBaudRateCtrl.FormattingEnabled = true;
            this.ComboBoxBaudRateCtrl.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.ComboBoxBaudRateCtrl.Location = new System.Drawing.Point(12, 58);
            this.ComboBoxBaudRateCtrl.Name = "ComboBoxBaudRateCtrl";
            this.ComboBoxBaudRateCtrl.Size = new System.Drawing.Size(177, 22);
            this.ComboBoxBaudRateCtrl.TabIndex = 6;
            this.ComboBoxBaudRateCtrl.Text = "9600";
            this.ComboBoxBaudRateCtrl.TextChanged += new System.EventHandler(this.ComboBoxBaudRateCtrl_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(2);
            this.label2.Size = new System.Drawing.Size(67, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "Baud Rate";
            // 
            // ComboBoxComPortName
            // 
            this.ComboBoxComPortName.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxComPortName.FormattingEnabled = true;
            this.ComboBoxComPortName.Location = new System.Drawing.Point(12, 18);
            this.ComboBoxComPortName.Name = "ComboBoxComPortName";
            this.ComboBoxComPortName.Size = new System.Drawing.Size(177, 22);
            this.ComboBoxComPortName.TabIndex = 7;
            this.ComboBoxComPortName.DropDown += new System.EventHandler(this.ComboBoxComPortName_DropDown);
            this.ComboBoxComPortName.TextChanged += new System.EventHandler(this.ComboBoxComPortName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(12, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(2);
            this.label1.Size = new System.Drawing.Size(62, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "Com Port";
            // 
            // RadioButtonTCPIP
            // 
            this.RadioButtonTCPIP.AutoSize = true;
            this.RadioButtonTCPIP.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonTCPIP.Location = new System.Drawing.Point(0, 140);
            this.RadioButtonTCPIP.Name = "RadioButtonTCPIP";
            this.RadioButtonTCPIP.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonTCPIP.Size = new System.Drawing.Size(196, 24);
            this.RadioButtonTCPIP.TabIndex = 20;
            this.RadioButtonTCPIP.Text = "TCP/IP";
            this.RadioButtonTCPIP.UseVisualStyleBackColor = true;
            this.RadioButtonTCPIP.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // PanelTcpIp
            // 
            this.PanelTcpIp.Controls.Add(this.PanelSocket);
            this.PanelTcpIp.Controls.Add(this.NumericUpDownIPport);
            this.PanelTcpIp.Controls.Add(this.label3);
            this.PanelTcpIp.Controls.Add(this.MaskedTextBoxIPaddr);
            this.PanelTcpIp.Controls.Add(this.label4);
            this.PanelTcpIp.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTcpIp.Location = new System.Drawing.Point(0, 164);
            this.PanelTcpIp.Name = "PanelTcpIp";
            this.PanelTcpIp.Padding = new System.Windows.Forms.Padding(12, 0, 7, 0);
            this.PanelTcpIp.Size = new System.Drawing.Size(196, 139);
            this.PanelTcpIp.TabIndex = 21;
            // 
            // PanelSocket
            // 
            this.PanelSocket.Controls.Add(this.RadioButtonSocketServer);
            this.PanelSocket.Controls.Add(this.RadioButtonSocketClient);
            this.PanelSocket.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSocket.Location = new System.Drawing.Point(12, 80);
            this.PanelSocket.Name = "PanelSocket";
            this.PanelSocket.Size = new System.Drawing.Size(177, 54);
            this.PanelSocket.TabIndex = 23;
            this.PanelSocket.Visible = false;
            // 
            // RadioButtonSocketServer
            // 
            this.RadioButtonSocketServer.AutoSize = true;
            this.RadioButtonSocketServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonSocketServer.Location = new System.Drawing.Point(0, 24);
            this.RadioButtonSocketServer.Name = "RadioButtonSocketServer";
            this.RadioButtonSocketServer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonSocketServer.Size = new System.Drawing.Size(177, 24);
            this.RadioButtonSocketServer.TabIndex = 24;
            this.RadioButtonSocketServer.Text = "Server (Listening)";
            this.RadioButtonSocketServer.UseVisualStyleBackColor = true;
            this.RadioButtonSocketServer.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // RadioButtonSocketClient
            // 
            this.RadioButtonSocketClient.AutoSize = true;
            this.RadioButtonSocketClient.Checked = true;
            this.RadioButtonSocketClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioButtonSocketClient.Location = new System.Drawing.Point(0, 0);
            this.RadioButtonSocketClient.Name = "RadioButtonSocketClient";
            this.RadioButtonSocketClient.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.RadioButtonSocketClient.Size = new System.Drawing.Size(177, 24);
            this.RadioButtonSocketClient.TabIndex = 23;
            this.RadioButtonSocketClient.TabStop = true;
            this.RadioButtonSocketClient.Text = "Client (Calling)";
            this.RadioButtonSocketClient.UseVisualStyleBackColor = true;
            this.RadioButtonSocketClient.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // NumericUpDownIPport
            // 
            this.NumericUpDownIPport.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownIPport.Location = new System.Drawing.Point(12, 58);
            this.NumericUpDownIPport.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.NumericUpDownIPport.Name = "NumericUpDownIPport";
            this.NumericUpDownIPport.Size = new System.Drawing.Size(177, 22);
            this.NumericUpDownIPport.TabIndex = 12;
            this.NumericUpDownIPport.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownIPport.Value = new decimal(new int[] { 4001, 0, 0, 0 });
            this.NumericUpDownIPport.ValueChanged += new System.EventHandler(this.NumericUpDownIPport_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(12, 40);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(2);
            this.label3.Size = new System.Drawing.Size(34, 18);
            this.label3.TabIndex = 10;
            this.label3.Text = "Port";
            // 
            // MaskedTextBoxIPaddr
            // 
            this.MaskedTextBoxIPaddr.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxIPaddr.Location = new System.Drawing.Point(12, 18);
            this.MaskedTextBoxIPaddr.Name = "MaskedTextBoxIPaddr";
            this.MaskedTextBoxIPaddr.Size = new System.Drawing.Size(177, 22);
            this.MaskedTextBoxIPaddr.TabIndex = 11;
            this.MaskedTextBoxIPaddr.Text = "127.0.0.1";
            this.MaskedTextBoxIPaddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaskedTextBoxIPaddr.TextChanged += new System.EventHandler(this.MaskedTextBoxIPaddr_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(12, 0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(2);
            this.label4.Size = new System.Drawing.Size(69, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "IP Address";
            // 
            // PanelPhone
            // 
            this.PanelPhone.Controls.Add(this.PanelPhone2);
            this.PanelPhone.Controls.Add(this.CheckBoxUsePhone);
            this.PanelPhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelPhone.Location = new System.Drawing.Point(0, 303);
            this.PanelPhone.Name = "PanelPhone";
            this.PanelPhone.Size = new System.Drawing.Size(196, 82);
            this.PanelPhone.TabIndex = 22;
            // 
            // PanelPhone2
            // 
            this.PanelPhone2.Controls.Add(this.MaskedTextBoxPhoneNumber);
            this.PanelPhone2.Controls.Add(this.label5);
            this.PanelPhone2.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelPhone2.Location = new System.Drawing.Point(0, 24);
            this.PanelPhone2.Name = "PanelPhone2";
            this.PanelPhone2.Padding = new System.Windows.Forms.Padding(12, 0, 7, 0);
            this.PanelPhone2.Size = new System.Drawing.Size(196, 48);
            this.PanelPhone2.TabIndex = 12;
            // 
            // MaskedTextBoxPhoneNumber
            // 
            this.MaskedTextBoxPhoneNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxPhoneNumber.Location = new System.Drawing.Point(12, 18);
            this.MaskedTextBoxPhoneNumber.Name = "MaskedTextBoxPhoneNumber";
            this.MaskedTextBoxPhoneNumber.Size = new System.Drawing.Size(177, 22);
            this.MaskedTextBoxPhoneNumber.TabIndex = 1;
            this.MaskedTextBoxPhoneNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(12, 0);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(2);
            this.label5.Size = new System.Drawing.Size(93, 18);
            this.label5.TabIndex = 11;
            this.label5.Text = "Phone Number";
            // 
            // CheckBoxUsePhone
            // 
            this.CheckBoxUsePhone.AutoSize = true;
            this.CheckBoxUsePhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBoxUsePhone.Location = new System.Drawing.Point(0, 0);
            this.CheckBoxUsePhone.Name = "CheckBoxUsePhone";
            this.CheckBoxUsePhone.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.CheckBoxUsePhone.Size = new System.Drawing.Size(196, 24);
            this.CheckBoxUsePhone.TabIndex = 0;
            this.CheckBoxUsePhone.Text = "Dial Phone";
            this.CheckBoxUsePhone.UseVisualStyleBackColor = true;
            this.CheckBoxUsePhone.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // TabControlCommConfig
            // 
            this.TabControlCommConfig.Controls.Add(this.TabPageBasic);
            this.TabControlCommConfig.Controls.Add(this.TabPageAdvanced);
            this.TabControlCommConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlCommConfig.Location = new System.Drawing.Point(0, 0);
            this.TabControlCommConfig.Name = "TabControlCommConfig";
            this.TabControlCommConfig.SelectedIndex = 0;
            this.TabControlCommConfig.Size = new System.Drawing.Size(210, 584);
            this.TabControlCommConfig.TabIndex = 23;
            // 
            // TabPageBasic
            // 
            this.TabPageBasic.AutoScroll = true;
            this.TabPageBasic.Controls.Add(this.PanelBasic);
            this.TabPageBasic.Location = new System.Drawing.Point(4, 23);
            this.TabPageBasic.Name = "TabPageBasic";
            this.TabPageBasic.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageBasic.Size = new System.Drawing.Size(202, 557);
            this.TabPageBasic.TabIndex = 0;
            this.TabPageBasic.Text = "Basic";
            this.TabPageBasic.UseVisualStyleBackColor = true;
            // 
            // PanelBasic
            // 
            this.PanelBasic.AutoScroll = true;
            this.PanelBasic.Controls.Add(this.PanelSwitchPort);
            this.PanelBasic.Controls.Add(this.PanelPhone);
            this.PanelBasic.Controls.Add(this.PanelTcpIp);
            this.PanelBasic.Controls.Add(this.RadioButtonTCPIP);
            this.PanelBasic.Controls.Add(this.PanelSerial);
            this.PanelBasic.Controls.Add(this.RadioButtonRS232);
            this.PanelBasic.Controls.Add(this.RadioButtonNotInUse);
            this.PanelBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBasic.Location = new System.Drawing.Point(3, 3);
            this.PanelBasic.Name = "PanelBasic";
            this.PanelBasic.Size = new System.Drawing.Size(196, 551);
            this.PanelBasic.TabIndex = 23;
            // 
            // PanelSwitchPort
            // 
            this.PanelSwitchPort.Controls.Add(this.GroupBoxSwitchPort);
            this.PanelSwitchPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelSwitchPort.Location = new System.Drawing.Point(0, 385);
            this.PanelSwitchPort.Name = "PanelSwitchPort";
            this.PanelSwitchPort.Padding = new System.Windows.Forms.Padding(0, 11, 0, 0);
            this.PanelSwitchPort.Size = new System.Drawing.Size(196, 62);
            this.PanelSwitchPort.TabIndex = 24;
            this.PanelSwitchPort.Visible = false;
            // 
            // GroupBoxSwitchPort
            // 
            this.GroupBoxSwitchPort.Controls.Add(this.MaskedTextBoxSwitchPort);
            this.GroupBoxSwitchPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSwitchPort.Location = new System.Drawing.Point(0, 11);
            this.GroupBoxSwitchPort.Name = "GroupBoxSwitchPort";
            this.GroupBoxSwitchPort.Padding = new System.Windows.Forms.Padding(12, 3, 7, 3);
            this.GroupBoxSwitchPort.Size = new System.Drawing.Size(196, 46);
            this.GroupBoxSwitchPort.TabIndex = 24;
            this.GroupBoxSwitchPort.TabStop = false;
            this.GroupBoxSwitchPort.Text = "Switch Port";
            // 
            // MaskedTextBoxSwitchPort
            // 
            this.MaskedTextBoxSwitchPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxSwitchPort.Location = new System.Drawing.Point(12, 18);
            this.MaskedTextBoxSwitchPort.Name = "MaskedTextBoxSwitchPort";
            this.MaskedTextBoxSwitchPort.Size = new System.Drawing.Size(177, 22);
            this.MaskedTextBoxSwitchPort.TabIndex = 2;
            this.MaskedTextBoxSwitchPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TabPageAdvanced
            // 
            this.TabPageAdvanced.AutoScroll = true;
            this.TabPageAdvanced.Controls.Add(this.PanelAdvanced);
            this.TabPageAdvanced.Location = new System.Drawing.Point(4, 23);
            this.TabPageAdvanced.Name = "TabPageAdvanced";
            this.TabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageAdvanced.Size = new System.Drawing.Size(202, 557);
            this.TabPageAdvanced.TabIndex = 1;
            this.TabPageAdvanced.Text = "Advanced";
            this.TabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // PanelAdvanced
            // 
            this.PanelAdvanced.AutoScroll = true;
            this.PanelAdvanced.Controls.Add(this.GroupBoxSocketPollWaitTime);
            this.PanelAdvanced.Controls.Add(this.GroupBoxSocketBreakUpCount);
            this.PanelAdvanced.Controls.Add(this.GroupBoxXmodem);
            this.PanelAdvanced.Controls.Add(this.GroupBoxModemCmd);
            this.PanelAdvanced.Controls.Add(this.GroupBoxIncomingData);
            this.PanelAdvanced.Controls.Add(this.GroupBoxOutgoingData);
            this.PanelAdvanced.Controls.Add(this.CheckBoxUseAdvSetting);
            this.PanelAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelAdvanced.Location = new System.Drawing.Point(3, 3);
            this.PanelAdvanced.Name = "PanelAdvanced";
            this.PanelAdvanced.Size = new System.Drawing.Size(196, 551);
            this.PanelAdvanced.TabIndex = 6;
            // 
            // GroupBoxSocketPollWaitTime
            // 
            this.GroupBoxSocketPollWaitTime.Controls.Add(this.NumericUpDownSocketPollWaitTime);
            this.GroupBoxSocketPollWaitTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSocketPollWaitTime.Location = new System.Drawing.Point(0, 449);
            this.GroupBoxSocketPollWaitTime.Name = "GroupBoxSocketPollWaitTime";
            this.GroupBoxSocketPollWaitTime.Size = new System.Drawing.Size(196, 50);
            this.GroupBoxSocketPollWaitTime.TabIndex = 10;
            this.GroupBoxSocketPollWaitTime.TabStop = false;
            this.GroupBoxSocketPollWaitTime.Text = "SocketCheckBlockTime (ms)";
            this.GroupBoxSocketPollWaitTime.Visible = false;
            // 
            // NumericUpDownSocketPollWaitTime
            // 
            this.NumericUpDownSocketPollWaitTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownSocketPollWaitTime.Location = new System.Drawing.Point(3, 18);
            this.NumericUpDownSocketPollWaitTime.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.NumericUpDownSocketPollWaitTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.NumericUpDownSocketPollWaitTime.Name = "NumericUpDownSocketPollWaitTime";
            this.NumericUpDownSocketPollWaitTime.Size = new System.Drawing.Size(190, 22);
            this.NumericUpDownSocketPollWaitTime.TabIndex = 13;
            this.NumericUpDownSocketPollWaitTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownSocketPollWaitTime.ThousandsSeparator = true;
            this.NumericUpDownSocketPollWaitTime.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // GroupBoxSocketBreakUpCount
            // 
            this.GroupBoxSocketBreakUpCount.Controls.Add(this.NumericUpDownSocketBreakUpCount);
            this.GroupBoxSocketBreakUpCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSocketBreakUpCount.Location = new System.Drawing.Point(0, 399);
            this.GroupBoxSocketBreakUpCount.Name = "GroupBoxSocketBreakUpCount";
            this.GroupBoxSocketBreakUpCount.Size = new System.Drawing.Size(196, 50);
            this.GroupBoxSocketBreakUpCount.TabIndex = 9;
            this.GroupBoxSocketBreakUpCount.TabStop = false;
            this.GroupBoxSocketBreakUpCount.Text = "SocketConnectCheckCount";
            this.GroupBoxSocketBreakUpCount.Visible = false;
            // 
            // NumericUpDownSocketBreakUpCount
            // 
            this.NumericUpDownSocketBreakUpCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownSocketBreakUpCount.Location = new System.Drawing.Point(3, 18);
            this.NumericUpDownSocketBreakUpCount.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.NumericUpDownSocketBreakUpCount.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.NumericUpDownSocketBreakUpCount.Name = "NumericUpDownSocketBreakUpCount";
            this.NumericUpDownSocketBreakUpCount.Size = new System.Drawing.Size(190, 22);
            this.NumericUpDownSocketBreakUpCount.TabIndex = 13;
            this.NumericUpDownSocketBreakUpCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownSocketBreakUpCount.ThousandsSeparator = true;
            this.NumericUpDownSocketBreakUpCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // GroupBoxXmodem
            // 
            this.GroupBoxXmodem.Controls.Add(this.NumericUpDownXmodem);
            this.GroupBoxXmodem.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxXmodem.Location = new System.Drawing.Point(0, 349);
            this.GroupBoxXmodem.Name = "GroupBoxXmodem";
            this.GroupBoxXmodem.Size = new System.Drawing.Size(196, 50);
            this.GroupBoxXmodem.TabIndex = 0;
            this.GroupBoxXmodem.TabStop = false;
            this.GroupBoxXmodem.Text = "Xmodem Time Out (Second)";
            this.GroupBoxXmodem.Visible = false;
            // 
            // NumericUpDownXmodem
            // 
            this.NumericUpDownXmodem.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownXmodem.Location = new System.Drawing.Point(3, 18);
            this.NumericUpDownXmodem.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.NumericUpDownXmodem.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.NumericUpDownXmodem.Name = "NumericUpDownXmodem";
            this.NumericUpDownXmodem.Size = new System.Drawing.Size(190, 22);
            this.NumericUpDownXmodem.TabIndex = 13;
            this.NumericUpDownXmodem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownXmodem.ThousandsSeparator = true;
            this.NumericUpDownXmodem.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // GroupBoxModemCmd
            // 
            this.GroupBoxModemCmd.Controls.Add(this.GroupBoxModemDial);
            this.GroupBoxModemCmd.Controls.Add(this.GroupBoxModemInit);
            this.GroupBoxModemCmd.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxModemCmd.Location = new System.Drawing.Point(0, 226);
            this.GroupBoxModemCmd.Name = "GroupBoxModemCmd";
            this.GroupBoxModemCmd.Size = new System.Drawing.Size(196, 123);
            this.GroupBoxModemCmd.TabIndex = 5;
            this.GroupBoxModemCmd.TabStop = false;
            this.GroupBoxModemCmd.Text = "Modem";
            // 
            // GroupBoxModemDial
            // 
            this.GroupBoxModemDial.Controls.Add(this.ComboBoxModemDialPhone);
            this.GroupBoxModemDial.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxModemDial.Location = new System.Drawing.Point(3, 66);
            this.GroupBoxModemDial.Name = "GroupBoxModemDial";
            this.GroupBoxModemDial.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.GroupBoxModemDial.Size = new System.Drawing.Size(190, 48);
            this.GroupBoxModemDial.TabIndex = 1;
            this.GroupBoxModemDial.TabStop = false;
            this.GroupBoxModemDial.Text = "Modem Dial Phone";
            // 
            // ComboBoxModemDialPhone
            // 
            this.ComboBoxModemDialPhone.Dock = System.Windows.Forms.DockStyle.Top;
            this.ComboBoxModemDialPhone.FormattingEnabled = true;
            this.ComboBoxModemDialPhone.Items.AddRange(new object[] {
            "ATDT",
            "ATDP"});
            this.ComboBoxModemDialPhone.Location = new System.Drawing.Point(7, 21);
            this.ComboBoxModemDialPhone.Name = "ComboBoxModemDialPhone";
            this.ComboBoxModemDialPhone.Size = new System.Drawing.Size(176, 22);
            this.ComboBoxModemDialPhone.TabIndex = 0;
            this.ComboBoxModemDialPhone.Text = "ATDT";
            // 
            // GroupBoxModemInit
            // 
            this.GroupBoxModemInit.Controls.Add(this.MaskedTextBoxModemInit);
            this.GroupBoxModemInit.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxModemInit.Location = new System.Drawing.Point(3, 18);
            this.GroupBoxModemInit.Name = "GroupBoxModemInit";
            this.GroupBoxModemInit.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.GroupBoxModemInit.Size = new System.Drawing.Size(190, 48);
            this.GroupBoxModemInit.TabIndex = 0;
            this.GroupBoxModemInit.TabStop = false;
            this.GroupBoxModemInit.Text = "Modem Init";
            // 
            // MaskedTextBoxModemInit
            // 
            this.MaskedTextBoxModemInit.Dock = System.Windows.Forms.DockStyle.Top;
            this.MaskedTextBoxModemInit.Location = new System.Drawing.Point(7, 21);
            this.MaskedTextBoxModemInit.Name = "MaskedTextBoxModemInit";
            this.MaskedTextBoxModemInit.Size = new System.Drawing.Size(176, 22);
            this.MaskedTextBoxModemInit.TabIndex = 0;
            this.MaskedTextBoxModemInit.Text = "ATE1V1";
            // 
            // GroupBoxIncomingData
            // 
            this.GroupBoxIncomingData.Controls.Add(this.GroupBoxNextByte);
            this.GroupBoxIncomingData.Controls.Add(this.GroupBoxFirstByte);
            this.GroupBoxIncomingData.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxIncomingData.Location = new System.Drawing.Point(0, 103);
            this.GroupBoxIncomingData.Name = "GroupBoxIncomingData";
            this.GroupBoxIncomingData.Size = new System.Drawing.Size(196, 123);
            this.GroupBoxIncomingData.TabIndex = 3;
            this.GroupBoxIncomingData.TabStop = false;
            this.GroupBoxIncomingData.Text = "For Incoming Data";
            // 
            // GroupBoxNextByte
            // 
            this.GroupBoxNextByte.Controls.Add(this.NumericUpDownWaitNextByte);
            this.GroupBoxNextByte.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxNextByte.Location = new System.Drawing.Point(3, 66);
            this.GroupBoxNextByte.Name = "GroupBoxNextByte";
            this.GroupBoxNextByte.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.GroupBoxNextByte.Size = new System.Drawing.Size(190, 48);
            this.GroupBoxNextByte.TabIndex = 1;
            this.GroupBoxNextByte.TabStop = false;
            this.GroupBoxNextByte.Text = "Wait Between Bytes (ms)";
            // 
            // NumericUpDownWaitNextByte
            // 
            this.NumericUpDownWaitNextByte.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownWaitNextByte.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            this.NumericUpDownWaitNextByte.Location = new System.Drawing.Point(7, 21);
            this.NumericUpDownWaitNextByte.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.NumericUpDownWaitNextByte.Name = "NumericUpDownWaitNextByte";
            this.NumericUpDownWaitNextByte.Size = new System.Drawing.Size(176, 22);
            this.NumericUpDownWaitNextByte.TabIndex = 0;
            this.NumericUpDownWaitNextByte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownWaitNextByte.ThousandsSeparator = true;
            this.NumericUpDownWaitNextByte.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // GroupBoxFirstByte
            // 
            this.GroupBoxFirstByte.Controls.Add(this.NumericUpDownWaitFirstByte);
            this.GroupBoxFirstByte.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxFirstByte.Location = new System.Drawing.Point(3, 18);
            this.GroupBoxFirstByte.Name = "GroupBoxFirstByte";
            this.GroupBoxFirstByte.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.GroupBoxFirstByte.Size = new System.Drawing.Size(190, 48);
            this.GroupBoxFirstByte.TabIndex = 0;
            this.GroupBoxFirstByte.TabStop = false;
            this.GroupBoxFirstByte.Text = "Wait First Byte (ms)";
            // 
            // NumericUpDownWaitFirstByte
            // 
            this.NumericUpDownWaitFirstByte.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownWaitFirstByte.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            this.NumericUpDownWaitFirstByte.Location = new System.Drawing.Point(7, 21);
            this.NumericUpDownWaitFirstByte.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.NumericUpDownWaitFirstByte.Name = "NumericUpDownWaitFirstByte";
            this.NumericUpDownWaitFirstByte.Size = new System.Drawing.Size(176, 22);
            this.NumericUpDownWaitFirstByte.TabIndex = 0;
            this.NumericUpDownWaitFirstByte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownWaitFirstByte.ThousandsSeparator = true;
            this.NumericUpDownWaitFirstByte.Value = new decimal(new int[] { 3000, 0, 0, 0 });
            // 
            // GroupBoxOutgoingData
            // 
            this.GroupBoxOutgoingData.Controls.Add(this.GroupBoxSendBetweenByte);
            this.GroupBoxOutgoingData.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxOutgoingData.Location = new System.Drawing.Point(0, 28);
            this.GroupBoxOutgoingData.Name = "GroupBoxOutgoingData";
            this.GroupBoxOutgoingData.Size = new System.Drawing.Size(196, 75);
            this.GroupBoxOutgoingData.TabIndex = 2;
            this.GroupBoxOutgoingData.TabStop = false;
            this.GroupBoxOutgoingData.Text = "For Outgoing Data";
            // 
            // GroupBoxSendBetweenByte
            // 
            this.GroupBoxSendBetweenByte.Controls.Add(this.NumericUpDownSendCharWait);
            this.GroupBoxSendBetweenByte.Dock = System.Windows.Forms.DockStyle.Top;
            this.GroupBoxSendBetweenByte.Location = new System.Drawing.Point(3, 18);
            this.GroupBoxSendBetweenByte.Name = "GroupBoxSendBetweenByte";
            this.GroupBoxSendBetweenByte.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.GroupBoxSendBetweenByte.Size = new System.Drawing.Size(190, 48);
            this.GroupBoxSendBetweenByte.TabIndex = 1;
            this.GroupBoxSendBetweenByte.TabStop = false;
            this.GroupBoxSendBetweenByte.Text = "Wait Between Bytes (ms)";
            // 
            // NumericUpDownSendCharWait
            // 
            this.NumericUpDownSendCharWait.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumericUpDownSendCharWait.Increment = new decimal(new int[] { 50, 0, 0, 0 });
            this.NumericUpDownSendCharWait.Location = new System.Drawing.Point(7, 21);
            this.NumericUpDownSendCharWait.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.NumericUpDownSendCharWait.Name = "NumericUpDownSendCharWait";
            this.NumericUpDownSendCharWait.Size = new System.Drawing.Size(176, 22);
            this.NumericUpDownSendCharWait.TabIndex = 0;
            this.NumericUpDownSendCharWait.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.NumericUpDownSendCharWait.ThousandsSeparator = true;
            this.NumericUpDownSendCharWait.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // CheckBoxUseAdvSetting
            // 
            this.CheckBoxUseAdvSetting.AutoSize = true;
            this.CheckBoxUseAdvSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBoxUseAdvSetting.Location = new System.Drawing.Point(0, 0);
            this.CheckBoxUseAdvSetting.Name = "CheckBoxUseAdvSetting";
            this.CheckBoxUseAdvSetting.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.CheckBoxUseAdvSetting.Size = new System.Drawing.Size(196, 28);
            this.CheckBoxUseAdvSetting.TabIndex = 4;
            this.CheckBoxUseAdvSetting.Text = "Enable Timing";
            this.CheckBoxUseAdvSetting.UseVisualStyleBackColor = true;
            this.CheckBoxUseAdvSetting.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // CommConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.TabControlCommConfig);
            this.Name = "CommConfig";
            this.Size = new System.Drawing.Size(210, 584);
            this.PanelSerial.ResumeLayout(false);
            this.PanelSerial.PerformLayout();
            this.PanelTcpIp.ResumeLayout(false);
            this.PanelTcpIp.PerformLayout();
            this.PanelSocket.ResumeLayout(false);
            this.PanelSocket.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIPport)).EndInit();
            this.PanelPhone.ResumeLayout(false);
            this.PanelPhone.PerformLayout();
            this.PanelPhone2.ResumeLayout(false);
            this.PanelPhone2.PerformLayout();
            this.TabControlCommConfig.ResumeLayout(false);
            this.TabPageBasic.ResumeLayout(false);
            this.PanelBasic.ResumeLayout(false);
            this.PanelBasic.PerformLayout();
            this.PanelSwitchPort.ResumeLayout(false);
            this.GroupBoxSwitchPort.ResumeLayout(false);
            this.GroupBoxSwitchPort.PerformLayout();
            this.TabPageAdvanced.ResumeLayout(false);
            this.PanelAdvanced.ResumeLayout(false);
            this.PanelAdvanced.PerformLayout();
            this.GroupBoxSocketPollWaitTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSocketPollWaitTime)).EndInit();
            this.GroupBoxSocketBreakUpCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSocketBreakUpCount)).EndInit();
            this.GroupBoxXmodem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownXmodem)).EndInit();
            this.GroupBoxModemCmd.ResumeLayout(false);
            this.GroupBoxModemDial.ResumeLayout(false);
            this.GroupBoxModemInit.ResumeLayout(false);
            this.GroupBoxModemInit.PerformLayout();
            this.GroupBoxIncomingData.ResumeLayout(false);
            this.GroupBoxNextByte.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWaitNextByte)).EndInit();
            this.GroupBoxFirstByte.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownWaitFirstByte)).EndInit();
            this.GroupBoxOutgoingData.ResumeLayout(false);
            this.GroupBoxSendBetweenByte.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownSendCharWait)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Protected, unlike the other widgets, so derived controls can reach the Disabled choice.
        /// </summary>
        protected System.Windows.Forms.RadioButton RadioButtonNotInUse;
        private System.Windows.Forms.RadioButton RadioButtonRS232;
        private System.Windows.Forms.Panel PanelSerial;
        private System.Windows.Forms.ComboBox ComboBoxBaudRateCtrl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton RadioButtonTCPIP;
        private System.Windows.Forms.Panel PanelTcpIp;
        private System.Windows.Forms.NumericUpDown NumericUpDownIPport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxIPaddr;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox ComboBoxComPortName;
        private System.Windows.Forms.Panel PanelPhone;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxPhoneNumber;
        /// <summary>
        /// Backs both DialPhoneNumber and UsePhoneNumber and uses the shared radio button handler,
        /// so toggling it re-runs UpdateControlState.
        /// </summary>
        private System.Windows.Forms.CheckBox CheckBoxUsePhone;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel PanelPhone2;
        private System.Windows.Forms.TabControl TabControlCommConfig;
        private System.Windows.Forms.TabPage TabPageBasic;
        private System.Windows.Forms.TabPage TabPageAdvanced;
        private System.Windows.Forms.GroupBox GroupBoxIncomingData;
        private System.Windows.Forms.GroupBox GroupBoxNextByte;
        private System.Windows.Forms.NumericUpDown NumericUpDownWaitNextByte;
        private System.Windows.Forms.GroupBox GroupBoxFirstByte;
        private System.Windows.Forms.NumericUpDown NumericUpDownWaitFirstByte;
        private System.Windows.Forms.GroupBox GroupBoxOutgoingData;
        private System.Windows.Forms.GroupBox GroupBoxSendBetweenByte;
        private System.Windows.Forms.NumericUpDown NumericUpDownSendCharWait;
        /// <summary>
        /// Gates the three timing inputs in UpdateControlState and also raises OnConnectInfoChanged
        /// through the shared handler.
        /// </summary>
        private System.Windows.Forms.CheckBox CheckBoxUseAdvSetting;
        /// <summary>
        /// Its Top and Height set the TCP/IP panel height in PanelSocketVisible.
        /// </summary>
        private System.Windows.Forms.Panel PanelSocket;
        private System.Windows.Forms.RadioButton RadioButtonSocketServer;
        private System.Windows.Forms.RadioButton RadioButtonSocketClient;
        private System.Windows.Forms.GroupBox GroupBoxModemCmd;
        private System.Windows.Forms.GroupBox GroupBoxModemInit;
        private System.Windows.Forms.GroupBox GroupBoxModemDial;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxModemInit;
        private System.Windows.Forms.ComboBox ComboBoxModemDialPhone;
        private System.Windows.Forms.Panel PanelBasic;
        private System.Windows.Forms.Panel PanelAdvanced;
        private System.Windows.Forms.GroupBox GroupBoxXmodem;
        private System.Windows.Forms.NumericUpDown NumericUpDownXmodem;
        private System.Windows.Forms.GroupBox GroupBoxSocketBreakUpCount;
        private System.Windows.Forms.NumericUpDown NumericUpDownSocketBreakUpCount;
        private System.Windows.Forms.GroupBox GroupBoxSocketPollWaitTime;
        private System.Windows.Forms.NumericUpDown NumericUpDownSocketPollWaitTime;
        private System.Windows.Forms.Panel PanelSwitchPort;
        private System.Windows.Forms.GroupBox GroupBoxSwitchPort;
        private System.Windows.Forms.MaskedTextBox MaskedTextBoxSwitchPort;
    }
}
