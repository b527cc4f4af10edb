/*
 * Holds one device connection's settings in nested structs for serial port, network, modem, timing
 * and cloud data, plus enums that pick the connection category and kind. SaveConfig and LoadConfig
 * write and read every field as key/value records in an INI section derived from a caller's base
 * ID. PushConnectInfo and PopConnectInfo carry a smaller subset as XML elements. The private
 * IniTag enum supplies both the INI key names and the XML element names, so the two formats share
 * one vocabulary, with a few names that differ. The constructors and LoadFromINI differ only in
 * which category, kind and cloud defaults they start from.
 */
using System;
using System.IO.Ports;
using System.Xml;

namespace ClassLibraryBase
{
    public struct ConnectInfoType : IAsciiIni
    {
        public ConnectCategoryType ConnectCategory;

        public ConnectType ConnectType;

        /// <summary>
        /// Only given a specific value for cloud connections; the XML form omits it, and
        /// PopConnectInfo sets it from the category instead.
        /// </summary>
        public CloudType CloudType;

        public ComPortInfo ComPortInfo;

        public NetWorkInfo NetWorkInfo;

        public ModemInfo ModemInfo;

        public TimeInfo TimeInfo;

        public CloudInfo CloudInfo;

        public static string IniSectionName(string BaseSection)
        {
            // Appends CtrlString.DOT and "ConnectInfo" to the base name: a base of "Dev1" gives
            // "Dev1", then the DOT text, then "ConnectInfo".
            return BaseSection + CtrlString.DOT + ConnectInfoType.IniTag.ConnectInfo.ToString();
        }

        public bool SaveConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            // Uses the same derivation as LoadConfig, so values saved under a base ID are read
            // back by passing that same base ID.
            SectionID = ConnectInfoType.IniSectionName(SectionID);

            IniCtrl.PushIniRecord(SectionID, IniTag.ConnectCategory.ToString(), ConnectCategory);
            IniCtrl.PushIniRecord(SectionID, IniTag.ConnectType.ToString(), ConnectType);
            IniCtrl.PushIniRecord(SectionID, IniTag.CloudType.ToString(), CloudType);

            IniCtrl.PushIniRecord(SectionID, IniTag.ComPortName.ToString(), ComPortInfo.ComPortName);
            IniCtrl.PushIniRecord(SectionID, IniTag.BaudRate.ToString(), ComPortInfo.BaudRate);
            // Parity and OperateType are stored as their member names, which is the text
            // LoadConfig parses back with Enum.TryParse.
            IniCtrl.PushIniRecord(SectionID, IniTag.Parity.ToString(), ComPortInfo.Parity.ToString());

            IniCtrl.PushIniRecord(SectionID, IniTag.IpAddress.ToString(), NetWorkInfo.IpAddress);
            IniCtrl.PushIniRecord(SectionID, IniTag.IpPort.ToString(), NetWorkInfo.IpPort);
            IniCtrl.PushIniRecord(SectionID, IniTag.UserName.ToString(), NetWorkInfo.UserName);
            IniCtrl.PushIniRecord(SectionID, IniTag.PassWord.ToString(), NetWorkInfo.PassWord);
            IniCtrl.PushIniRecord(SectionID, IniTag.OperateType.ToString(), NetWorkInfo.OperateType.ToString());

            IniCtrl.PushIniRecord(SectionID, IniTag.PhoneNumber.ToString(), ModemInfo.PhoneNumber);
            IniCtrl.PushIniRecord(SectionID, IniTag.DialPhoneNumber.ToString(), ModemInfo.DialPhoneNumber);
            IniCtrl.PushIniRecord(SectionID, IniTag.ModemInitString.ToString(), ModemInfo.ModemInitString);
            IniCtrl.PushIniRecord(SectionID, IniTag.DialPhoneCmd.ToString(), ModemInfo.DialPhoneCmd);
            IniCtrl.PushIniRecord(SectionID, IniTag.SwitchPort.ToString(), ModemInfo.SwitchPort);

