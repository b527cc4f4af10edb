using System;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// A cloud that turns the sensor records of a period into a CSV file
  /// </summary>
  public interface InterfaceDortevikCloud
  {
    int GetCsvData( string CsvFileName, Object BeginDateTime, Object EndDateTime, bool DaylightSaving );

    string ErrMessage { get; }

    int RecordCount { get; }
  }
}
