/*
 * Carries a file descriptor's settings (CRC, descriptor type, byte order, logger model, and the
 * date/time and status channels) and moves them between this object, a station DataRow and one
 * section of an ASCII INI store. PushToDataRow and PopFromStationDataRow form the row pair, and
 * PushIniRecord and PopIniRecord form the INI pair. Both pairs use the
 * StationTableControl.FieldName member names as column names and keys, so renaming an enum member
 * renames the stored field. Both readers map the stored descriptor number back through
 * GetDescriptorType and rebuild a channel only when a non-blank name was stored.
 */
using ClassLibraryBase;
using System;
using System.Data;

namespace ClassLibraryGenericDataBase
{
    public class DescriptorInfoControl
    {
        public long FileDescriptorCRC;
        public DescriptorType FileDescriptorType;
        public Endian ProcessorEndian;
        /// <summary>
        /// Null means the descriptor has no date/time channel. The Push methods then write an empty
        /// name and empty type strings, which the readers treat as "no channel".
        /// </summary>
        public ChannelProcessor ChannelDateTime;
        public ChannelProcessor ChannelStatus;
        /// <summary>
        /// FileNumber, Count, LocationID and ChannelSet are copied by Clone, but neither Push
        /// method writes them and neither Pop method sets them. They therefore do not survive a
        /// round trip through a row or an INI section.
        /// </summary>
        public int FileNumber;
        public int Count;
        public string LoggerModelString = string.Empty;
        public ChannelProcessorSet ChannelSet;
        public string LocationID = string.Empty;

        /// <summary>
        /// Maps the stored integer back to the enum: 1 gives AutoMet, 2 BaseUnit and 3 DisplayUnit.
        /// Every other value, such as 0 or 9, falls through to None instead of throwing.
        /// </summary>
        public static DescriptorType GetDescriptorType(int Value)
        {
            switch (Value)
            {
                case 1: return DescriptorType.AutoMet;
                case 2: return DescriptorType.BaseUnit;
                case 3: return DescriptorType.DisplayUnit;
            }

            return DescriptorType.None;
        }

        public DescriptorInfoControl()
        {
        }

        /// <summary>
        /// Scalars and strings are assigned directly. Channel objects are rebuilt through their
        /// copy constructors, so the clone holds its own ChannelProcessor and ChannelProcessorSet
        /// instances rather than references to this object's.
        /// </summary>
        public DescriptorInfoControl Clone()
        {
            DescriptorInfoControl Temp = new DescriptorInfoControl();

            Temp.FileNumber = FileNumber;
            Temp.FileDescriptorType = FileDescriptorType;
            Temp.Count = Count;
            Temp.LocationID = LocationID;

            Temp.ProcessorEndian = ProcessorEndian;

            // A null channel stays null in the clone, because the copy constructor is only called
            // on an existing instance.
            if (ChannelDateTime != null)
            { Temp.ChannelDateTime = new ChannelProcessor(ChannelDateTime); }
            else
            { Temp.ChannelDateTime = null; }

            if (ChannelStatus != null)
            { Temp.ChannelStatus = new ChannelProcessor(ChannelStatus); }
            else
            { Temp.ChannelStatus = null; }

            if (ChannelSet != null)
            { Temp.ChannelSet = new ChannelProcessorSet(ChannelSet); }
            else
            { Temp.ChannelSet = null; }

            Temp.FileDescriptorCRC = FileDescriptorCRC;
            Temp.LoggerModelString = LoggerModelString;

            return Temp;
        }

