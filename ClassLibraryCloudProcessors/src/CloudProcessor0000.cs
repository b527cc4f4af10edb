using System;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// Base of the cloud processors: keeps the unit's serial number and API key, the last request's
  /// URI, streams, paging token and error, and raises an event at each step so a caller (e.g. a
  /// debug form) can show them.
  /// </summary>
  public class CloudProcessor0000
  {
    /// <summary>
    /// Cloud times are milliseconds after this moment (same value as AccessoryLibrary.UtcDateTimeZero)
    /// </summary>
    protected static readonly DateTime UtcDateTimeZero = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

    /// <summary>
    /// Time column format of the CSV (same as AccessoryLibrary.FormatAnsiDateHourMinuteSecond)
    /// </summary>
    protected const string AnsiDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// A data model whose first field has this name carries the record time itself
    /// </summary>
    protected const string TimeTagFieldName = "DateTime";


    private string _SerialNumber = string.Empty;
    public string SerialNumber { get { return _SerialNumber; } }

    private string _ApiKey = string.Empty;
    public string ApiKey { get { return _ApiKey; } }

    protected string _ErrMessage = string.Empty;
    public string ErrMessage { get { return _ErrMessage; } }

    protected string _URI = string.Empty;
    public string URI { get { return _URI; } }

    protected string _DataModelID = string.Empty;
    public string DataModelID { get { return _DataModelID; } }

    protected string _DataModelStream = string.Empty;
    public string DataModelStream { get { return _DataModelStream; } }

    protected string _DataRecordStream = string.Empty;
    public string DataRecordStream { get { return _DataRecordStream; } }

    protected string _NextToken = string.Empty;
    public string NextToken { get { return _NextToken; } }

    protected int _RecordCount = 0;
    public int RecordCount { get { return _RecordCount; } }

    protected DateTime _FirstRecordDateTime = DateTime.MinValue;
    public DateTime FirstRecordDateTime { get { return _FirstRecordDateTime; } }

    protected DateTime _LastRecordDateTime = DateTime.MinValue;
    public DateTime LastRecordDateTime { get { return _LastRecordDateTime; } }


    public event EventHandler OnURI;
    public event EventHandler OnDataModelID;
    public event EventHandler OnDataModel;
    public event EventHandler OnDataRecord;
    public event EventHandler OnNextToken;


    public CloudProcessor0000( string SerialNumber, string ApiKey )
    {
      _SerialNumber = SerialNumber;
      _ApiKey = ApiKey;
    }


    protected void ExecOnURI()
    {
      if (OnURI != null) OnURI( this, EventArgs.Empty );
    }

    protected void ExecOnDataModelID()
    {
      if (OnDataModelID != null) OnDataModelID( this, EventArgs.Empty );
    }

    protected void ExecOnDataModel()
    {
      if (OnDataModel != null) OnDataModel( this, EventArgs.Empty );
    }

    protected void ExecOnDataRecord()
    {
      if (OnDataRecord != null) OnDataRecord( this, EventArgs.Empty );
    }

    protected void ExecOnNextToken()
    {
      if (OnNextToken != null) OnNextToken( this, EventArgs.Empty );
    }


    /// <summary>
    /// Create CSV data file for the period, returning the number of records; a processor without a
    /// cloud of its own writes nothing and returns 0
    /// </summary>
    public virtual int GetCsvData( string CsvFileName, Object BeginDateTime, Object EndDateTime, bool DaylightSaving )
    {
      _ErrMessage = string.Empty;
      _RecordCount = 0;
      return _RecordCount;
    }
  }
}
