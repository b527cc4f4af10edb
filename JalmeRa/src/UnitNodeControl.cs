/*
 * Describes one unit (model, name, connection, retrieval option and event times) and persists it
 * as an INI file with one section. SaveToINI writes every field into the Unit section of a new
 * AsciiIniControl and saves it under the name from GetIniFileName. LoadFromINI starts from a blank
 * node and fills it from that section. ConnectInfo stores its own settings in the same section.
 */
using System;
using System.IO;
using ClassLibraryBase;

namespace JalmeRa
{
    public class UnitNodeControl : EventArgs
    {
        public enum RetrievalOption
        {
            All,
            New,
            From
        }
        public UnitModelType UnitModel;
        public string UnitName;
        public ConnectInfoType ConnectInfo;
        public DateTime DateTimeFrom;
        public DateTime LastEventStartTime;
        public DateTime LastEventStopTime;
        public RetrievalOption Option;

        public object Tag;

        public UnitNodeControl(UnitModelType UnitModel, string UnitName, ConnectInfoType ConnectInfo)
        {
            this.UnitModel = UnitModel;
            this.UnitName = UnitName;
            this.ConnectInfo = ConnectInfo;
            // Defaults to midnight at the start of yesterday, e.g. a node created at 14:30 gets
            // 00:00 of the previous day.
            this.DateTimeFrom = DateTime.Now.AddDays(-1).Date;
            LastEventStartTime = DateTime.MinValue;
            LastEventStopTime = DateTime.MinValue;
        }

        /// <summary>
        /// Tag is not carried over to the copy, and ConnectInfo is passed along as is.
        /// </summary>
        public UnitNodeControl Clone()
        {
            return new UnitNodeControl(UnitModel, UnitName, ConnectInfo) 
            {
                DateTimeFrom = this.DateTimeFrom,
                LastEventStartTime = this.LastEventStartTime,
                LastEventStopTime = this.LastEventStopTime,
                Option = this.Option
            };
        }

        /// <summary>
        /// The member names become the INI section and key names through ToString, so renaming one
        /// stops older files from loading that value.
        /// </summary>
        private enum IniTag
        {
            Unit,
            UnitModel,
            UnitName,
            Option,
            From,
            LastEventStartTime,
            LastEventStopTime
        }

        private bool LoadConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            bool Base = false;
            try
            {
                // The TryParse result is ignored; text it cannot parse sets the field to the
                // enum's zero value.
                Enum.TryParse<UnitModelType>(IniCtrl.PopIniRecord(SectionID, IniTag.UnitModel.ToString(), UnitModel.ToString()), out this.UnitModel);
                Enum.TryParse<UnitNodeControl.RetrievalOption>(IniCtrl.PopIniRecord(SectionID, IniTag.Option.ToString(), Option.ToString()), out this.Option);
                this.UnitName = IniCtrl.PopIniRecord(SectionID, IniTag.UnitName.ToString(), UnitName);
                this.DateTimeFrom = IniCtrl.PopIniRecord(SectionID, IniTag.From.ToString(), DateTimeFrom);
                this.LastEventStartTime = IniCtrl.PopIniRecord(SectionID, IniTag.LastEventStartTime.ToString(), LastEventStartTime);
                this.LastEventStopTime = IniCtrl.PopIniRecord(SectionID, IniTag.LastEventStopTime.ToString(), LastEventStopTime);
                this.ConnectInfo.LoadConfig(IniCtrl, SectionID);
                // Reached only if no step threw; an exception leaves the fields read so far in
                // place and returns false.
                Base = true;
            }
            catch
            {
            }
            return Base;
        }

        private bool SaveConfig(AsciiIniControl IniCtrl, string SectionID)
        {
            bool Base = false;
            try
            {
                IniCtrl.PushIniRecord(SectionID, IniTag.UnitModel.ToString(), this.UnitModel.ToString());
                IniCtrl.PushIniRecord(SectionID, IniTag.Option.ToString(), this.Option.ToString());
                IniCtrl.PushIniRecord(SectionID, IniTag.UnitName.ToString(), this.UnitName);
                IniCtrl.PushIniRecord(SectionID, IniTag.From.ToString(), DateTimeFrom);
                IniCtrl.PushIniRecord(SectionID, IniTag.LastEventStartTime.ToString(), LastEventStartTime);
                IniCtrl.PushIniRecord(SectionID, IniTag.LastEventStopTime.ToString(), LastEventStopTime);
                this.ConnectInfo.SaveConfig(IniCtrl, SectionID);
                Base = true;
            }
            catch
            {
            }
            return Base;
        }

        /// <summary>
        /// The path is built from the current UnitModel and UnitName, so it targets the file those
        /// values name now.
        /// </summary>
        public bool DeleteINI()
        {
            string FileName = this.GetIniFileName();
            if (File.Exists(FileName))
            {
                File.Delete(FileName);
                return true;
            }
            return false;
        }

        public void SaveToINI()
        {
            // Starts from an empty AsciiIniControl rather than the existing file. The SaveConfig
            // result is ignored, so the file is written even if a step failed.
            AsciiIniControl IniCtrl = new AsciiIniControl();
            this.SaveConfig(IniCtrl, IniTag.Unit.ToString());
            IniCtrl.SaveToFile(this.GetIniFileName());
        }

        public static string ModelIniFileNameID = "-MODEL";

        public string GetIniFileName()
        {
            // A blank name gives the model-wide file, e.g. SuperSASS becomes
            // "SuperSASS-MODEL.INI"; otherwise the unit name is joined to the model name through
            // CtrlString.DOT.
            if (string.IsNullOrWhiteSpace(UnitName))
            {
                return Path.Combine(UtilityFunc.UnitIniFolder, UnitModel.ToModelName() + UnitNodeControl.ModelIniFileNameID + ".INI");
            }
            else
            {
                return Path.Combine(UtilityFunc.UnitIniFolder, UnitModel.ToModelName() + CtrlString.DOT + UnitName + ".INI");
            }
        }

        public static UnitNodeControl LoadFromINI(string IniFileName)
        {
            if (File.Exists(IniFileName))
            {
                AsciiIniControl IniCtrl = new AsciiIniControl(IniFileName);
                // These starting values are overwritten by LoadConfig; null is returned when the
                // file is missing or loading throws.
                UnitNodeControl NodeCtrl = new UnitNodeControl(UnitModelType.NONE, string.Empty, new ConnectInfoType(ConnectType.DISABLED));
                if (NodeCtrl.LoadConfig(IniCtrl, IniTag.Unit.ToString()))
                {
                    return NodeCtrl;
                }
            }
            return null;
        }
    }
}