            IniCtrl.PushIniRecord(SectionID, IniTag.SendCharWait.ToString(), TimeInfo.SendCharWait);
            IniCtrl.PushIniRecord(SectionID, IniTag.WaitFirstByte.ToString(), TimeInfo.WaitFirstByte);
            IniCtrl.PushIniRecord(SectionID, IniTag.WaitNextByte.ToString(), TimeInfo.WaitNextByte);
            IniCtrl.PushIniRecord(SectionID, IniTag.LongWaitFirstByte.ToString(), TimeInfo.LongWaitFirstByte);
            IniCtrl.PushIniRecord(SectionID, IniTag.LongWaitNextByte.ToString(), TimeInfo.LongWaitNextByte);
            IniCtrl.PushIniRecord(SectionID, IniTag.UseTimeSetting.ToString(), TimeInfo.UseTimeSetting);

            IniCtrl.PushIniRecord(SectionID, IniTag.ApiKey.ToString(), CloudInfo.ApiKey);
            IniCtrl.PushIniRecord(SectionID, IniTag.SerialNumber.ToString(), CloudInfo.SerialNumber);

            // Returns true without checking any of the writes above, so INI failures are not
            // reported here.
            return true;
        }

        public bool LoadConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            // Every read passes the field's current value as the default, so a key absent from the
            // section leaves that field as it was before the call.
            SectionID = IniSectionName(SectionID);

            // If the stored text names no member, the category falls back to LocalConnect;
            // Enum.TryParse also accepts numeric text, so "9" succeeds even without a matching
            // member.
            if (!Enum.TryParse<ConnectCategoryType>(IniCtrl.PopIniRecord(SectionID, IniTag.ConnectCategory.ToString(), ConnectCategory.ToString()), out ConnectCategory))
            {
                ConnectCategory = ConnectCategoryType.LocalConnect;
            }

            if (!Enum.TryParse<ConnectType>(IniCtrl.PopIniRecord(SectionID, IniTag.ConnectType.ToString(), ConnectType.ToString()), out ConnectType))
            {
                ConnectType = ConnectType.DISABLED;
            }

            if (!Enum.TryParse<CloudType>(IniCtrl.PopIniRecord(SectionID, IniTag.CloudType.ToString(), CloudType.ToString()), out CloudType))
            {
                CloudType = CloudType.None;
            }

            // The serial, network, modem, timing and cloud values need no parsing here and are
            // assigned straight from PopIniRecord.
            ComPortInfo.ComPortName = IniCtrl.PopIniRecord(SectionID, IniTag.ComPortName.ToString(), ComPortInfo.ComPortName);
            ComPortInfo.BaudRate = IniCtrl.PopIniRecord(SectionID, IniTag.BaudRate.ToString(), ComPortInfo.BaudRate);
            // Parity falls back to None, and OperateType below to SocketClient, when the stored
            // text cannot be parsed.
            if (!Enum.TryParse<Parity>(IniCtrl.PopIniRecord(SectionID, IniTag.Parity.ToString(), ComPortInfo.Parity.ToString()), out ComPortInfo.Parity))
            {
                ComPortInfo.Parity = Parity.None;
            }

            NetWorkInfo.IpAddress = IniCtrl.PopIniRecord(SectionID, IniTag.IpAddress.ToString(), NetWorkInfo.IpAddress);
            NetWorkInfo.IpPort = IniCtrl.PopIniRecord(SectionID, IniTag.IpPort.ToString(), NetWorkInfo.IpPort);
            NetWorkInfo.UserName = IniCtrl.PopIniRecord(SectionID, IniTag.UserName.ToString(), NetWorkInfo.UserName);
            NetWorkInfo.PassWord = IniCtrl.PopIniRecord(SectionID, IniTag.PassWord.ToString(), NetWorkInfo.PassWord);
            if (!Enum.TryParse<SocketOperateType>(IniCtrl.PopIniRecord(SectionID, IniTag.OperateType.ToString(), NetWorkInfo.OperateType.ToString()), out NetWorkInfo.OperateType))
            {
                NetWorkInfo.OperateType = SocketOperateType.SocketClient;
            }

