/*
 * Event data naming a station code and a DataTableType, both set at construction and read-only
 * afterwards.
 */
namespace ClassLibraryGenericDataBase
{
    using System;

    public class DataTableChangedEventArgs : EventArgs
    {
        public DataTableChangedEventArgs(string StationCode, DataTableType DataTableType)
        {
            this.DataTableType = DataTableType;
            this.StationCode = StationCode;
        }

        public DataTableType DataTableType { get; private set; }

        public string StationCode { get; private set; }
    }
}