        /// <summary>
        /// Writes ten columns, which must already exist in the row's table under the FieldName
        /// names. Other columns in the row are left as they are.
        /// </summary>
        public void PushToDataRow(DataRow Row)
        {
            Row[StationTableControl.FieldName.LoggerModelString.ToString()] = LoggerModelString;
            Row[StationTableControl.FieldName.FileDescriptorCRC.ToString()] = FileDescriptorCRC;
            Row[StationTableControl.FieldName.FileDescriptorType.ToString()] = (int)FileDescriptorType;
            // Endianness is stored as a single flag. Any value other than LittleEndian is written
            // as false and reads back as BigEndian.
            Row[StationTableControl.FieldName.IsLittleEndian.ToString()] = ProcessorEndian == Endian.LittleEndian;

            // A missing channel is written as empty strings rather than left unset.
            // PopFromStationDataRow then reads an empty name and sets the channel back to null, so
            // the absence round-trips.
            if (ChannelDateTime != null)
            {
                Row[StationTableControl.FieldName.DateTimeField.ToString()] = ChannelDateTime.ChannelName;
                Row[StationTableControl.FieldName.DateTimeFieldDataType.ToString()] = ChannelDateTime.DataTypeString;
                Row[StationTableControl.FieldName.DateTimeFieldValueType.ToString()] = ChannelDateTime.ValueTypeString;
            }
            else
            {
                Row[StationTableControl.FieldName.DateTimeField.ToString()] = string.Empty;
                Row[StationTableControl.FieldName.DateTimeFieldDataType.ToString()] = string.Empty;
                Row[StationTableControl.FieldName.DateTimeFieldValueType.ToString()] = string.Empty;
            }

            if (ChannelStatus != null)
            {
                Row[StationTableControl.FieldName.StatusField.ToString()] = ChannelStatus.ChannelName;
                Row[StationTableControl.FieldName.StatusFieldDataType.ToString()] = ChannelStatus.DataTypeString;
                Row[StationTableControl.FieldName.StatusFieldValueType.ToString()] = ChannelStatus.ValueTypeString;
            }
            else
            {
                Row[StationTableControl.FieldName.StatusField.ToString()] = string.Empty;
                Row[StationTableControl.FieldName.StatusFieldDataType.ToString()] = string.Empty;
                Row[StationTableControl.FieldName.StatusFieldValueType.ToString()] = string.Empty;
            }
        }

        /// <summary>
        /// Returns false without touching any field when the row is null. Any exception, such as a
        /// missing column or a stored value that cannot be cast to the expected type, is caught and
        /// also gives false. Fields assigned before the failing step keep their new values, so a
        /// false result can leave the object partly updated.
        /// </summary>
        public bool PopFromStationDataRow(DataRow StationDataRow)
        {
            bool Success = false;

            try
            {
                if (StationDataRow != null)
                {
                    // Only the logger model string is trimmed. Channel names are kept as stored,
                    // but a name that is only whitespace counts as no channel.
                    LoggerModelString = StationDataRow[StationTableControl.FieldName.LoggerModelString.ToString()].ToString().Trim();
                    FileDescriptorCRC = (int)StationDataRow[StationTableControl.FieldName.FileDescriptorCRC.ToString()];
                    // The type is stored as its integer value and mapped back; for example, 2
                    // reads back as BaseUnit, and an unknown 9 as None.
                    FileDescriptorType = GetDescriptorType((int)StationDataRow[StationTableControl.FieldName.FileDescriptorType.ToString()]);

                    if ((bool)StationDataRow[StationTableControl.FieldName.IsLittleEndian.ToString()])
                    { ProcessorEndian = Endian.LittleEndian; }
                    else
                    { ProcessorEndian = Endian.BigEndian; }

                    string ChannelName = StationDataRow[StationTableControl.FieldName.DateTimeField.ToString()].ToString();

                    // The channel is built from its name alone, and both type strings are then
                    // assigned from their own columns. A blank name replaces any existing channel
                    // with null.
                    if (!string.IsNullOrWhiteSpace(ChannelName))
                    {
                        ChannelDateTime = new ChannelProcessor(ChannelName);
                        ChannelDateTime.DataTypeString = StationDataRow[StationTableControl.FieldName.DateTimeFieldDataType.ToString()].ToString();
                        ChannelDateTime.ValueTypeString = StationDataRow[StationTableControl.FieldName.DateTimeFieldValueType.ToString()].ToString();
                    }
                    else
                    { ChannelDateTime = null; }

                    ChannelName = StationDataRow[StationTableControl.FieldName.StatusField.ToString()].ToString();

                    if (!string.IsNullOrWhiteSpace(ChannelName))
                    {
                        ChannelStatus = new ChannelProcessor(ChannelName);
                        ChannelStatus.DataTypeString = StationDataRow[StationTableControl.FieldName.StatusFieldDataType.ToString()].ToString();
                        ChannelStatus.ValueTypeString = StationDataRow[StationTableControl.FieldName.StatusFieldValueType.ToString()].ToString();
                    }
                    else
                    { ChannelStatus = null; }

                    Success = true;
                }
            }
            catch
            { Success = false; }

            return Success;
        }