            ModemInfo.PhoneNumber = IniCtrl.PopIniRecord(SectionID, IniTag.PhoneNumber.ToString(), ModemInfo.PhoneNumber);
            ModemInfo.DialPhoneNumber = IniCtrl.PopIniRecord(SectionID, IniTag.DialPhoneNumber.ToString(), ModemInfo.DialPhoneNumber);
            ModemInfo.ModemInitString = IniCtrl.PopIniRecord(SectionID, IniTag.ModemInitString.ToString(), ModemInfo.ModemInitString);
            ModemInfo.DialPhoneCmd = IniCtrl.PopIniRecord(SectionID, IniTag.DialPhoneCmd.ToString(), ModemInfo.DialPhoneCmd);
            ModemInfo.SwitchPort = IniCtrl.PopIniRecord(SectionID, IniTag.SwitchPort.ToString(), ModemInfo.SwitchPort);

            // The timing values are read back from the same keys SaveConfig wrote; SendCharWait
            // and UseTimeSetting exist only in this INI form.
            TimeInfo.SendCharWait = IniCtrl.PopIniRecord(SectionID, IniTag.SendCharWait.ToString(), TimeInfo.SendCharWait);
            TimeInfo.WaitFirstByte = IniCtrl.PopIniRecord(SectionID, IniTag.WaitFirstByte.ToString(), TimeInfo.WaitFirstByte);
            TimeInfo.WaitNextByte = IniCtrl.PopIniRecord(SectionID, IniTag.WaitNextByte.ToString(), TimeInfo.WaitNextByte);
            TimeInfo.LongWaitFirstByte = IniCtrl.PopIniRecord(SectionID, IniTag.LongWaitFirstByte.ToString(), TimeInfo.LongWaitFirstByte);
            TimeInfo.LongWaitNextByte = IniCtrl.PopIniRecord(SectionID, IniTag.LongWaitNextByte.ToString(), TimeInfo.LongWaitNextByte);
            TimeInfo.UseTimeSetting = IniCtrl.PopIniRecord(SectionID, IniTag.UseTimeSetting.ToString(), TimeInfo.UseTimeSetting);

            CloudInfo.ApiKey = IniCtrl.PopIniRecord(SectionID, IniTag.ApiKey.ToString(), CloudInfo.ApiKey);
            CloudInfo.SerialNumber = IniCtrl.PopIniRecord(SectionID, IniTag.SerialNumber.ToString(), CloudInfo.SerialNumber);

