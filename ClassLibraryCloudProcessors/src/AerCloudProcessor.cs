using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// Fetches the container's data model id, then the data model, then pages of records, and writes
  /// them to CSV oldest first.
  /// </summary>
  public class AerCloudProcessor : CloudProcessor0000, InterfaceDortevikCloud
  {


    public AerCloudProcessor( string SerialNumber, string ApiKey )
      : base( SerialNumber, ApiKey )
    {

    }


    #region Data Stream Get

    /// <summary>
    /// Get Data Model Id (http request)
    /// </summary>
    private string GetDataModelIdStream( string SerialNumber, string ApiKey )
    {
      // Returns an empty string on any failure, with the message in _ErrMessage; GetCsvData treats
      // empty as a stop.
      string DataStream = string.Empty;
      _ErrMessage = string.Empty;

      try
      {
        _URI = "https://api.aercloud.aeris.com/v1/ACCOUNT_ID/containers/" + SerialNumber + "?apiKey=" + ApiKey;

        // Create the web request
        HttpWebRequest request = WebRequest.Create( _URI ) as HttpWebRequest;

        // Get response
        using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
        {
          // Get the response stream
          StreamReader reader = new StreamReader(response.GetResponseStream() );

          // Read the whole contents and return as a string
          DataStream = reader.ReadToEnd();
        }
      }
      catch (Exception ex)
      {
        _ErrMessage = ex.Message;
      }
      return DataStream;
    }


    /// <summary>
    /// Get the sensor data model
    /// </summary>
    private string GetDataModelStream( string ModelId, string ApiKey )
    {
      string DataStream = string.Empty;
      _ErrMessage = string.Empty;
      try
      {
        // Save URI to _URI for DebugForm
        _URI = "https://api.aercloud.aeris.com/v1/ACCOUNT_ID/scls/dataModels/" + ModelId + "?apiKey=" + ApiKey;

        // Create the web request
        HttpWebRequest request = WebRequest.Create( _URI ) as HttpWebRequest;

        // Get response
        using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
        {
          // Get the response stream
          StreamReader reader = new StreamReader(response.GetResponseStream() );

          // Read the whole contents and return as a string
          DataStream = reader.ReadToEnd();
        }
      }
      catch (Exception ex)
      {
        _ErrMessage = ex.Message;
      }
      return DataStream;
    }


    /// <summary>
    /// Get sensor data data (http requested json)
    /// </summary>
    private string GetDataRecordStream( string SerialNumber, string ApiKey, Object BeginDateTime, Object EndDateTime, Object NextToken )
    {
      string DataStream = string.Empty;
      _ErrMessage = string.Empty;
      try
      {
        // Save URI to _URI for DebugForm
        _URI = "https://api.aercloud.aeris.com/v1/ACCOUNT_ID/scls/" + SerialNumber + "/containers/" + SerialNumber + "/contentInstances?apiKey=" + ApiKey;

        // Next Token
        if (NextToken is string)
        {
          // Only a string token is appended; the first page passes null.
          _URI += "&nextToken=" + (string)NextToken;
        }

        // Make UTC based date string
        if (BeginDateTime is DateTime)
        {
          // Milliseconds after UtcDateTimeZero, with the fraction cut off by the Int64 cast; e.g.
          // 1500.9 ms after it gives createdAfter=1500. ToUniversalTime treats an Unspecified kind
          // as local.
          double TimeInMilliseconds = (((DateTime)BeginDateTime).ToUniversalTime() - UtcDateTimeZero).TotalMilliseconds;
          _URI += "&createdAfter=" + ((Int64)TimeInMilliseconds).ToString();
        }

        // Make UTC based date string
        if (EndDateTime is DateTime)
        {
          // Same conversion for the upper bound.
          double TimeInMilliseconds = (((DateTime)EndDateTime).ToUniversalTime() - UtcDateTimeZero).TotalMilliseconds;
          _URI += "&createdBefore=" + ((Int64)TimeInMilliseconds).ToString();
        }

        // Execute Event handler
        ExecOnURI();

        // Create the web request
        HttpWebRequest request = WebRequest.Create( _URI ) as HttpWebRequest;

        // Get response
        using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
        {
          // Get the response stream
          StreamReader reader = new StreamReader(response.GetResponseStream() );

          // Read the whole contents and return as a string
          DataStream = reader.ReadToEnd();
        }
      }
      catch (Exception ex)
      {
        _ErrMessage = ex.Message;
      }
      return DataStream;
    }
    #endregion // Data Stream Get



    #region Json

    /// <summary>
    /// Json data parsers
    /// Referecence: http://json2csharp.com/
    /// </summary>
    internal class JsonDataModelId
    {
      internal class RootObject
      {
        public string id { get; set; }
        public string sclDataModelId { get; set; }
        public double creationTime { get; set; }
        public double lastModifiedTime { get; set; }
      }

      /// <summary>
      /// Empty input gives an empty id; a body without sclDataModelId gives null, which GetCsvData
      /// also treats as missing.
      /// </summary>
      public static string ParseDataModelId( string DataStream )
      {
        string Result = string.Empty;
        if (!string.IsNullOrEmpty( DataStream ))
        {
          JsonDataModelId.RootObject RootObj = JsonConvert.DeserializeObject<RootObject>( DataStream );
          Result = RootObj.sclDataModelId;
        }
        return Result;
      }
    }


    /// <summary>
    /// Json Data Model Parse Object Class (referenced fro json2sharp.com)
    /// </summary>
    internal class JsonDataModel
    {
      internal class Metainfo
      {
        public string uom { get; set; }
      }

      internal class Parameter
      {
        public string name { get; set; }
        public string type { get; set; }
        public bool isIndexed { get; set; }
        public Metainfo metainfo { get; set; }
      }

      internal class SclDataSchema
      {
        public string encoding { get; set; }
        public List<Parameter> parameters { get; set; }
      }

      internal class RootObject
      {
        public string id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public SclDataSchema sclDataSchema { get; set; }
        public double lastModifiedTime { get; set; }
      }

      /// <summary>
      /// Json parser for Data Model parameter (referenced to json2sharp.com)
      /// </summary>
      public static List<JsonFieldDef> ParseToFieldList( string DataStream )
      {
        // Keeps model order, which matters because the record parser and the header check the
        // first field for the time tag.
        List<JsonFieldDef> FieldList = new List<JsonFieldDef>();
        if (!string.IsNullOrEmpty( DataStream ))
        {
          JsonDataModel.RootObject RootObj = JsonConvert.DeserializeObject<RootObject>( DataStream );

          // A model without sclDataSchema, parameters or metainfo throws NullReferenceException
          // here; GetCsvData catches it.
          foreach (JsonDataModel.Parameter Item in RootObj.sclDataSchema.parameters )
          {
            JsonFieldDef Field = new JsonFieldDef(Item.name, Item.type, Item.metainfo.uom );
            // Parameters whose type string names no ValueType are dropped and never appear in the
            // CSV.
            if ( Field.FieldType != JsonFieldDef.ValueType.NONE  )
            {
              FieldList.Add( Field );
            }
          }
        }
        
        return FieldList;
      }
    }

    


    /// <summary>
    /// Json Data Record Parse Object Class (referenced to json2sharp.com)
    /// </summary>
    internal class JsonDataRecord
    {

      internal class Content
      {
        public string contentType { get; set; }
        public string contentTypeBinary { get; set; }
      }

      internal class ContentInstance
      {
        public string id { get; set; }
        public int contentSize { get; set; }
        public double creationTime { get; set; }
        public Content content { get; set; }
      }

      internal class RootObject
      {
        public List<ContentInstance> contentInstances { get; set; }
        public string nextToken { get; set; }
      }



      /// <summary>
      /// Separators of the json items in a data record
      /// </summary>
      private static char[] Separator = {'{', ',','}'};


      /// <summary>
      /// Json parser for Data Record (referenced to json2sharp.com)
      /// </summary>
      private static int ParseField( string Data, List<JsonFieldDef> FieldList )
      {
        // Returns how many fields were found. Splitting on braces and commas cuts any value that
        // contains one of them, and the kept text is raw: for {"temp":21.5,"unit":"C"} temp gets
        // 21.5 and unit gets "C" with its quotes.
        int Result = 0;
        string[] StringArray = Data.Split(Separator );

        foreach ( JsonFieldDef FieldItem in FieldList )
        {
          // Cleared first so a field missing from this record cannot keep the previous record's
          // value.
          FieldItem.Data = "";
          foreach (string StrItem in StringArray )
          {
            // The pattern includes the quotes and colon, so "temp": does not match inside
            // "xtemp":. Only the first match counts, and any space after the colon stays in Data.
            int IdX = StrItem.IndexOf( FieldItem.FieldId );
            if ( IdX >= 0  )
            {
              FieldItem.Data = StrItem.Substring(IdX+FieldItem.FieldId.Length);
              ++Result;
              break;
            }
          }
        }
        return Result;
      }


      public static List<string> ParseToCsvStringList( List<JsonFieldDef> FieldList, string DataStream, ref DateTime FirstRecordDateTime, ref DateTime LastRecordDateTime, ref string NextToken )
      {
        List<string> DataRecord = new List<string>();
        ParseToCsvStringList( DataRecord, FieldList, DataStream, ref FirstRecordDateTime, ref LastRecordDateTime, ref NextToken );
        return DataRecord;
      }


      public static int ParseToCsvStringList( List<string> DataRecord, List<JsonFieldDef> FieldList, string DataStream, ref DateTime FirstRecordDateTime, ref DateTime LastRecordDateTime, ref string NextToken )
      {
        bool IsLastRecord = true;
        // Cleared up front so a null FieldList, or a body with no nextToken, ends the paging loop.
        NextToken = string.Empty;
        if ( FieldList != null )
        {
          // When the first field is named TimeTagFieldName, its value is the record time.
          // Otherwise creationTime, in ms after UtcDateTimeZero, is used and converted to local
          // time.
          bool HasTimeTag = FieldList.Count>0 && FieldList[0].FieldName == TimeTagFieldName;

          
          RootObject RootObj = JsonConvert.DeserializeObject<RootObject>( DataStream );
          foreach (ContentInstance JsonDataInstance in RootObj.contentInstances )
          {
            int ParseCount = ParseField(JsonDataInstance.content.contentTypeBinary, FieldList);
            // Records lacking any model field are skipped entirely.
            if ( ParseCount == FieldList.Count )
            {
              bool bExec = true;

              if ( HasTimeTag )
              {
                // An unparsable time skips the record, and TryParse leaves FirstRecordDateTime at
                // DateTime.MinValue; the ref ends on the last record examined, not necessarily the
                // last one kept.
                bExec = DateTime.TryParse( FieldList[0].Data.Trim().Trim( '"' ), out FirstRecordDateTime );
              }
              else
              {
                FirstRecordDateTime = UtcDateTimeZero.AddMilliseconds( JsonDataInstance.creationTime ).ToLocalTime();
              }

              if ( bExec )
              {
                // Pages arrive newest first, since the CSV is written in reverse, so the first
                // kept record of the call sets LastRecordDateTime.
                if ( IsLastRecord )
                {
                  LastRecordDateTime = FirstRecordDateTime;
                  IsLastRecord = false;
                }
                StringBuilder RecordStr = new StringBuilder();
                // Without a time tag, local time becomes the first column. With one, the row
                // starts with a comma, matching the header's empty first column.
                if ( !HasTimeTag )
                {
                  // if sensor data don't have data tag, add utc data tag
                  RecordStr.Append( FirstRecordDateTime.ToString( AnsiDateTimeFormat ) );
                }
                foreach (JsonFieldDef Item in FieldList )
                {
                  RecordStr.Append("," + Item.Data );
                }
                DataRecord.Add( RecordStr.ToString() );
              }
            }
          }

          NextToken = RootObj.nextToken;
        }

        // Counts every row in DataRecord, including those from earlier pages.
        return DataRecord.Count;
      }
    }

    /// <summary>
    /// Hold the fied definition of sensor items (parsed from DataModel)
    /// </summary>
    internal class JsonFieldDef
    {
      /// <summary>
      /// Value Type
      /// </summary>
      public enum ValueType
      {
        NONE = 0, STRING, FLOAT, INT, BOOL
      }

      private string _FieldName = string.Empty;
      /// <summary>
      /// Access to _FieldName
      /// </summary>
      public string FieldName
      {
        get
        {
          return _FieldName;
        }
      }

      private string _FieldId = string.Empty;
      /// <summary>
      /// Access to _FieldId
      /// </summary>
      public string FieldId
      {
        get
        {
          return _FieldId;
        }
      }


      private ValueType _FieldType = ValueType.NONE;
      /// <summary>
      /// Access to _FieldType
      /// </summary>
      public ValueType FieldType
      {
        get
        {
          return _FieldType;
        }
      }


      private string _FieldUnit = string.Empty;
      /// <summary>
      /// Access to _FieldUnit
      /// </summary>
      public string FieldUnit
      {
        get
        {
          return _FieldUnit;
        }
      }

      /// <summary>
      /// Data of the field
      /// </summary>
      public string Data = string.Empty;

      /// <summary>
      /// Constructor with value type
      /// </summary>
      public JsonFieldDef( string FieldName, ValueType FieldType, string FieldUnit )
      {
        // Save the item name
        _FieldName = FieldName;

        // Make patern to extract data value from json stream
        _FieldId = "\"" + FieldName + "\":";

        // Save the FieldUnit (may null)
        _FieldUnit = FieldUnit;

        // Save data value type
        _FieldType = FieldType;
      }

      /// <summary>
      /// Constructor with string typed value type
      /// </summary>
      public JsonFieldDef( string FieldName, string FieldTypeStr, string FieldUnit )
      {
        // Save the item name
        _FieldName = FieldName;

        // Make patern to extract data value from json stream
        _FieldId = "\"" + _FieldName + "\":";

        // Save the FieldUnit (may null)
        _FieldUnit = FieldUnit;

        // Convert string to value type
        try
        {
          // Names must match case exactly (FLOAT, not float); numeric strings such as "2" also
          // parse. Null or unknown strings fall back to NONE.
          _FieldType = (ValueType)Enum.Parse(typeof(ValueType), FieldTypeStr );
        }
        catch
        {
          _FieldType = ValueType.NONE;
        }
      }
    }
    #endregion // Json


    /// <summary>
    /// Create CSV data file for the period of the sensor deta, returning the number of records
    /// </summary>
    public override int GetCsvData(string CsvFileName, Object BeginDateTime, Object EndDateTime, bool DaylightSaving )
    {
      // Clear whatever last error
      _RecordCount = 0;
      // Returns the row count, 0 when any step finds nothing, or -1 after an exception with
      // _ErrMessage set.
      _ErrMessage = string.Empty;
      _DataModelStream = string.Empty;
      _DataRecordStream = string.Empty;
      _NextToken = string.Empty;
      _DataModelID = string.Empty;

      // First, Create the stream writer, with CloseWhenDone = true
      StreamWriter sw = null;
      try
      {
        bool RetVal = false;

        // Create CSV output file
        if (!string.IsNullOrEmpty( CsvFileName ))
        {
          // Opening with append false truncates any existing file before the first request; if a
          // later fetch fails, the file is left empty. An empty name returns 0 without any
          // request.
          sw = new StreamWriter( CsvFileName, false );
        }
        RetVal = (sw != null);

        // Get Data Model ID stream - move from App1 form2
        if (RetVal)
        {
          _DataModelStream = GetDataModelIdStream( SerialNumber, ApiKey );
          RetVal = !string.IsNullOrEmpty(_DataModelStream);
        }

        // Get Data Model ID, copied from ParseZone 
        if (RetVal)
        {
          _DataModelID = JsonDataModelId.ParseDataModelId( _DataModelStream );

          // Execute on DataModel event handler
          ExecOnDataModelID();

          // The hook above runs even when the id is empty.
          RetVal = !string.IsNullOrEmpty(_DataModelID);
        }

        // Get Data Model stream
        if (RetVal)
        {
          _DataModelStream = GetDataModelStream( _DataModelID, ApiKey );

          // Execute on DataModel event handler
          ExecOnDataModel();
          
          RetVal = !string.IsNullOrEmpty(_DataModelStream);
        }

        // Parse Data Model field
        List<JsonFieldDef> FieldList = null;
        if (RetVal)
        {
          FieldList = JsonDataModel.ParseToFieldList( _DataModelStream );
          // A model with no usable fields stops here; FieldList[0] below relies on Count > 0.
          RetVal = (FieldList != null) && (FieldList.Count > 0);
        }

        if (RetVal)
        {
          // Reverse record order at CSV creation
          // CPE sorts record histories oldest first)
          List<string> DataRecord = new List<string>();

          // Get First Data Recore database
          _DataRecordStream = GetDataRecordStream( SerialNumber, ApiKey, BeginDateTime, EndDateTime, null );

          // Execute OnData
          ExecOnDataRecord();
          
          // If the first record request fails, _NextToken stays empty from the reset above, so
          // only the header is written and 0 is returned.
          if ( !string.IsNullOrEmpty( _DataRecordStream ) )
          {
            // Parse record histories
            JsonDataRecord.ParseToCsvStringList( DataRecord, FieldList, _DataRecordStream, ref _FirstRecordDateTime, ref _LastRecordDateTime, ref _NextToken );
          }

          // Continue while rest exists
          while (!string.IsNullOrEmpty(_NextToken))
          {
            // Execute NextToken - calling before continue
            ExecOnNextToken();

            // Get continued Data Recore database
            _DataRecordStream = GetDataRecordStream( SerialNumber, ApiKey, BeginDateTime, EndDateTime, _NextToken );

            // Execute OnData
            ExecOnDataRecord();
            

            if ( !string.IsNullOrEmpty( _DataRecordStream ) )
            {
              // Parse record histories
              DateTime LastDate = DateTime.Today;
              // Later pages pass a throwaway LastDate, so _LastRecordDateTime keeps the newest
              // time from the first page while _FirstRecordDateTime keeps moving back.
              JsonDataRecord.ParseToCsvStringList( DataRecord, FieldList, _DataRecordStream, ref _FirstRecordDateTime, ref LastDate, ref _NextToken );
            }
            else
            {
              // A failed page stops paging but keeps earlier rows; the return is still the row
              // count while _ErrMessage holds the error.
              break;
            }
          }

          // Make Header record
          StringBuilder HeaderStr = new StringBuilder();
          if ( FieldList[0].FieldName != TimeTagFieldName )
          {
            HeaderStr.Append( "Time" );  // Header for local time tag
          }
          foreach (JsonFieldDef Item in FieldList )
          {
            if ( string.IsNullOrEmpty( Item.FieldUnit ) )
            { 
              HeaderStr.Append("," + Item.FieldName );
            }
            else
            {
              // e.g. field temp with unit C gives the column "temp (C)".
              HeaderStr.Append("," + Item.FieldName + " (" + Item.FieldUnit + ")" );
            }
          }
          sw.WriteLine( HeaderStr.ToString() );

          // First record in file is the last record of CPE
          for (int idx = DataRecord.Count - 1; -1 < idx; --idx)
          {
            // Rows are written in reverse, so the file runs oldest first.
            sw.WriteLine( DataRecord[idx] );
          }

          // Number of records
          _RecordCount = DataRecord.Count;
        }
      }
      catch (Exception ex)
      {
        _ErrMessage = ex.Message;
        _RecordCount = -1;
      }
      finally
      {
        if (sw != null)
        {
          // In finally so the file is closed on every path, including exceptions.
          sw.Close();
          sw.Dispose();
        }
      }
      return _RecordCount;
    }

  }
}
