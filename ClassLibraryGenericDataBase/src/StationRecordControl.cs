/*
 * Holds the settings for one logger station and moves them between four places: a database
 * DataRow, an INI file section, a copy of itself, and a smaller ConnectInfoType. Each load or save
 * walks the same fixed set of StationTableControl.FieldName keys. It hands the descriptor block to
 * the DescriptorInfoControl it owns, so that object's columns and keys travel with each row or
 * section. ConnectCategory and CloudType are never stored. The two load methods work them out
 * again from LoggerType, so LoggerType must be read before that step. Loads catch every exception
 * and report failure as false, and any fields already assigned before the failure keep their new
 * values.
 */
using System;
using System.Data;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class StationRecordControl
    {
        /// <summary>
        /// Leaves every field at its initializer default, and marks the record as holding no loaded
        /// data and as not new.
        /// </summary>
        public StationRecordControl()
        {
            DataAvailable = false;
            NewStation = false;
        }

        /// <summary>
        /// Loads straight from a row. The bool that PopFromDataRow returns is dropped here, so
        /// callers should check DataAvailable to learn whether the load worked; a null row or a bad
        /// column leaves it false.
        /// </summary>
        public StationRecordControl(DataRow StationDataRow)
        {
            DataAvailable = false;
            NewStation = false;
            PopFromDataRow(StationDataRow);
        }

        /// <summary>
        /// Builds a new record member by member instead of returning this, so editing the copy does
        /// not change the source's fields. The new record goes through the parameterless
        /// constructor, so DataAvailable and NewStation are false on it whatever the source holds,
        /// and IniFileName is not carried over.
        /// </summary>
        public StationRecordControl Clone()
        {
            StationRecordControl NewRec = new StationRecordControl();
            NewRec.Station = this.Station;
            NewRec.StationName = this.StationName;
            NewRec.StationDescription = this.StationDescription;
            NewRec.LoggerType = this.LoggerType;
            NewRec.MPTR = this.MPTR;
            NewRec.MPTRHiRes = this.MPTRHiRes;
            NewRec.DataPeriod = this.DataPeriod;
            NewRec.Password = this.Password;
            NewRec.ConnectCategory = this.ConnectCategory;
            NewRec.CloudType = this.CloudType;
            NewRec.ConnectType = this.ConnectType;
            NewRec.CommPort = this.CommPort;
            NewRec.BaudRate = this.BaudRate;
            NewRec.TCPIPaddress = this.TCPIPaddress;
            NewRec.TCPIPport = this.TCPIPport;
            NewRec.UseDialUp = this.UseDialUp;
            NewRec.PhoneNumber = this.PhoneNumber;
            NewRec.UseSerailSwitch = this.UseSerailSwitch;
            NewRec.SerialSwitchCode = this.SerialSwitchCode;
            NewRec.PortInitCommand = this.PortInitCommand;
            NewRec.ModemInitCommand = this.ModemInitCommand;
            NewRec.EnableQueue = this.EnableQueue;
            NewRec.ExcludeAvg = this.ExcludeAvg;
            NewRec.ExcludeGraphix = this.ExcludeGraphix;
            NewRec.SiteServerName = this.SiteServerName;
            NewRec.SiteDataBaseName = this.SiteDataBaseName;
            NewRec.SiteDataBaseUserID = this.SiteDataBaseUserID;
            NewRec.SiteDataBaseUserPWD = this.SiteDataBaseUserPWD;
            NewRec.SiteDataBaseVersion = this.SiteDataBaseVersion;
            // The descriptor is taken through its own Clone call rather than by copying the
            // reference, so the two records do not share one descriptor object. Every other member
            // copied here is a string, enum, bool or number, and plain assignment is enough for
            // those.
            NewRec.DescriptorInfo = this.DescriptorInfo.Clone();
            NewRec.ApiKey = this.ApiKey;
            NewRec.SerialNumber = this.SerialNumber;
            NewRec.TimeZoneID = this.TimeZoneID;
            NewRec.TimeZoneOffsetInMilliSecond = this.TimeZoneOffsetInMilliSecond;
            NewRec.DayLightSaving = this.DayLightSaving;
            return NewRec;
        }

        /// <summary>
        /// Packs only the fields a connection needs into a new ConnectInfoType. The serial switch
        /// code goes into ModemInfo.SwitchPort. UseDialUp, UseSerailSwitch, PortInitCommand and
        /// ModemInitCommand are not carried.
        /// </summary>
        public ConnectInfoType GetConnectInfo()
        {
            ConnectInfoType NewInfo = new ConnectInfoType();
            NewInfo.ConnectCategory = ConnectCategory;
            NewInfo.ConnectType = ConnectType;
            NewInfo.CloudType = CloudType;
            NewInfo.ComPortInfo.BaudRate = BaudRate;
            NewInfo.ComPortInfo.ComPortName = CommPort;
            NewInfo.NetWorkInfo.IpAddress = TCPIPaddress;
            NewInfo.NetWorkInfo.IpPort = TCPIPport;
            NewInfo.ModemInfo.PhoneNumber = PhoneNumber;
            NewInfo.ModemInfo.SwitchPort = SerialSwitchCode;
            NewInfo.CloudInfo.ApiKey = ApiKey;
            NewInfo.CloudInfo.SerialNumber = SerialNumber;
            return NewInfo;
        }

        public bool DataAvailable { get; private set; }
        public bool NewStation { get; set; }

        //**********************************************************
        public void PushToDataRow(DataRow Row)
        {
            // Every name used below must exist as a column in Row, because the DataRow string
            // indexer throws ArgumentException for an unknown column. Nothing here catches it, so
            // a schema mismatch reaches the caller with some columns already written.
            Row[StationTableControl.FieldName.Station.ToString()] = Station;
            Row[StationTableControl.FieldName.StationName.ToString()] = StationName;
            Row[StationTableControl.FieldName.StationDescription.ToString()] = StationDescription;
            // LoggerType is stored in the string form from LoggerTypeSet, which is the form
            // PopFromDataRow turns back with GetLoggerType.
            Row[StationTableControl.FieldName.Logger.ToString()] = LoggerTypeSet.GetLoggerTypeString(LoggerType);
            Row[StationTableControl.FieldName.MPTR.ToString()] = MPTR;
            Row[StationTableControl.FieldName.MPTRHiRes.ToString()] = MPTRHiRes;
            Row[StationTableControl.FieldName.DataPeriod.ToString()] = DataPeriod;
            Row[StationTableControl.FieldName.Password.ToString()] = Password;
            // The connection type is stored as its enum name, for example "TCPIP", so that
            // Enum.TryParse can read it back on load.
            Row[StationTableControl.FieldName.ConnectionType.ToString()] = ConnectType.ToString();
            Row[StationTableControl.FieldName.CommPort.ToString()] = CommPort;
            Row[StationTableControl.FieldName.BaudRate.ToString()] = BaudRate;
            Row[StationTableControl.FieldName.TCPIPaddress.ToString()] = TCPIPaddress;
            Row[StationTableControl.FieldName.TCPIPport.ToString()] = TCPIPport;
            Row[StationTableControl.FieldName.UseDialUp.ToString()] = UseDialUp;
            Row[StationTableControl.FieldName.PhoneNumber.ToString()] = PhoneNumber;
            Row[StationTableControl.FieldName.UseSerialSwitch.ToString()] = UseSerailSwitch;
            Row[StationTableControl.FieldName.SerialSwitchCode.ToString()] = SerialSwitchCode;
            Row[StationTableControl.FieldName.PortInitCommand.ToString()] = PortInitCommand;
            Row[StationTableControl.FieldName.ModemInitCommand.ToString()] = ModemInitCommand;
            Row[StationTableControl.FieldName.ApiKey.ToString()] = ApiKey;
            Row[StationTableControl.FieldName.SerialNumber.ToString()] = SerialNumber;
            Row[StationTableControl.FieldName.TimeZoneID.ToString()] = TimeZoneID;
            Row[StationTableControl.FieldName.TimeZoneOffsetInMilliSecond.ToString()] = TimeZoneOffsetInMilliSecond;
            Row[StationTableControl.FieldName.DayLightSaving.ToString()] = DayLightSaving;
            Row[StationTableControl.FieldName.EnableQueue.ToString()] = EnableQueue;
            Row[StationTableControl.FieldName.ExcludeAvg.ToString()] = ExcludeAvg;
            Row[StationTableControl.FieldName.ExcludeGraphix.ToString()] = ExcludeGraphix;
            Row[StationTableControl.FieldName.SiteServerName.ToString()] = SiteServerName;
            Row[StationTableControl.FieldName.SiteDataBaseName.ToString()] = SiteDataBaseName;
            Row[StationTableControl.FieldName.SiteDataBaseUserID.ToString()] = SiteDataBaseUserID;
            Row[StationTableControl.FieldName.SiteDataBaseUserPWD.ToString()] = SiteDataBaseUserPWD;
            Row[StationTableControl.FieldName.SiteDataBaseVersion.ToString()] = SiteDataBaseVersion;
            // The descriptor writes its own columns last, into the same row. ConnectCategory and
            // CloudType have no column and are never written.
            DescriptorInfo.PushToDataRow(Row);
        }

        /// <summary>
        /// Reads every field from Row and returns true only if all reads succeed. A null row
        /// returns false and leaves all fields untouched. When a read throws, the fields assigned
        /// before it keep their new values and the rest keep their old ones, so the record can be
        /// half updated while DataAvailable says false.
        /// </summary>
        public bool PopFromDataRow(DataRow Row)
        {
            // Cleared first, so that a null row or an exception is never reported with a true flag
            // left over from an earlier load.
            DataAvailable = false;
            try
            {
                if (Row != null)
                {
                    // Text columns go through ToString().Trim(). A DBNull value therefore becomes
                    // an empty string instead of throwing, and padding from fixed-width columns is
                    // removed.
                    Station = Row[StationTableControl.FieldName.Station.ToString()].ToString().Trim();
                    StationName = Row[StationTableControl.FieldName.StationName.ToString()].ToString().Trim();
                    StationDescription = Row[StationTableControl.FieldName.StationDescription.ToString()].ToString().Trim();
                    String LoggerString = Row[StationTableControl.FieldName.Logger.ToString()].ToString().Trim();
                    LoggerType = LoggerTypeSet.GetLoggerType(LoggerString);
                    // These are unboxing casts, so the value in the column must be exactly Int32.
                    // A DBNull or an Int64 value throws InvalidCastException and ends the load at
                    // the catch. The Int32 is then widened into the Int64 MPTR fields.
                    MPTR = (Int32)Row[StationTableControl.FieldName.MPTR.ToString()];
                    MPTRHiRes = (Int32)Row[StationTableControl.FieldName.MPTRHiRes.ToString()];
                    DataPeriod = (Int32)Row[StationTableControl.FieldName.DataPeriod.ToString()];
                    Password = Row[StationTableControl.FieldName.Password.ToString()].ToString().Trim();

                    // ConnectCategory and CloudType are never read from the row. They are derived
                    // from the logger type on every load, so this switch must stay after
                    // LoggerType is set. GsCloud gives CloudConnect with GsCloud, and every
                    // other model gives LocalConnect with None.
                    switch (LoggerType)
                    {
                        case LoggerModelType.GsCloud:
                            ConnectCategory = ConnectCategoryType.CloudConnect;
                            CloudType = CloudType.GsCloud;
                            break;

                        default:
                            ConnectCategory = ConnectCategoryType.LocalConnect;
                            CloudType = CloudType.None;
                            break;
                    }

                    // TryParse writes the ConnectType field directly through out, and on failure
                    // it writes the enum's default value. The fallback below replaces that with
                    // TCPIP; for example, an empty column gives TCPIP. By default TryParse is
                    // case-sensitive and also accepts numeric strings.
                    if (!Enum.TryParse<ConnectType>(Row[StationTableControl.FieldName.ConnectionType.ToString()].ToString().Trim(), out ConnectType))
                    {
                        ConnectType = ConnectType.TCPIP;
                    }

                    CommPort = Row[StationTableControl.FieldName.CommPort.ToString()].ToString().Trim();
                    BaudRate = (Int32)Row[StationTableControl.FieldName.BaudRate.ToString()];
                    TCPIPaddress = Row[StationTableControl.FieldName.TCPIPaddress.ToString()].ToString().Trim();
                    TCPIPport = (Int32)Row[StationTableControl.FieldName.TCPIPport.ToString()];
                    UseDialUp = (Boolean)Row[StationTableControl.FieldName.UseDialUp.ToString()];
                    PhoneNumber = Row[StationTableControl.FieldName.PhoneNumber.ToString()].ToString().Trim();
                    UseSerailSwitch = (Boolean)Row[StationTableControl.FieldName.UseSerialSwitch.ToString()];
                    SerialSwitchCode = Row[StationTableControl.FieldName.SerialSwitchCode.ToString()].ToString().Trim();
                    PortInitCommand = Row[StationTableControl.FieldName.PortInitCommand.ToString()].ToString().Trim();
                    ModemInitCommand = Row[StationTableControl.FieldName.ModemInitCommand.ToString()].ToString().Trim();
                    EnableQueue = (Boolean)Row[StationTableControl.FieldName.EnableQueue.ToString()];
                    ExcludeAvg = Row[StationTableControl.FieldName.ExcludeAvg.ToString()].ToString().Trim();
                    ExcludeGraphix = Row[StationTableControl.FieldName.ExcludeGraphix.ToString()].ToString().Trim();
                    SiteServerName = Row[StationTableControl.FieldName.SiteServerName.ToString()].ToString().Trim();
                    SiteDataBaseName = Row[StationTableControl.FieldName.SiteDataBaseName.ToString()].ToString().Trim();
                    SiteDataBaseUserID = Row[StationTableControl.FieldName.SiteDataBaseUserID.ToString()].ToString().Trim();
                    SiteDataBaseUserPWD = Row[StationTableControl.FieldName.SiteDataBaseUserPWD.ToString()].ToString().Trim();
                    SiteDataBaseVersion = Row[StationTableControl.FieldName.SiteDataBaseVersion.ToString()].ToString().Trim();
                    // The descriptor reads its own columns from the same row. If it throws,
                    // ApiKey, SerialNumber and the time zone fields below keep their previous
                    // values.
                    DescriptorInfo.PopFromStationDataRow(Row);

                    ApiKey = Row[StationTableControl.FieldName.ApiKey.ToString()].ToString().Trim();
                    SerialNumber = Row[StationTableControl.FieldName.SerialNumber.ToString()].ToString().Trim();
                    TimeZoneID = Row[StationTableControl.FieldName.TimeZoneID.ToString()].ToString().Trim();
                    // The time zone offset must be stored as Int64 in the column. Any other boxed
                    // type fails this cast and sends the load to the catch.
                    TimeZoneOffsetInMilliSecond = (Int64)Row[StationTableControl.FieldName.TimeZoneOffsetInMilliSecond.ToString()];
                    DayLightSaving = (Boolean)Row[StationTableControl.FieldName.DayLightSaving.ToString()];

                    // This is set only after the last column is read. DataAvailable is true only
                    // when every field and the descriptor loaded without an exception.
                    DataAvailable = true;
                }
            }
            catch
            {
                // Every exception is swallowed here, so callers see only the false return and
                // learn nothing about which column failed.
                DataAvailable = false;
            }

            return DataAvailable;
        }

        /// <summary>
        /// Writes each field as one key under Section, in the same key names PushToDataRow uses as
        /// column names. The descriptor's keys are written between the site database keys and
        /// ApiKey. ConnectCategory and CloudType are left out, because the load methods derive them
        /// again.
        /// </summary>
        public void PushIniRecord(AsciiIniControl IniCtrl, String Section)
        {
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.Station.ToString(), Station);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StationName.ToString(), StationName);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StationDescription.ToString(), StationDescription);
            // The logger is written in the same string form as the DataRow column, so PopIniRecord
            // can read either source the same way.
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.Logger.ToString(), LoggerTypeSet.GetLoggerTypeString(LoggerType));
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.MPTR.ToString(), MPTR);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.MPTRHiRes.ToString(), MPTRHiRes);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DataPeriod.ToString(), DataPeriod);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.Password.ToString(), Password);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.ConnectionType.ToString(), ConnectType.ToString());
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.CommPort.ToString(), CommPort);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.BaudRate.ToString(), BaudRate);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.TCPIPaddress.ToString(), TCPIPaddress);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.TCPIPport.ToString(), TCPIPport);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.UseDialUp.ToString(), UseDialUp);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.PhoneNumber.ToString(), PhoneNumber);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.UseSerialSwitch.ToString(), UseSerailSwitch);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SerialSwitchCode.ToString(), SerialSwitchCode);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.PortInitCommand.ToString(), PortInitCommand);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.ModemInitCommand.ToString(), ModemInitCommand);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.EnableQueue.ToString(), EnableQueue);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.ExcludeAvg.ToString(), ExcludeAvg);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.ExcludeGraphix.ToString(), ExcludeGraphix);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SiteServerName.ToString(), SiteServerName);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SiteDataBaseName.ToString(), SiteDataBaseName);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SiteDataBaseUserID.ToString(), SiteDataBaseUserID);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SiteDataBaseUserPWD.ToString(), SiteDataBaseUserPWD);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SiteDataBaseVersion.ToString(), SiteDataBaseVersion);
            DescriptorInfo.PushIniRecord(IniCtrl, Section);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.ApiKey.ToString(), ApiKey);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.SerialNumber.ToString(), SerialNumber);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.TimeZoneID.ToString(), TimeZoneID);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.TimeZoneOffsetInMilliSecond.ToString(), TimeZoneOffsetInMilliSecond);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DayLightSaving.ToString(), DayLightSaving);
        }

        /// <summary>
        /// Reads each key from Section into the matching field and returns true when all reads
        /// finish. Unlike PopFromDataRow, it never changes DataAvailable. There is no null check,
        /// so a null IniCtrl throws on the first call, that exception is caught, and the method
        /// returns false.
        /// </summary>
        public bool PopIniRecord(AsciiIniControl IniCtrl, String Section)
        {
            // Stays false unless the last read has completed, so an exception at any step returns
            // false.
            Boolean Result = false;

            try
            {
                // Each read is given the field's present value along with the key. On a newly
                // built record that value is the initializer below, for example 4001 for TCPIPport
                // or 9600 for BaudRate.
                Station = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.Station.ToString(), Station);
                StationName = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.StationName.ToString(), StationName);
                StationDescription = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.StationDescription.ToString(), StationDescription);
                // The current logger type goes in as its string form, and whatever comes back is
                // turned into a LoggerModelType again. The switch below depends on it, so this
                // read must stay before that switch.
                String LoggerString = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.Logger.ToString(), LoggerTypeSet.GetLoggerTypeString(LoggerType));
                LoggerType = LoggerTypeSet.GetLoggerType(LoggerString);
                MPTR = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.MPTR.ToString(), MPTR);
                MPTRHiRes = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.MPTRHiRes.ToString(), MPTRHiRes);
                DataPeriod = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.DataPeriod.ToString(), DataPeriod);
                Password = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.Password.ToString(), Password);

                // This mirrors the mapping used by the row load, because PushIniRecord does not
                // write these two fields to the file either. Any model other than GsCloud gets
                // LocalConnect with no cloud type.
                switch (LoggerType)
                {
                    case LoggerModelType.GsCloud:
                        ConnectCategory = ConnectCategoryType.CloudConnect;
                        CloudType = CloudType.GsCloud;
                        break;

                    default:
                        ConnectCategory = ConnectCategoryType.LocalConnect;
                        CloudType = CloudType.None;
                        break;
                }

                // The enum name read here goes through the same TryParse and TCPIP fallback as the
                // row load. A key that holds text which is not a ConnectType name ends up as TCPIP
                // rather than keeping the earlier value.
                if (!Enum.TryParse<ConnectType>(IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.ConnectionType.ToString(), ConnectType.ToString()), out ConnectType))
                {
                    ConnectType = ConnectType.TCPIP;
                }

                CommPort = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.CommPort.ToString(), CommPort);
                BaudRate = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.BaudRate.ToString(), BaudRate);
                TCPIPaddress = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.TCPIPaddress.ToString(), TCPIPaddress);
                TCPIPport = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.TCPIPport.ToString(), TCPIPport);
                UseDialUp = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.UseDialUp.ToString(), UseDialUp);
                PhoneNumber = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.PhoneNumber.ToString(), PhoneNumber);
                UseSerailSwitch = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.UseSerialSwitch.ToString(), UseSerailSwitch);
                SerialSwitchCode = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SerialSwitchCode.ToString(), SerialSwitchCode);
                PortInitCommand = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.PortInitCommand.ToString(), PortInitCommand);
                ModemInitCommand = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.ModemInitCommand.ToString(), ModemInitCommand);
                EnableQueue = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.EnableQueue.ToString(), EnableQueue);
                ExcludeAvg = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.ExcludeAvg.ToString(), ExcludeAvg);
                ExcludeGraphix = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.ExcludeGraphix.ToString(), ExcludeGraphix);
                SiteServerName = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SiteServerName.ToString(), SiteServerName);
                SiteDataBaseName = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SiteDataBaseName.ToString(), SiteDataBaseName);
                SiteDataBaseUserID = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SiteDataBaseUserID.ToString(), SiteDataBaseUserID);
                SiteDataBaseUserPWD = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SiteDataBaseUserPWD.ToString(), SiteDataBaseUserPWD);
                SiteDataBaseVersion = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SiteDataBaseVersion.ToString(), SiteDataBaseVersion);
                // The descriptor reads its own keys from the same section. If it throws, the
                // fields after it keep their old values and the method returns false.
                DescriptorInfo.PopIniRecord(IniCtrl, Section);

                ApiKey = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.ApiKey.ToString(), ApiKey);
                SerialNumber = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.SerialNumber.ToString(), SerialNumber);
                TimeZoneID = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.TimeZoneID.ToString(), TimeZoneID);
                TimeZoneOffsetInMilliSecond = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.TimeZoneOffsetInMilliSecond.ToString(), TimeZoneOffsetInMilliSecond);
                DayLightSaving = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.DayLightSaving.ToString(), DayLightSaving);
                Result = true;
            }
            catch
            {
                // Every exception is swallowed. The fields already read keep their new values even
                // though the method returns false.
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// UseDialUp and UseSerailSwitch are saved and loaded with both the DataRow and the INI
        /// file. GetConnectInfo does not pass them on.
        /// </summary>
        public Boolean UseDialUp;
        public Boolean UseSerailSwitch;
        /// <summary>
        /// This value and CloudType are never stored. Each load sets them from LoggerType, and
        /// Clone copies them. An edit made directly is lost on the next PopFromDataRow or
        /// PopIniRecord.
        /// </summary>
        public ConnectCategoryType ConnectCategory;
        public CloudType CloudType;
        public Boolean EnableQueue;
        public Boolean DayLightSaving;
        //**********************************************************
        public String Station = String.Empty;
        public String StationName = String.Empty;
        public String StationDescription = String.Empty;
        /// <summary>
        /// LoggerType is stored in both places through LoggerTypeSet strings rather than as a
        /// number. Its value decides ConnectCategory and CloudType on each load.
        /// </summary>
        public LoggerModelType LoggerType;
        /// <summary>
        /// Declared as Int64, but PopFromDataRow reads the column as Int32 and widens it, so the
        /// DataRow path only round-trips values within the Int32 range. The INI path reads and
        /// writes the full Int64 value.
        /// </summary>
        public Int64 MPTR;
        public Int64 MPTRHiRes;
        /// <summary>
        /// The initializers from here down are the values a new record starts with. They also serve
        /// as the present values that PopIniRecord passes in when it reads a fresh record.
        /// </summary>
        public Int32 DataPeriod = 60;
        public String Password = "1234";
        /// <summary>
        /// TCPIP is both the starting value and the fallback that the load methods use when the
        /// stored name does not parse.
        /// </summary>
        public ConnectType ConnectType = ConnectType.TCPIP;
        public String CommPort = "COM1";
        public Int32 BaudRate = 9600;
        public String TCPIPaddress = "127.0.0.1";
        public Int32 TCPIPport = 4001;
        public String PhoneNumber = String.Empty;
        public String SerialSwitchCode = String.Empty;
        public String PortInitCommand = String.Empty;
        public String ModemInitCommand = String.Empty;
        public String ExcludeAvg = String.Empty;
        public String ExcludeGraphix = String.Empty;
        public String SiteServerName = String.Empty;
        public String SiteDataBaseName = String.Empty;
        public String SiteDataBaseUserID = String.Empty;
        public String SiteDataBaseUserPWD = String.Empty;
        public String SiteDataBaseVersion = String.Empty;
        /// <summary>
        /// Created here, so DescriptorInfo is not null on a new record. Push, pop and Clone all
        /// call into it without a null check.
        /// </summary>
        public DescriptorInfoControl DescriptorInfo = new DescriptorInfoControl();
        public String ApiKey = String.Empty;
        public String SerialNumber = String.Empty;
        public String TimeZoneID = String.Empty;
        /// <summary>
        /// PopFromDataRow requires this value to be stored as Int64 in its column, and an unboxing
        /// cast from any other type fails there.
        /// </summary>
        public Int64 TimeZoneOffsetInMilliSecond;
        //**********************************************************
        public String IniFileName = String.Empty;
    }
}