            // Always returns true; bad enum text is repaired by the fallbacks above rather than
            // reported.
            return true;
        }

        /// <summary>
        /// The argument is never read; this constructor yields local, disabled, non-cloud settings
        /// with each sub-struct built by its own constructor, unlike default(ConnectInfoType),
        /// which leaves every field zeroed.
        /// </summary>
        public ConnectInfoType(object Dummy)
        {
            ConnectCategory = ConnectCategoryType.LocalConnect;
            ConnectType = ConnectType.DISABLED;
            CloudType = CloudType.None;
            ComPortInfo = new ComPortInfo(null);
            NetWorkInfo = new NetWorkInfo(null);
            ModemInfo = new ModemInfo(null);
            TimeInfo = new TimeInfo(null);
            CloudInfo = new CloudInfo(null);
        }

        /// <summary>
        /// A local connection of the given kind, with cloud off and every sub-struct freshly
        /// constructed.
        /// </summary>
        public ConnectInfoType(ConnectType ConnectType)
        {
            ConnectCategory = ConnectCategoryType.LocalConnect;
            CloudType = CloudType.None;
            this.ConnectType = ConnectType;
            ComPortInfo = new ComPortInfo(null);
            NetWorkInfo = new NetWorkInfo(null);
            ModemInfo = new ModemInfo(null);
            TimeInfo = new TimeInfo(null);
            CloudInfo = new CloudInfo(null);
        }

        /// <summary>
        /// 進行CloudInfo類型的宣告
        /// </summary>
        public ConnectInfoType(CloudType CloudType)
        {
            // A cloud connection keeps the direct connection kind at DISABLED alongside the chosen
            // CloudType.
            this.ConnectCategory = ConnectCategoryType.CloudConnect;
            this.CloudType = CloudType;
            this.ConnectType = ConnectType.DISABLED;
            ComPortInfo = new ComPortInfo(null);
            NetWorkInfo = new NetWorkInfo(null);
            ModemInfo = new ModemInfo(null);
            TimeInfo = new TimeInfo(null);
            CloudInfo = new CloudInfo(null);
        }

        public static ConnectInfoType LoadFromINI(AsciiIniControl IniCtrl, string SectionID)
        {
            // Starting from DIRECT makes DIRECT the result when the INI has no ConnectType key:
            // the default text "DIRECT" is returned and parsed back, while unparsable stored text
            // still ends as DISABLED.
            ConnectInfoType Con = new ConnectInfoType(ConnectType.DIRECT);
            Con.LoadConfig(IniCtrl, SectionID);
            return Con;
        }

        /// <summary>
        /// Member names become the literal INI keys and XML element names through ToString and
        /// Enum.TryParse, so renaming one changes the stored format; ConnectCategory and
        /// ComPortName are the INI keys, while XML uses ConnectCategoryType and ComPort for the
        /// same fields.
        /// </summary>
        enum IniTag
        {
            None,
            ConnectCategory,
            ConnectCategoryType,
            ConnectInfo,
            CloudType,
            ConnectType,
            ComPortName,
            ComPort,
            BaudRate,
            Parity,
            IpAddress,
            IpPort,
            UserName,
            PassWord,
            OperateType,
            PhoneNumber,
            DialPhoneNumber,
            ModemInitString,
            DialPhoneCmd,
            SwitchPort,
            SendCharWait,
            WaitFirstByte,
            WaitNextByte,
            LongWaitFirstByte,
            LongWaitNextByte,
            UseTimeSetting,
            ApiKey,
            SerialNumber,
        }

        /// <summary>
        /// 進行網路存放元素
        /// </summary>
        /// <param name="XmlCtrl">XML元素IO</param>
        /// <param name="Connection">建構文件節點</param>
        public void PushConnectInfo(XmlControlBase XmlCtrl, XmlNode Connection)
        {
            // Writes only these thirteen values; parity, user name, password, operate type, the
            // modem strings other than SwitchPort, SendCharWait, UseTimeSetting and CloudType
            // exist only in the INI form.
            XmlCtrl.UpdateXmlElement(Connection, IniTag.ConnectCategoryType, this.ConnectCategory);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.ApiKey, this.CloudInfo.ApiKey);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.SerialNumber, this.CloudInfo.SerialNumber);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.ConnectType, this.ConnectType);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.ComPort, this.ComPortInfo.ComPortName);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.BaudRate, this.ComPortInfo.BaudRate);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.IpAddress, this.NetWorkInfo.IpAddress);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.IpPort, this.NetWorkInfo.IpPort);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.SwitchPort, this.ModemInfo.SwitchPort);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.WaitFirstByte, this.TimeInfo.WaitFirstByte);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.WaitNextByte, this.TimeInfo.WaitNextByte);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.LongWaitFirstByte, this.TimeInfo.LongWaitFirstByte);
            XmlCtrl.UpdateXmlElement(Connection, IniTag.LongWaitNextByte, this.TimeInfo.LongWaitNextByte);

        }

        /// <summary>
        /// 進行資料取回
        /// </summary>
        /// <param name="XmlCtrl">XML控制元件</param>
        /// <param name="Connection">目前ConnectionNode</param>
        public void PopConnectInfo(XmlControlBase XmlCtrl, XmlNode Connection)
        {
            // A null node leaves the struct unchanged; otherwise the node and all of its
            // descendants are searched.
            if (Connection != null)
            {
                ExecPopConnectInfo(Connection);
            }
        }

        /// <summary>
        /// 進行存取Connect
        /// </summary>
        /// <param name="Node">現行節點</param>
        private void ExecPopConnectInfo(XmlNode Node)
        {
            // On an unknown element name Enum.TryParse writes default(IniTag), which is None, so
            // the switch falls to the recursive branch; name matching is case-sensitive.
            IniTag Item = ConnectInfoType.IniTag.None;

            Enum.TryParse<ConnectInfoType.IniTag>(Node.Name, out Item);

            // Recognized elements are leaves whose text is copied into one field; when the same
            // element occurs more than once, the last one in document order wins.
            switch (Item)
            {
                case ConnectInfoType.IniTag.ConnectCategoryType:
                    // On a failed parse TryParse stores the enum's zero value rather than keeping
                    // the old one; the int cases below likewise store 0, so a BaudRate of "fast"
                    // becomes 0.
                    Enum.TryParse<ConnectCategoryType>(XmlControlBase.GetItemValue(Node), out this.ConnectCategory);
                    // The XML carries no CloudType, so a cloud category implies GsCloud; other
                    // categories leave CloudType as it was.
                    if (this.ConnectCategory == ConnectCategoryType.CloudConnect)
                    {
                        this.CloudType = CloudType.GsCloud;
                    }

                    break;
                case ConnectInfoType.IniTag.ApiKey:
                    this.CloudInfo.ApiKey = XmlControlBase.GetItemValue(Node);
                    break;
                case ConnectInfoType.IniTag.SerialNumber:
                    this.CloudInfo.SerialNumber = XmlControlBase.GetItemValue(Node);
                    break;
                case ConnectInfoType.IniTag.ConnectType:
                    Enum.TryParse<ClassLibraryBase.ConnectType>(XmlControlBase.GetItemValue(Node), out this.ConnectType);
                    break;
                case ConnectInfoType.IniTag.ComPort:
                    this.ComPortInfo.ComPortName = XmlControlBase.GetItemValue(Node);
                    break;
                case ConnectInfoType.IniTag.BaudRate:
                    int.TryParse(XmlControlBase.GetItemValue(Node), out this.ComPortInfo.BaudRate);
                    break;
                case ConnectInfoType.IniTag.IpAddress:
                    this.NetWorkInfo.IpAddress = XmlControlBase.GetItemValue(Node);
                    break;
                case ConnectInfoType.IniTag.IpPort:
                    int.TryParse(XmlControlBase.GetItemValue(Node), out this.NetWorkInfo.IpPort);
                    break;
                case ConnectInfoType.IniTag.SwitchPort:
                    this.ModemInfo.SwitchPort = XmlControlBase.GetItemValue(Node);
                    break;
                case ConnectInfoType.IniTag.WaitFirstByte:
                    int.TryParse(XmlControlBase.GetItemValue(Node), out this.TimeInfo.WaitFirstByte);
                    break;
                case ConnectInfoType.IniTag.WaitNextByte:
                    int.TryParse(XmlControlBase.GetItemValue(Node), out this.TimeInfo.WaitNextByte);
                    break;
                case ConnectInfoType.IniTag.LongWaitFirstByte:
                    int.TryParse(XmlControlBase.GetItemValue(Node), out this.TimeInfo.LongWaitFirstByte);
                    break;
                case ConnectInfoType.IniTag.LongWaitNextByte:
                    int.TryParse(XmlControlBase.GetItemValue(Node), out this.TimeInfo.LongWaitNextByte);
                    break;
                default:
                    // Any other element, including the enclosing connection node, is treated as a
                    // container and its children are visited in order; a text node has no
                    // children, so it ends the recursion.
                    for (XmlNode SubNode = Node.FirstChild; SubNode != null; SubNode = SubNode.NextSibling)
                    {
                        ExecPopConnectInfo(SubNode);
                    }

                    break;
            }
        }
    }
}
