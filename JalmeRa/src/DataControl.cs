/*
 * Wraps one named cell value and classifies it by runtime type as string, DateTime, TimeSpan or
 * numeric, flagging whether a date or span value counts as valid.
 */
using System;

namespace JalmeRa
{
    public class DataControl
    {
        public enum DataType
        {
            DateTime,
            TimeSpan,
            String,
            Numeric
        }

        public string ColumnName;
        public object Value;
        public DataType Type;
        public bool ValidDateTime;

        public DataControl(string ColumnName, object Value)
        {
            this.ColumnName = ColumnName;
            this.Value = Value;
            if (this.Value is string)
            {
                Type = DataType.String;
                ValidDateTime = false;
            }
            else if (this.Value is DateTime)
            {
                Type = DataType.DateTime;
                // A DateTime is valid only when strictly later than UtilityFunc.BaseDateTime; an
                // equal or earlier value gives false.
                TimeSpan span = (DateTime)Value - UtilityFunc.BaseDateTime;
                ValidDateTime = span.TotalSeconds > 0;
            }
            else if (this.Value is TimeSpan)
            {
                Type = DataType.TimeSpan;
                // Zero or negative spans are invalid.
                ValidDateTime = ((TimeSpan)Value).TotalSeconds > 0;
            }
            else
            {
                // Anything else, including null, is classed Numeric.
                Type = DataType.Numeric;
                ValidDateTime = false;
            }
        }
    }
}
