using System;

using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Channel message item data
    /// </summary>
    public class ChnlMsgItemData
    {
        /// <summary>
        /// Data date time
        /// </summary>
        public DateTime DataDateTime { get; private set; }
        /// <summary>
        /// Data value
        /// </summary>
        public double DataValue { get; private set; }
        /// <summary>
        /// Data status
        /// </summary>
        public string DataStatus { get; private set; }
        /// <summary>
        /// Data table type
        /// </summary>
        public DataTableType DataType { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DataType"></param>
        /// <param name="DataDateTime"></param>
        /// <param name="DataValue"></param>
        /// <param name="DataStatus"></param>
        public ChnlMsgItemData(DataTableType DataType, DateTime DataDateTime, double DataValue, string DataStatus)
        {
            // All values are set once here and the private setters keep the item fixed after it is
            // built.
            this.DataType = DataType;
            this.DataDateTime = DataDateTime;
            this.DataValue = DataValue;
            // DataStatus is stored as given, so null or an empty string can reach readers
            // unchanged.
            this.DataStatus = DataStatus;
        }
    }
}