        /// <summary>
        /// Writes the same keys as the row columns, in the given section. Null channels still get
        /// their three keys, written with empty values.
        /// </summary>
        public void PushIniRecord(AsciiIniControl IniCtrl,  string Section )
        {
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.LoggerModelString.ToString(), LoggerModelString);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.FileDescriptorCRC.ToString(), FileDescriptorCRC);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.FileDescriptorType.ToString(), (int)FileDescriptorType);
            IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.IsLittleEndian.ToString(), ProcessorEndian == Endian.LittleEndian);

            if (ChannelDateTime != null)
            {
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DateTimeField.ToString(), ChannelDateTime.ChannelName);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DateTimeFieldDataType.ToString(), ChannelDateTime.DataTypeString);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DateTimeFieldValueType.ToString(), ChannelDateTime.ValueTypeString);
            }
            else
            {
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DateTimeField.ToString(), string.Empty);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DateTimeFieldDataType.ToString(), string.Empty);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.DateTimeFieldValueType.ToString(), string.Empty);
            }

            if (ChannelStatus != null)
            {
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StatusField.ToString(), ChannelStatus.ChannelName);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StatusFieldDataType.ToString(), ChannelStatus.DataTypeString);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StatusFieldValueType.ToString(), ChannelStatus.ValueTypeString);
            }
            else
            {
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StatusField.ToString(), string.Empty);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StatusFieldDataType.ToString(), string.Empty);
                IniCtrl.PushIniRecord(Section, StationTableControl.FieldName.StatusFieldValueType.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Each read passes the current field value as its default, so a key absent from the
        /// section leaves that field unchanged. The method can therefore overlay an INI section
        /// onto values already loaded. As with the row reader, an exception is caught and gives
        /// false after any earlier fields have already been updated.
        /// </summary>
        public bool PopIniRecord(AsciiIniControl IniCtrl, string Section)
        {
            bool Success = false;

            try
            {
                LoggerModelString = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.LoggerModelString.ToString(), LoggerModelString);
                FileDescriptorCRC = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.FileDescriptorCRC.ToString(), FileDescriptorCRC);

                // The type goes through an int in both directions. If the key is absent and the
                // current type is DisplayUnit, the default is 3, which maps back to DisplayUnit.
                int Value = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.FileDescriptorType.ToString(), (int)FileDescriptorType);
                FileDescriptorType = GetDescriptorType(Value);

                // The default is the current byte order as a flag, so a missing key keeps
                // LittleEndian as LittleEndian. Any other current value yields false and becomes
                // BigEndian.
                if (IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.IsLittleEndian.ToString(), ProcessorEndian == Endian.LittleEndian))
                { ProcessorEndian = Endian.LittleEndian; }
                else
                { ProcessorEndian = Endian.BigEndian; }

                // Unlike PopFromStationDataRow, a missing or blank channel name here leaves the
                // existing ChannelDateTime untouched instead of setting it to null. A channel left
                // over from an earlier load therefore survives a section that has no channel.
                string ChannelName = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.DateTimeField.ToString(), string.Empty);

                if (!string.IsNullOrWhiteSpace(ChannelName))
                {
                    // The two type strings are read only when a name is present and default to
                    // empty when their keys are absent.
                    string DataTypeString = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.DateTimeFieldDataType.ToString(), string.Empty);
                    string ValueTypeString = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.DateTimeFieldValueType.ToString(), string.Empty);

                    ChannelDateTime = new ChannelProcessor(ChannelName);
                    ChannelDateTime.DataTypeString = DataTypeString;
                    ChannelDateTime.ValueTypeString = ValueTypeString;
                }

                // The status channel follows the same rule as the date/time channel: it is
                // replaced only when a non-blank name is found.
                ChannelName = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.StatusField.ToString(), string.Empty);

                if (!string.IsNullOrWhiteSpace(ChannelName))
                {
                    string DataTypeString = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.StatusFieldDataType.ToString(), string.Empty);
                    string ValueTypeString = IniCtrl.PopIniRecord(Section, StationTableControl.FieldName.StatusFieldValueType.ToString(), string.Empty);

                    ChannelStatus = new ChannelProcessor(ChannelName);
                    ChannelStatus.DataTypeString = DataTypeString;
                    ChannelStatus.ValueTypeString = ValueTypeString;
                }

                // Reached only after every read has completed without an exception.
                Success = true;
            }
            catch
            { Success = false; }

            return Success;
        }
    }
}
