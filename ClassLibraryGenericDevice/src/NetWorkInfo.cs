/*
 * Holds the settings of one network job (connection details, mail addressing, attachment flags and
 * SMS values) and stores them in an ini tree. NetWorkJobInfo carries the values and can copy
 * another instance. NetWorkNodeInfo adds LoadInfo and SaveInfo, which map those values to records
 * under one section name. Both methods use the same sixteen keys, so a section written by SaveInfo
 * can be read back by LoadInfo under the same name. JobNumber is not stored, and of SmptJobInfo
 * only Sender, EnableSSL, SendTo and CC are.
 */
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// All members are public fields with defaults, so a new instance is usable before LoadInfo or
    /// the copy constructor fills it.
    /// </summary>
    public class NetWorkJobInfo
    {
        public long JobNumber = 0;
        /// <summary>
        /// New instances start with a TCPIP connection type. LoadInfo changes only the address,
        /// port, user name and password inside it, never the type.
        /// </summary>
        public ConnectInfoType ConnectionInfo = new ConnectInfoType(ConnectType.TCPIP);
        public string EquipmentID = string.Empty;
        public string ServerFolder = string.Empty;
        public bool Enabled = false;
        public bool FtpActiveMode = false;
        /// <summary>
        /// A value type: LoadInfo and SaveInfo read and write its fields in place.
        /// </summary>
        public SmtpJobInfo SmptJobInfo = new SmtpJobInfo();

        /// <summary>
        /// Both attachment flags default to true and are stored under keys of the same names.
        /// </summary>
        public bool MailAttachXML = true;
        public bool MailAttachCD11 = true;
        
        public string SmsNumber = string.Empty;
        /// <summary>
        /// Defaults to zero and is stored and read back as a double under the SmsCriteria key.
        /// </summary>
        public double SmsCriteria = 0;

        public NetWorkJobInfo() { }

        public NetWorkJobInfo(NetWorkJobInfo ServerInfo)
        {
            // ConnectionInfo and SmptJobInfo are value types, so the new object gets its own
            // copies. EquipmentID and Enabled are not copied and keep their defaults.
            this.ConnectionInfo = ServerInfo.ConnectionInfo;
            this.JobNumber = ServerInfo.JobNumber;
            this.ServerFolder = ServerInfo.ServerFolder;
            this.FtpActiveMode = ServerInfo.FtpActiveMode;

            this.SmptJobInfo = ServerInfo.SmptJobInfo;
            this.MailAttachXML = ServerInfo.MailAttachXML;
            this.MailAttachCD11 = ServerInfo.MailAttachCD11;

            this.SmsNumber = ServerInfo.SmsNumber;
            this.SmsCriteria = ServerInfo.SmsCriteria;
        }
    }

    public class NetWorkNodeInfo : NetWorkJobInfo
    {
        /// <summary>
        /// Each member's name, taken from ToString, is the key inside the section, so IniTag.IpAddr
        /// is stored as "IpAddr". Renaming a member changes its key, and sections saved earlier
        /// would no longer match it. Several keys differ from their fields: ServerFolder uses
        /// Folder, SendTo uses MailSendTo, and CC uses MailCC.
        /// </summary>
        enum IniTag { IpAddr, IpPort, UserName, PassWord, Sender, Folder, EquipmentID, FtpActiveMode,
            MailSendTo, MailCC, MailAttachXML, MailAttachCD11, EnableSSL, SmsNumber, SmsCriteria, Enabled}

        /// <summary>
        /// With a null TreeIniCtrl nothing is read and every field keeps its value. Each read
        /// passes the field's current value as the last argument. The compiler picks the
        /// PopIniRecord overload from that argument's type (string, bool, double or the port's
        /// type), so changing a field's type changes which overload is used.
        /// </summary>
        public virtual void LoadInfo(AsciiIniControl TreeIniCtrl, string NameTag)
        {
            if (TreeIniCtrl != null)
            {
                this.ConnectionInfo.NetWorkInfo.IpAddress = 
                    TreeIniCtrl.PopIniRecord(NameTag, IniTag.IpAddr.ToString(), this.ConnectionInfo.NetWorkInfo.IpAddress);
                this.ConnectionInfo.NetWorkInfo.IpPort = 
                    TreeIniCtrl.PopIniRecord(NameTag, IniTag.IpPort.ToString(), this.ConnectionInfo.NetWorkInfo.IpPort);
                this.ConnectionInfo.NetWorkInfo.UserName = 
                    TreeIniCtrl.PopIniRecord(NameTag, IniTag.UserName.ToString(), this.ConnectionInfo.NetWorkInfo.UserName);
                this.ConnectionInfo.NetWorkInfo.PassWord = 
                    TreeIniCtrl.PopIniRecord(NameTag, IniTag.PassWord.ToString(), this.ConnectionInfo.NetWorkInfo.PassWord);
                
                
                // EquipmentID and Enabled are loaded and saved here, though the copy constructor
                // does not carry them over.
                this.EquipmentID = TreeIniCtrl.PopIniRecord(NameTag, IniTag.EquipmentID.ToString(), this.EquipmentID);
                this.Enabled = TreeIniCtrl.PopIniRecord(NameTag, IniTag.Enabled.ToString(), this.Enabled);
                this.ServerFolder = TreeIniCtrl.PopIniRecord(NameTag, IniTag.Folder.ToString(), this.ServerFolder);
                this.FtpActiveMode = TreeIniCtrl.PopIniRecord(NameTag, IniTag.FtpActiveMode.ToString(), this.FtpActiveMode);

                this.SmptJobInfo.Sender = TreeIniCtrl.PopIniRecord(NameTag, IniTag.Sender.ToString(), this.SmptJobInfo.Sender);
                this.SmptJobInfo.EnableSSL = TreeIniCtrl.PopIniRecord(NameTag, IniTag.EnableSSL.ToString(), this.SmptJobInfo.EnableSSL);
                this.SmptJobInfo.SendTo = TreeIniCtrl.PopIniRecord(NameTag, IniTag.MailSendTo.ToString(), this.SmptJobInfo.SendTo);
                this.SmptJobInfo.CC = TreeIniCtrl.PopIniRecord(NameTag, IniTag.MailCC.ToString(), this.SmptJobInfo.CC);

                this.MailAttachXML = TreeIniCtrl.PopIniRecord(NameTag, IniTag.MailAttachXML.ToString(), this.MailAttachXML);
                this.MailAttachCD11 = TreeIniCtrl.PopIniRecord(NameTag, IniTag.MailAttachCD11.ToString(), this.MailAttachCD11);

                this.SmsNumber = TreeIniCtrl.PopIniRecord(NameTag, IniTag.SmsNumber.ToString(), this.SmsNumber);
                this.SmsCriteria = TreeIniCtrl.PopIniRecord(NameTag, IniTag.SmsCriteria.ToString(), this.SmsCriteria);
            }
        }

        /// <summary>
        /// With a null TreeIniCtrl nothing is written. Otherwise it writes the same sixteen keys in
        /// the same order as LoadInfo reads them, and PushIniRecord's overload likewise follows
        /// each value's type.
        /// </summary>
        public virtual void SaveInfo(AsciiIniControl TreeIniCtrl, string NameTag)
        {
            if (TreeIniCtrl != null)
            {
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.IpAddr.ToString(), this.ConnectionInfo.NetWorkInfo.IpAddress);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.IpPort.ToString(), this.ConnectionInfo.NetWorkInfo.IpPort);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.UserName.ToString(), this.ConnectionInfo.NetWorkInfo.UserName);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.PassWord.ToString(), this.ConnectionInfo.NetWorkInfo.PassWord);
                
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.EquipmentID.ToString(), this.EquipmentID);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.Enabled.ToString(), this.Enabled);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.Folder.ToString(), this.ServerFolder);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.FtpActiveMode.ToString(), this.FtpActiveMode);

                // Only these four SmptJobInfo values are written. Any other mail fields set on the
                // object are left out of the section.
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.Sender.ToString(), this.SmptJobInfo.Sender);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.EnableSSL.ToString(), this.SmptJobInfo.EnableSSL);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.MailSendTo.ToString(), this.SmptJobInfo.SendTo);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.MailCC.ToString(), this.SmptJobInfo.CC);

                TreeIniCtrl.PushIniRecord(NameTag, IniTag.MailAttachXML.ToString(), this.MailAttachXML);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.MailAttachCD11.ToString(), this.MailAttachCD11);

                TreeIniCtrl.PushIniRecord(NameTag, IniTag.SmsNumber.ToString(), this.SmsNumber);
                TreeIniCtrl.PushIniRecord(NameTag, IniTag.SmsCriteria.ToString(), this.SmsCriteria);
            }
        }
    }  
}
