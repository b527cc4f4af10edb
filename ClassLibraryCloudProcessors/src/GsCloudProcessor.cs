using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using Newtonsoft.Json;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// Reads a component (the unit, by serial number) of the GroveStreams cloud: its streams become
  /// the field list and its time zone is reported back; then the feed of each requested stream for
  /// the period is fetched into that stream's GsCloudFieldDef.
  /// </summary>
  public class GsCloudProcessor : CloudProcessor0000
  {
    private const string BaseURI = "https://grovestreams.com/api/";

    public event EventHandler<EventArgsOnMessage> OnMessage;

    private string _TimeZoneID = string.Empty;
    public string TimeZoneID { get { return _TimeZoneID; } }

    private long _TimeZoneOffsetInMilliSecond;
    /// <summary>
    /// Station time minus UTC; given by the caller, replaced by the component's own time zone
    /// when the cloud reports one that this machine knows
    /// </summary>
    public long TimeZoneOffsetInMilliSecond { get { return _TimeZoneOffsetInMilliSecond; } }

    private volatile bool IsInterrupted = false;


    public GsCloudProcessor( string SerialNumber, string ApiKey, long TimeZoneOffsetInMilliSecond )
      : base( SerialNumber, ApiKey )
    {
      _TimeZoneOffsetInMilliSecond = TimeZoneOffsetInMilliSecond;
    }


    public void ResetJob()
    {
      IsInterrupted = false;
    }

    /// <summary>
    /// A running RetrieveData stops before its next stream
    /// </summary>
    public void InterruptJob()
    {
      IsInterrupted = true;
    }


    private void ExecOnMessage( string Message )
    {
      if (OnMessage != null) OnMessage( this, new EventArgsOnMessage( Message ) );
    }


    /// <summary>
    /// Get the stream of an URI (http request); empty on any failure, with the message in
    /// _ErrMessage
    /// </summary>
    private string GetStream( string URI )
    {
      string DataStream = string.Empty;
      _ErrMessage = string.Empty;
      try
      {
        _URI = URI;
        ExecOnURI();

        HttpWebRequest request = WebRequest.Create( _URI ) as HttpWebRequest;
        using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
        {
          StreamReader reader = new StreamReader( response.GetResponseStream() );
          DataStream = reader.ReadToEnd();
        }
      }
      catch (Exception ex)
      {
        _ErrMessage = ex.Message;
      }
      return DataStream;
    }


    #region Json

    /// <summary>
    /// Json component (data model) parse object classes
    /// </summary>
    internal class JsonComponent
    {
      internal class Unit
      {
        public string symbol { get; set; }
      }

      internal class Stream
      {
        public string id { get; set; }
        public string name { get; set; }
        public string valueType { get; set; }
        public string rollupMethod { get; set; }
        public Unit unit { get; set; }
      }

      internal class Component
      {
        public string id { get; set; }
        public string name { get; set; }
        public string timeZoneId { get; set; }
        public List<Stream> stream { get; set; }
      }

      internal class RootObject
      {
        public Component component { get; set; }
      }
    }

    /// <summary>
    /// Json feed (data record) parse object classes; time holds ms after UtcDateTimeZero
    /// </summary>
    internal class JsonFeed
    {
      internal class Stream
      {
        public List<string> data { get; set; }
        public List<double> time { get; set; }
      }

      internal class Component
      {
        public List<Stream> stream { get; set; }
      }

      internal class Feed
      {
        public List<Component> component { get; set; }
      }

      internal class RootObject
      {
        public Feed feed { get; set; }
      }
    }
    #endregion // Json


    /// <summary>
    /// Get the stream definitions of the component; null when the cloud gives none, with the reason
    /// in ErrMessage
    /// </summary>
    public List<GsCloudFieldDef> RetrieveChannelInfo()
    {
      _DataModelStream = GetStream( BaseURI + "comp/" + Uri.EscapeDataString( SerialNumber ) + "?api_key=" + ApiKey );
      ExecOnDataModel();
      if (string.IsNullOrEmpty( _DataModelStream ))
      {
        return null;
      }

      try
      {
        JsonComponent.RootObject RootObj = JsonConvert.DeserializeObject<JsonComponent.RootObject>( _DataModelStream );

        SetTimeZone( RootObj.component.timeZoneId );

        List<GsCloudFieldDef> FieldList = new List<GsCloudFieldDef>();
        foreach (JsonComponent.Stream Item in RootObj.component.stream)
        {
          string Unit = (Item.unit != null) ? Item.unit.symbol : string.Empty;
          FieldList.Add( new GsCloudFieldDef( Item.id, Item.name, Item.valueType, Unit, Item.rollupMethod, true ) );
        }
        return FieldList;
      }
      catch (Exception ex)
      {
        // A component without streams lands here too
        _ErrMessage = ex.Message;
        return null;
      }
    }


    /// <summary>
    /// Take the component's time zone; an id this machine does not know keeps the given offset
    /// </summary>
    private void SetTimeZone( string TimeZoneId )
    {
      if (string.IsNullOrEmpty( TimeZoneId ))
      {
        return;
      }
      _TimeZoneID = TimeZoneId;
      try
      {
        TimeZoneInfo Zone = TimeZoneInfo.FindSystemTimeZoneById( TimeZoneId );
        _TimeZoneOffsetInMilliSecond = (long)Zone.GetUtcOffset( DateTime.UtcNow ).TotalMilliseconds;
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// Fetch the records of the period (station times) for each field into its TimeList/DataList.
    /// PrimaryField is set to the index of the field with the most records, whose times lead the
    /// rows. Returns false on the first stream that fails, or when interrupted.
    /// </summary>
    public bool RetrieveData( DateTime BeginDateTime, DateTime EndDateTime, List<GsCloudFieldDef> FieldList, ref int PrimaryField )
    {
      _ErrMessage = string.Empty;
      _RecordCount = 0;
      PrimaryField = -1;

      if ((FieldList == null) || (FieldList.Count == 0))
      {
        _ErrMessage = "No Channel Selected";
        return false;
      }

      // Station time to ms after UtcDateTimeZero
      long Begin = (long)(BeginDateTime - UtcDateTimeZero).TotalMilliseconds - _TimeZoneOffsetInMilliSecond;
      long End = (long)(EndDateTime - UtcDateTimeZero).TotalMilliseconds - _TimeZoneOffsetInMilliSecond;

      for (int Idx = 0; Idx < FieldList.Count; Idx++)
      {
        if (IsInterrupted)
        {
          _ErrMessage = "Interrupted";
          return false;
        }

        GsCloudFieldDef Field = FieldList[Idx];
        Field.TimeList.Clear();
        Field.DataList.Clear();

        _DataRecordStream = GetStream( BaseURI + "comp/" + Uri.EscapeDataString( SerialNumber ) + "/stream/" + Uri.EscapeDataString( Field.FieldId ) +
          "/feed?sd=" + Begin.ToString() + "&ed=" + End.ToString() + "&api_key=" + ApiKey );
        ExecOnDataRecord();

        if (string.IsNullOrEmpty( _DataRecordStream ))
        {
          return false;
        }

        try
        {
          JsonFeed.RootObject RootObj = JsonConvert.DeserializeObject<JsonFeed.RootObject>( _DataRecordStream );
          foreach (JsonFeed.Component Comp in RootObj.feed.component)
          {
            foreach (JsonFeed.Stream Stream in Comp.stream)
            {
              // Times and values pair up by index; extra entries of either list are dropped
              for (int i = 0; (i < Stream.time.Count) && (i < Stream.data.Count); i++)
              {
                DateTime StationTime = UtcDateTimeZero.AddMilliseconds( Stream.time[i] + _TimeZoneOffsetInMilliSecond );
                Field.TimeList.Add( DateTime.SpecifyKind( StationTime, DateTimeKind.Unspecified ) );
                Field.DataList.Add( Stream.data[i] );
              }
            }
          }
        }
        catch (Exception ex)
        {
          _ErrMessage = ex.Message;
          return false;
        }

        ExecOnMessage( Field.FieldId + ": " + Field.TimeList.Count.ToString() + " records" );
        _RecordCount += Field.TimeList.Count;

        if ((PrimaryField < 0) || (Field.TimeList.Count > FieldList[PrimaryField].TimeList.Count))
        {
          PrimaryField = Idx;
        }
      }
      return true;
    }
  }
}
