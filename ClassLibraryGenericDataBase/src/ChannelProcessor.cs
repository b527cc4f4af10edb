/*
 * Turns raw readings from one logger channel into scaled values and interval aggregates, and holds
 * the channel's settings loaded from a DataRow, an INI section or another instance. A single
 * reading is scaled through one of the PushRawValue_ methods. An interval works differently:
 * readings go into a ChannelValue buffer that is created on first use, through
 * PushValueForCalculation, and PrepareCalculatedValue then reduces the buffer to one record. Both
 * paths leave the result in private fields, and PopCalculatedValue copies those fields into an
 * AvgRecData. Results are also passed to the channel's message rules, whose trigger state stays
 * raised until ResetMessageRuleSet. A typical interval runs ClearCalculationBuffer, then repeated
 * PushValueForCalculation, then PrepareCalculatedValue, then PopCalculatedValue.
 */
using ClassLibraryBase;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Configuration properties are filled by the constructors, CopyFrom or PopIniRecord. The
    /// private fields below them carry the latest result from a push or prepare call until
    /// PopCalculatedValue reads it.
    /// </summary>
    public class ChannelProcessor
    {
        public enum UpdateStatus
        {
            None,
            AddNew,
            Modified,
            Deleted,
            Done,
            Error
        }

        /// <summary>
        /// The name is the current UTC time in the AccessoryLibrary code format. The random pause
        /// of 100 to 199 ms (Next's upper bound is exclusive) spaces out back-to-back calls, so
        /// they are less likely to produce the same name. The calling thread blocks for that pause.
        /// </summary>
        public static string GetNewChannelDataTableName()
        {
            Thread.Sleep(new Random().Next(100, 200));
            return (DateTime.UtcNow.ToString(AccessoryLibrary.FormatDateTimeForCode, AccessoryLibrary.CultureInfoCtrl));
        }

        /// <summary>
        /// These bounds match the range of SQL Server's datetime type. MaxDateTime is midnight, so
        /// any later time on the final day fails ValidateSqlDateTime.
        /// </summary>
        private static DateTime MinDateTime = new DateTime(1753, 1, 1);
        private static DateTime MaxDateTime = new DateTime(9999, 12, 31);

        /// <summary>
        /// This is a marker that callers manage through SetFlag and ResetFlag and read through
        /// IsFlagSet. No other member of the class reads it.
        /// </summary>
        private bool Checked = false;
        /// <summary>
        /// The color is kept as an ARGB integer, and ChartColor converts it in both directions.
        /// Init does not touch it, so new instances and clones start red.
        /// </summary>
        private int _ChartColorARGB = Color.Red.ToArgb();

        /// <summary>
        /// These fields hold the pending result of the latest push or prepare call.
        /// ClearCalculationBuffer zeroes them, and DataDateTime becomes DateTime.MinValue.
        /// </summary>
        private DateTime DataDateTime;
        private double Value;
        private string Status;
        private bool Outlier;
        private double MaxValue;
        private double MinValue;

        /// <summary>
        /// The buffer is created on first use with the DataType current at that moment.
        /// ClearCalculationBuffer later empties it but keeps that type, so a DataType change made
        /// after creation does not reach the buffer.
        /// </summary>
        private ChannelValue ValueBuffer;
        /// <summary>
        /// This stays null until GenerateValidateControl runs, and while it is null every status is
        /// accepted for calculation.
        /// </summary>
        private ChannelStatusValidation StatusValidationCtrl;
        //-------------  P R O P E R T I E S  ---------------
        public string TableName { get; set; }
        public bool NewTable { get; set; }
        public string ChannelName { get; set; }
        public int ChannelNumber { get; set; }
        public string AliasName { get; set; }
        public bool TopHour { get; set; }
        public string Unit { get; set; }
        public int Precision { get; set; }
        /// <summary>
        /// Builds a standard fixed-point format string. For example, Precision 3 gives "F3", so 2.5
        /// formats as "2.500".
        /// </summary>
        public string FormatValue { get { return ("F" + Precision.ToString()); } }
         
        public double AuxAlarmValue { get; set; }
        public double HourlyAlarmValue { get; set; }
        public double DailyAlarmValue { get; set; }
        public double Multiplier { get; set; }
        public double OffSet { get; set; }
        public double FullVoltage { get; set; }
        public bool Visible { get; set; }
        public double RealTimeValue { get; set; }
        public int RealTimeLoc { get; set; }
       
        public ChannelValue.CalculatedDataType DataType { get; set; }
        public string DataTypeString
        {
            get { return DataType.ToString(); }
            set
            {
                // Enum.TryParse writes default(T) when parsing fails, so an unrecognised string
                // sets DataType to SCALAR (value 0) instead of keeping the previous type.
                ChannelValue.CalculatedDataType DT = DataType;
                Enum.TryParse<ChannelValue.CalculatedDataType>(value, out DT);
                DataType = DT;
            }
        }
        public int DescriptorNumber { get; set; }
        public ChannelValue.ValueType ValueType { get; set; }
        public string ValueTypeString
        {
            get { return ValueType.ToString(); }
            set
            {
                // The same parse rule applies here: an unrecognised string leaves ValueType at 0.
                // That is no named member (None is 1), and ValueTypeLength maps it to 0 bytes.
                ChannelValue.ValueType VT = ValueType;
                Enum.TryParse<ChannelValue.ValueType>(value, out VT);
                ValueType = VT;
            }
        }
        public Color ChartColor { get { return Color.FromArgb(this._ChartColorARGB); } set { this._ChartColorARGB = value.ToArgb(); } }
        public int ChartDailyXScale { get; set; }
        public int ChartHourlyXScale { get; set; }
        public int ChartAuxXScale { get; set; }
        public int ChartYScale { get; set; }
        //===========================  C O N S T R U C T O R S  ======================
        public ChannelProcessor()
        {
            Init();
        }

        /// <summary>
        /// The name is trimmed and also used as the alias, so ToString shows the name until a
        /// separate alias is set.
        /// </summary>
        public ChannelProcessor(string ChannelName)
        {
            Init();
            this.ChannelName = ChannelName.Trim();
            this.AliasName = this.ChannelName;
        }

        public ChannelProcessor(int ChannelNumber)
        {
            Init();
            this.ChannelNumber = ChannelNumber;
        }
        /// <summary>
        /// Loads settings from a channel-table row. The text fields and the two enum strings are
        /// read outside any try, so a missing column there throws from the DataRow indexer.
        /// </summary>
        public ChannelProcessor(DataRow ChannelDataRow)
        {
            this._ChartColorARGB = Color.Red.ToArgb();

            Init();
            // If the ChannelName cell is empty or only whitespace, every other setting keeps its
            // Init default and the row is otherwise ignored.
            string TempString = ChannelDataRow[ChannelTableControl.FieldName.ChannelName.ToString()].ToString().Trim();
            if (!string.IsNullOrEmpty(TempString))
            {
                this.ChannelName = TempString;

                this.AliasName = ChannelDataRow[ChannelTableControl.FieldName.AliasName.ToString()].ToString().Trim();
                if (string.IsNullOrWhiteSpace(this.AliasName))
                {
                    this.AliasName = this.ChannelName;
                }
                this.DataTypeString = ChannelDataRow[ChannelTableControl.FieldName.DataType.ToString()].ToString().Trim();
                this.Unit = ChannelDataRow[ChannelTableControl.FieldName.Unit.ToString()].ToString().Trim();

                // Each typed cell is unboxed to its exact type. A missing column, DBNull, or a
                // value stored as another type falls into the catch, which applies the fallback
                // shown.
                try { this.ChannelNumber = (int)ChannelDataRow[ChannelTableControl.FieldName.ChannelNumber.ToString()]; }
                catch { this.ChannelNumber = 0; }
                
                try { this.TopHour = (bool)ChannelDataRow[ChannelTableControl.FieldName.TopHour.ToString()]; }
                catch { this.TopHour = false; }

                try
                {
                    this.Precision = (int)ChannelDataRow[ChannelTableControl.FieldName.Precision.ToString()];
                    // A negative stored precision is clamped to 0 so FormatValue never builds
                    // something like "F-1". A failed read gives 2.
                    if (this.Precision < 0) { this.Precision = 0; }
                }
                catch { this.Precision = 2; }

                try { this.AuxAlarmValue = (double)ChannelDataRow[ChannelTableControl.FieldName.AuxAlarmValue.ToString()]; }
                catch { this.AuxAlarmValue = 0; }
                
                try { this.HourlyAlarmValue = (double)ChannelDataRow[ChannelTableControl.FieldName.HourlyAlarmValue.ToString()]; }
                catch { this.HourlyAlarmValue = 0; }
                
                try { this.DailyAlarmValue = (double)ChannelDataRow[ChannelTableControl.FieldName.DailyAlarmValue.ToString()]; }
                catch { this.DailyAlarmValue = 0; }
                
                // The fallbacks are not all the Init values. A failed FullVoltage read gives 1
                // instead of 2.5, and a failed Multiplier read gives 1 instead of 0.
                try { this.FullVoltage = (double)ChannelDataRow[ChannelTableControl.FieldName.FullVoltage.ToString()]; }
                catch { this.FullVoltage = 1; }
                
                try { this.Multiplier = (double)ChannelDataRow[ChannelTableControl.FieldName.Multiplier.ToString()]; }
                catch { this.Multiplier = 1; }
                
                try { this.OffSet = (double)ChannelDataRow[ChannelTableControl.FieldName.OffSet.ToString()]; }
                catch { this.OffSet = 0; }
                
                try { this.Visible = (bool)ChannelDataRow[ChannelTableControl.FieldName.Visible.ToString()]; }
                catch { this.Visible = true; }
                
                try { this.RealTimeLoc = (int)ChannelDataRow[ChannelTableControl.FieldName.RealTime.ToString()]; }
                catch { this.RealTimeLoc = 0; }
                
                try { this.TableName = ChannelDataRow[ChannelTableControl.FieldName.TableName.ToString()].ToString().Trim(); }
                catch { this.TableName = string.Empty; }
                
                try { this.NewTable = (bool)ChannelDataRow[ChannelTableControl.FieldName.NewTable.ToString()]; }
                catch { this.NewTable = false; }
                
                try { this.DescriptorNumber = (int)ChannelDataRow[ChannelTableControl.FieldName.DescriptorNumber.ToString()]; }
                catch { this.DescriptorNumber = 0; }

                this.ValueTypeString = ChannelDataRow[ChannelTableControl.FieldName.ValueType.ToString()].ToString().Trim();
            }
        }

        public ChannelProcessor(ChannelProcessor CP)
        {
            // Init must run first because it creates the RuleSet list that CopyFrom clears and
            // refills.
            Init();
            CopyFrom(CP);
        }

        //===========================  P U B  L I C   M E T H O D S  ================
        private
       void Init()
        {
            // The list is created only here. Every constructor calls Init, so RuleSet is non-null
            // for CopyFrom, AssignMessageRuleSet and the rule checks.
            RuleSet = new List<ChnlMsgRuleDataControl>();

            this.TableName = string.Empty;
            this.NewTable = false;
            this.ChannelName = string.Empty;
            this.ChannelNumber = 0;
            this.AliasName = string.Empty;
            this.TopHour = false;
            this.Unit = string.Empty;
            this.Precision = 2;
            this.AuxAlarmValue = 0.0;
            this.HourlyAlarmValue = 0.0;
            this.DailyAlarmValue = 0.0;
            // Multiplier starts at 0, so until a row, an INI section or CopyFrom supplies a value,
            // every scaled reading equals OffSet.
            this.Multiplier = 0.0;
            this.OffSet = 0.0;
            // FullVoltage starts at 2.5. CalcChannelValue uses it as a divisor whenever it is
            // above 0.
            this.FullVoltage = 2.5;
            this.Visible = true;
            this.RealTimeValue = 0.0;
            this.RealTimeLoc = 0;
            this.DataType = ChannelValue.CalculatedDataType.SCALAR;
            this.DescriptorNumber = 0;
            this.ValueType = ChannelValue.ValueType.None;

            this.ChartDailyXScale = 0;
            this.ChartHourlyXScale = 0;
            this.ChartAuxXScale = 0;
            this.ChartYScale = 0;
        }
        /// <summary>
        /// The clone is built through the copy constructor. It gets the copied settings and Init
        /// values for everything CopyFrom skips, and it has no calculation buffer or status
        /// validation.
        /// </summary>
        public ChannelProcessor Clone()
        {
            return new ChannelProcessor(this);
        }

        /// <summary>
        /// Copies configuration only. The chart scales, ChartColor, RealTimeValue, the flag, the
        /// pending result, the buffer and the validation control are left unchanged. RuleSet is
        /// cleared and then refilled with CP's entries in their order.
        /// </summary>
        public void CopyFrom(ChannelProcessor CP)
        {
            this.ChannelName = CP.ChannelName;
            this.ChannelNumber = CP.ChannelNumber;
            this.AliasName = CP.AliasName;
            this.DataType = CP.DataType;
            this.TopHour = CP.TopHour;
            this.Unit = CP.Unit;
            this.Precision = CP.Precision;
            this.AuxAlarmValue = CP.AuxAlarmValue;
            this.HourlyAlarmValue = CP.HourlyAlarmValue;
            this.DailyAlarmValue = CP.DailyAlarmValue;
            this.FullVoltage = CP.FullVoltage;
            this.Multiplier = CP.Multiplier;
            this.OffSet = CP.OffSet;
            this.Visible = CP.Visible;
            this.RealTimeLoc = CP.RealTimeLoc;
            this.TableName = CP.TableName;
            this.NewTable = CP.NewTable;
            this.DescriptorNumber = CP.DescriptorNumber;
            this.ValueType = CP.ValueType;

            this.RuleSet.Clear();
            foreach (ChnlMsgRuleDataControl RuleItem in CP.RuleSet)
            {
                this.RuleSet.Add(RuleItem);
            }
        }

        /// <summary>
        /// Prefers the alias. When the alias is blank, it returns ChannelName, which may itself be
        /// empty.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(this.AliasName))
            {
                return this.ChannelName;
            }
            else
            {
                return this.AliasName;
            }
        }

        public void ResetFlag()
        {
            Checked = false;
        }

        public void SetFlag()
        {
            Checked = true;
        }

        public bool IsFlagSet { get { return Checked; } }

        public void SetStatus(string Status)
        {
            this.Status = Status;
        }

        /// <summary>
        /// The formula depends on FullVoltage. When FullVoltage is above 0, the reading is scaled
        /// to volts and then by Multiplier: reading 2048, AnalogFullScale 4096, MaxFullScaleVoltage
        /// 5, FullVoltage 2.5, Multiplier 10 and OffSet 1 give 2048*10*5/2.5/4096 + 1 = 11. When
        /// FullVoltage is 0 or below, AnalogFullScale and MaxFullScaleVoltage are ignored and the
        /// result is reading*Multiplier+OffSet.
        /// </summary>
        public double CalcChannelValue(double AnalogReading, double AnalogFullScale, double MaxFullScaleVoltage)
        {
            double dReading;
            if (FullVoltage <= 0)
            {
                dReading = AnalogReading * Multiplier + OffSet;
            }
            else
            {
                dReading = AnalogReading * Multiplier * MaxFullScaleVoltage / FullVoltage / AnalogFullScale + OffSet;
            }
            return dReading;
        }

        /// <summary>
        /// Stores one scaled reading as the pending result. Max and Min are set to 0 because a
        /// single value has no range. The method returns false and changes nothing when the
        /// timestamp is outside the SQL range.
        /// </summary>
        public bool PushRawValue_AutoMet(DateTime RecordDateTime, double ChannelValue, double AnalogFullScale, 
            double MaxFullScaleVoltage, string Status, bool Outlier)
        {
            if (ValidateSqlDateTime(RecordDateTime))
            {
                this.DataDateTime = RecordDateTime;
                this.Value = CalcChannelValue(ChannelValue, AnalogFullScale, MaxFullScaleVoltage);
                this.Status = Status;
                this.MaxValue = 0;
                this.MinValue = 0;
                this.Outlier = Outlier;
                // Outliers are stored but never checked against the rules. Single readings are
                // always checked under the AuxAvg category.
                if (Outlier == false)
                {
                    CheckMessageRuleSet(DataDateTime, this.Value, this.Status, DataTableType.AuxAvg);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like the AutoMet path, except the value is already in display units and is stored
        /// unchanged.
        /// </summary>
        public bool PushRawValue_DisplayUnit(DateTime RecordDateTime, double ChannelValue, string Status, bool Outlier)
        {
            if (ValidateSqlDateTime(RecordDateTime))
            {
                this.DataDateTime = RecordDateTime;
                this.Value = ChannelValue;
                this.Status = Status;
                this.MaxValue = 0;
                this.MinValue = 0;
                this.Outlier = Outlier;
                if (Outlier == false)
                {
                    CheckMessageRuleSet(DataDateTime, this.Value, this.Status, DataTableType.AuxAvg);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies only the linear transform. For example, raw 12 with Multiplier 0.5 and OffSet -1
        /// gives 5.
        /// </summary>
        public double CalcChannelValueBaseUnit(double RawData)
        {
            double dReading;
            dReading = RawData * Multiplier + OffSet;
            return dReading;
        }

        /// <summary>
        /// The base-unit variant has the same date check, outlier handling and AuxAvg rule check as
        /// the other push methods.
        /// </summary>
        public bool PushRawValue_BaseUnit(DateTime RecordDateTime, double ChannelValue, 
            string Status, bool Outlier)
        {
            if (ValidateSqlDateTime(RecordDateTime))
            {
                this.DataDateTime = RecordDateTime;
                this.Value = CalcChannelValueBaseUnit(ChannelValue);
                this.Status = Status;
                this.MaxValue = 0;
                this.MinValue = 0;
                this.Outlier = Outlier;
                if (Outlier == false)
                {
                    CheckMessageRuleSet(DataDateTime, this.Value, this.Status, DataTableType.AuxAvg);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts a new interval. It creates the buffer on first use and otherwise empties it. It
        /// also zeroes the pending result, so a pop before the next prepare returns an empty
        /// record.
        /// </summary>
        public void ClearCalculationBuffer()
        {
            if (ValueBuffer == null) { ValueBuffer = new ChannelValue(DataType); }
            else { ValueBuffer.Clear(); }

            DataDateTime = DateTime.MinValue;
            Value = 0;
            Outlier = false;
            Status = string.Empty;
            MaxValue = 0;
            MinValue = 0;
        }

        /// <summary>
        /// Copies the pending result into a new record.
        /// </summary>
        public AvgRecData PopCalculatedValue()
        {
            AvgRecData AData = new AvgRecData();
            // The round trip through "yyyy/MM/dd HH:mm:ss" drops fractional seconds. If the parse
            // fails, TryParse leaves DateTime.MinValue in the record.
            DateTime.TryParse(DataDateTime.ToString("yyyy/MM/dd HH:mm:ss"), out AData.DataDateTime);
            AData.Value = Value;
            AData.Status = Status;
            AData.Outlier = Outlier;
            AData.MaxValue = MaxValue;
            AData.MinValue = MinValue;
            return AData;
        }

        public enum StatusOperate
        {
            String,
            UInt32OR
        }

        /// <summary>
        /// A value is added only when its status passes IsValidForCalc, but the status is always
        /// merged, so excluded samples still mark the interval's status. The return value counts
        /// accepted values, not calls.
        /// </summary>
        public int PushValueForCalculation(DateTime RecordDateTime, double ChannelValue, string ChannelStatus, StatusOperate StatusOp)
        {
            if (ValueBuffer == null) { ValueBuffer = new ChannelValue(DataType); }

            if (IsValidForCalc(ChannelStatus))
            {
                ValueBuffer.PushValue(RecordDateTime, ChannelValue);
            }
            ValueBuffer.PushStatus(ChannelStatus, StatusOp);
            return ValueBuffer.Count;
        }

        /// <summary>
        /// Reduces the buffer to the pending result. Rules run only for the DailyAvg, HourlyAvg and
        /// AuxAvg categories; any other category just stores the result.
        /// </summary>
        public bool PrepareCalculatedValue(DataTableType MessageDataCategory, DateTime RecordDateTime)
        {
            if (ValidateSqlDateTime(RecordDateTime))
            {
                this.DataDateTime = RecordDateTime;
                this.Value = GetCalcValue;

                this.Status = GetCalcStatus;
                // When no value was accepted, the record is flagged Outlier and Value, MaxValue
                // and MinValue come back as 0. Unlike the push methods, the rules still run in
                // that case.
                this.Outlier = (GetCalcValueCount == 0);
                this.MaxValue = GetMaxValue;
                this.MinValue = GetMinValue;

                switch (MessageDataCategory)
                {
                    case DataTableType.DailyAvg:
                    case DataTableType.HourlyAvg:
                    case DataTableType.AuxAvg:
                        CheckMessageRuleSet(DataDateTime, this.Value, this.Status, MessageDataCategory);
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// This overload stores a result the caller has already aggregated instead of reading the
        /// buffer. It applies the same date check and rule categories.
        /// </summary>
        public bool PrepareCalculatedValue(DataTableType MessageDataCategory, DateTime RecordDateTime, double ChannelValue, 
            double ChannelMaxValue, double ChannelMinValue, string ChannelStatus, bool ChannelOutlier)
        {
            if (ValidateSqlDateTime(RecordDateTime))
            {
                this.DataDateTime = RecordDateTime;
                this.Value = ChannelValue;

                this.Status = ChannelStatus;
                this.Outlier = ChannelOutlier;
                this.MaxValue = ChannelMaxValue;
                this.MinValue = ChannelMinValue;

                switch (MessageDataCategory)
                {
                    case DataTableType.DailyAvg:
                    case DataTableType.HourlyAvg:
                    case DataTableType.AuxAvg:
                        CheckMessageRuleSet(DataDateTime, this.Value, this.Status, MessageDataCategory);
                        break;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// These getters return 0, or status "B", when no buffer exists yet, so
        /// PrepareCalculatedValue works even before any push.
        /// </summary>
        private double GetCalcValue
        {
            get
            {
                if (ValueBuffer != null)
                {
                    return ValueBuffer.GetCalcValue();
                }
                return 0;
            }
        }

        private double GetMaxValue
        {
            get
            {
                if (ValueBuffer != null)
                {
                    return ValueBuffer.GetMaxValue();
                }
                return 0;
            }
        }

        private double GetMinValue
        {
            get
            {
                if (ValueBuffer != null)
                {
                    return ValueBuffer.GetMinValue();
                }
                return 0;
            }
        }

        private int GetCalcValueCount
        {
            get
            {
                if (ValueBuffer != null)
                {
                    return ValueBuffer.Count;
                }
                return 0;
            }
        }

        private string GetCalcStatus
        {
            get
            {
                if (ValueBuffer != null)
                {
                    return ValueBuffer.GetCalcStatus();
                }
                else
                {
                    // "B" equals ChannelStatusValidation.BadData, so an interval with no buffer is
                    // reported with that status.
                    return 'B'.ToString();
                }
            }
        }

        private bool IsValidForCalc(string Status)
        {
            // With no validation control, every status is accepted.
            if (StatusValidationCtrl == null) { return true; }
            return StatusValidationCtrl.ValidStatusValueAvg(Status);
        }

        private bool IsValidForGraphis(string Status)
        {
            if (StatusValidationCtrl == null) { return true; }
            return StatusValidationCtrl.ValidStatusValueGraphix(Status);
        }

        /// <summary>
        /// Replaces any earlier control. ChannelStatusValidation splits the two exclusion strings.
        /// </summary>
        public void GenerateValidateControl(LoggerModelType LoggerType, string ExcludeFromCalc, string ExcludeFromGraphix)
        {
            StatusValidationCtrl = new ChannelStatusValidation(LoggerType, ExcludeFromCalc, ExcludeFromGraphix);
        }

        //================   S U P P O R T S  ===========================
        public static bool ValidateSqlDateTime(DateTime DataDateTime)
        {
            // Both bounds are inclusive. The DateTime.MinValue left by ClearCalculationBuffer
            // fails this check.
            return ((DataDateTime >= MinDateTime) && (DataDateTime <= MaxDateTime));
        }

        /// <summary>
        /// Writes the settings under Section in the same key order that PopIniRecord reads them
        /// back.
        /// </summary>
        public void PushIniRecord(AsciiIniControl IniCtrl, string Section)
        {
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.ChannelName.ToString(), ChannelName);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.ChannelNumber.ToString(), ChannelNumber);
            // As a side effect on the instance itself, a blank AliasName is replaced by
            // ChannelName before it is written.
            if (string.IsNullOrWhiteSpace(AliasName)) { AliasName = ChannelName; }
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.AliasName.ToString(), AliasName);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.DataType.ToString(), DataTypeString);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.TopHour.ToString(), TopHour);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.Unit.ToString(), Unit);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.Precision.ToString(), Precision);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.AuxAlarmValue.ToString(), AuxAlarmValue);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.HourlyAlarmValue.ToString(), HourlyAlarmValue);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.DailyAlarmValue.ToString(), DailyAlarmValue);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.Multiplier.ToString(), Multiplier);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.OffSet.ToString(), OffSet);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.FullVoltage.ToString(), FullVoltage);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.Visible.ToString(), Visible);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.RealTime.ToString(), RealTimeLoc);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.TableName.ToString(), TableName);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.NewTable.ToString(), NewTable);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.DescriptorNumber.ToString(), DescriptorNumber);
            IniCtrl.PushIniRecord(Section, ChannelTableControl.FieldName.ValueType.ToString(), ValueTypeString);
        }

        /// <summary>
        /// Reads each key and passes the current value along with it. DataType and ValueType go
        /// through the string setters, so unrecognised text resets them as those setters describe.
        /// On any exception the method returns false, and fields read before the failing key keep
        /// their new values.
        /// </summary>
        public bool PopIniRecord(AsciiIniControl IniCtrl, string Section)
        {
            bool Result = false;

            try
            {
                ChannelName = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.ChannelName.ToString(), ChannelName);
                ChannelNumber = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.ChannelNumber.ToString(), ChannelNumber);
                AliasName = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.AliasName.ToString(), AliasName);
                DataTypeString = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.DataType.ToString(), DataTypeString);
                TopHour = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.TopHour.ToString(), TopHour);
                Unit = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.Unit.ToString(), Unit);
                Precision = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.Precision.ToString(), Precision);
                AuxAlarmValue = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.AuxAlarmValue.ToString(), AuxAlarmValue);
                HourlyAlarmValue = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.HourlyAlarmValue.ToString(), HourlyAlarmValue);
                DailyAlarmValue = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.DailyAlarmValue.ToString(), DailyAlarmValue);
                Multiplier = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.Multiplier.ToString(), Multiplier);
                OffSet = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.OffSet.ToString(), OffSet);
                FullVoltage = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.FullVoltage.ToString(), FullVoltage);
                Visible = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.Visible.ToString(), Visible);
                RealTimeLoc = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.RealTime.ToString(), RealTimeLoc);
                TableName = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.TableName.ToString(), TableName);
                NewTable = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.NewTable.ToString(), NewTable);
                DescriptorNumber = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.DescriptorNumber.ToString(), DescriptorNumber);
                ValueTypeString = IniCtrl.PopIniRecord(Section, ChannelTableControl.FieldName.ValueType.ToString(), ValueTypeString);
                Result = true;
            }
            catch
            {
                Result = false;
            }
            return Result;
        }
        //-----------------------  M E S S A G E   R U L E S  -------------------------------------
        public List<ChnlMsgRuleDataControl> RuleSet { get; private set; }
        public bool IsTriggered { get; private set; }

        /// <summary>
        /// Keeps only rules whose ParentID equals TableName, so TableName must be set before this
        /// call. The parameter shadows the property, which is why the target list is written as
        /// this.RuleSet.
        /// </summary>
        public void AssignMessageRuleSet(ChnlMsgRuleDataList RuleSet)
        {
            this.RuleSet.Clear();
            foreach (ChnlMsgRuleDataControl Rule in RuleSet)
            {
                if (Rule.ParentID == this.TableName)
                {
                    this.RuleSet.Add(Rule);
                }
            }
        }

        /// <summary>
        /// CheckMessageRuleSet can only raise IsTriggered, never lower it. The flag therefore stays
        /// true across records until this method clears it and resets every rule.
        /// </summary>
        public void ResetMessageRuleSet()
        {
            IsTriggered = false; //======================  R E S E T  HERE
            foreach (ChnlMsgRuleDataControl Rule in this.RuleSet)
            {
                Rule.ResetRule();
            } //=============================
        }

        /// <summary>
        /// Every rule is evaluated even after an earlier one has triggered, because the call comes
        /// before the OR. The channel flag ends up true if any rule reports triggered.
        /// </summary>
        private void CheckMessageRuleSet(DateTime DataDateTime, double DataValue, string DataStatus, DataTableType DataCategory)
        {
            foreach (ChnlMsgRuleDataControl Rule in this.RuleSet)
            {
                Rule.CheckMessageRuleSet(DataDateTime, DataValue, DataStatus, DataCategory);
                IsTriggered = IsTriggered || Rule.IsTriggered; //======================  T R I G G E R  HERE
            }
        }
    }

    /// <summary>
    /// The members are public fields rather than properties so PopCalculatedValue can pass
    /// DataDateTime as an out argument.
    /// </summary>
    public class AvgRecData
    {
        public DateTime DataDateTime;
        public double Value;
        public bool Outlier;
        public double MaxValue;
        public double MinValue;
        public string Status;
    }

    /// <summary>
    /// A running accumulator for one interval. PushValue updates the sums and extremes, PushStatus
    /// merges statuses, and GetCalcValue reduces them according to DataType. Clear resets
    /// everything.
    /// </summary>
    public class ChannelValue
    {
        public enum CalculatedDataType
        {
            SCALAR,
            VECTOR,
            TOTAL,
            DEVIATION,
            GUST,
            MIN,
            MAX,
            OR,
            NO
        }

        /// <summary>
        /// Returns the stored byte size of each type. None, UNUSED and any unlisted value give 0,
        /// and ADC12 takes 2 bytes.
        /// </summary>
        public static int ValueTypeLength(ValueType ValueType)
        {
            switch (ValueType)
            {
                case ValueType.ADC12:
                case ValueType.UINT16:
                case ValueType.INT16:
                case ValueType.ADC16:
                    return (2);

                case ValueType.DATE:
                case ValueType.TIME:
                case ValueType.INT32:
                case ValueType.UINT32:
                case ValueType.DATETIME:
                    return (4);

                case ValueType.FLOAT:
                    return (4);

                case ValueType.UINT8:
                    return (1);

                case ValueType.INT64:
                case ValueType.UINT64:
                case ValueType.DOUBLE:
                    return (8);

                case ValueType.DECIMAL:
                    return (16);

                default:
                    return (0);
            }
        }

        public enum ValueType
        {
            None = 0x1,
            DECIMAL = 0x2,
            DOUBLE = 0x3,
            FLOAT = 0x4,
            UINT8 = 0x5,
            UINT16 = 0x6,
            UINT32 = 0x7,
            UINT64 = 0x8,
            INT16 = 0x9,
            INT32 = 0xA,
            INT64 = 0xB,
            DATE = 0xC,
            TIME = 0xD,
            DATETIME = 0xE,
            UNUSED = 0xF,
            ADC12 = 0xFFF,
            ADC16 = 0xFFFF
        }

        /// <summary>
        /// SinSumValue holds the sine sum for VECTOR and the sum of squares for DEVIATION.
        /// </summary>
        private double SumValue = 0.0;
        private double SinSumValue = 0.0;
        private double CosSumValue = 0.0;
        private int DataCount = 0;
        /// <summary>
        /// OrValue accumulates the bits for the OR type.
        /// </summary>
        private UInt64 OrValue = 0;
        private string StringStatus;
        private UInt32 UInt32Status = 0;
        private ChannelProcessor.StatusOperate StatusOp;
        private double MaxValue;
        private double MinValue ;
        private double LastValue;
        private DateTime MaxDateTime;
        private DateTime MinDateTime;
        private ChannelValue.CalculatedDataType DataType;

        public int Count { get { return DataCount; } }

        public ChannelValue(ChannelValue.CalculatedDataType Type)
        {
            DataType = Type;
            Clear();
        }

        public void Clear()
        {
            LastValue = 0.0;
            SumValue = 0.0;
            SinSumValue = 0.0;
            CosSumValue = 0.0;
            OrValue = 0;
            DataCount = 0;
            StringStatus = string.Empty;
            UInt32Status = 0;
            StatusOp = ChannelProcessor.StatusOperate.String;
            // These are sentinels: the first PushValue replaces both extremes, since any finite
            // value lies between them. GetMaxValue and GetMinValue report 0 instead of the
            // sentinels while the buffer is empty.
            MaxValue = Double.MinValue;
            MinValue = Double.MaxValue;
            MaxDateTime = DateTime.MinValue;
            MinDateTime = DateTime.MaxValue;
        }

        /// <summary>
        /// In String mode, each distinct character is kept once in first-seen order, so "BP" then
        /// "PC" gives "BPC". In UInt32OR mode, numbers are ORed, so "1" then "4" gives "5", and
        /// text that does not parse is ignored. GetCalcStatus uses the mode from the latest call.
        /// </summary>
        public void PushStatus(string Value, ChannelProcessor.StatusOperate StatusOp)
        {
            UInt32 TempUInt32 = 0;

            this.StatusOp = StatusOp;
            Value = Value.Trim();
            switch (StatusOp)
            {
                case ChannelProcessor.StatusOperate.String:
                    for (int i = 0; i < Value.Length; i++)
                    {
                        if (StringStatus.IndexOf(Value[i]) < 0) { StringStatus += Value[i].ToString(); } 
                    }
                    break;

                case ChannelProcessor.StatusOperate.UInt32OR:
                    if (UInt32.TryParse(Value, out TempUInt32)) { UInt32Status |= TempUInt32; }
                    break;
            }
        }
         
        public void PushValue(DateTime DataDateTime, double Value)
        {
            // LastValue is kept for the NO type, which reports the most recent value.
            this.LastValue = Value;
            // The strict comparisons keep the earliest timestamp when an equal extreme repeats.
            if (Value > MaxValue)
            {
                MaxDateTime = DataDateTime;
                MaxValue = Value;
            }
            if (Value < MinValue)
            {
                MinDateTime = DataDateTime;
                MinValue = Value;
            }
            DataCount++;
            SumValue += Value;
            switch (DataType)
            {
                case ChannelValue.CalculatedDataType.VECTOR:
                    // Angles in degrees are summed as sines and cosines so directions average
                    // across the wrap. For example, 350 and 10 give a direction near 0 instead of
                    // the plain mean of 180.
                    SinSumValue += Math.Sin(Value * Math.PI / 180);
                    CosSumValue += Math.Cos(Value * Math.PI / 180);
                    break;

                case ChannelValue.CalculatedDataType.DEVIATION:
                    SinSumValue += (Value * Value);
                    break;

                case ChannelValue.CalculatedDataType.OR:
                    // The cast truncates the fraction, so 5.7 contributes 5 to the OR.
                    UInt64 TempULong = (UInt64)Value;
                    OrValue = OrValue | TempULong;
                    break;
            }
        }

        /// <summary>
        /// An empty buffer returns 0 for every type. DEVIATION returns the square root of the mean
        /// of squares, so 3 and 4 give sqrt(25/2) ≈ 3.54. GUST and MAX both return the largest
        /// value, and TOTAL returns the plain sum.
        /// </summary>
        public double GetCalcValue()
        {
            if (DataCount == 0) { return 0; }
            switch (DataType)
            {
                case ChannelValue.CalculatedDataType.DEVIATION:
                    return Math.Sqrt(SinSumValue / DataCount);

                case ChannelValue.CalculatedDataType.GUST:
                    return MaxValue;

                case ChannelValue.CalculatedDataType.MAX:
                    return MaxValue;

                case ChannelValue.CalculatedDataType.MIN:
                    return MinValue;

                case ChannelValue.CalculatedDataType.SCALAR:
                    return SumValue / DataCount;

                case ChannelValue.CalculatedDataType.TOTAL:
                    return SumValue;

                case ChannelValue.CalculatedDataType.VECTOR:
                    // The two trigonometric sums are passed to the library routine, which produces
                    // the angle.
                    return AccessoryLibrary.GetAngleInDegree(SinSumValue, CosSumValue);

                case ChannelValue.CalculatedDataType.OR:
                    return OrValue;

                case ChannelValue.CalculatedDataType.NO:
                    return LastValue;

                default:
                    return SumValue / DataCount;
            }
        }

        public string GetCalcStatus()
        {
            // The format follows the mode of the last PushStatus. After Clear the mode is String,
            // so an empty buffer gives an empty status.
            if (StatusOp == ChannelProcessor.StatusOperate.UInt32OR)
            {
                return UInt32Status.ToString();
            }
            else
            {
                return StringStatus;
            }
        }

        /// <summary>
        /// Returns 0 when the buffer is empty instead of the Double.MinValue sentinel.
        /// </summary>
        public double GetMaxValue()
        {
            if (DataCount == 0)
            {
                return 0;
            }
            return MaxValue;
        }

        public double GetMinValue()
        {
            if (DataCount == 0)
            {
                return 0;
            }
            return MinValue;
        }
    }
}
