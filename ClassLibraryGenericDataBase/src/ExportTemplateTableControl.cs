/*
 * Maps export templates between rows of the ExportTemplate database table and
 * ExportTemplateDataControl objects, and also to and from JSON text. The constructor declares the
 * column layout, keyed on TemplateName. LoadRecord, UpdateRecord, DeleteRecord and
 * FillTemplateNameList all read or change the inherited in-memory Table, using Rows.Find on that
 * key, so the Table must first be loaded with its key column, as LoadTable does. LoadRecord turns
 * stored text back into enum values, with a fallback for each, and fills in a default port, while
 * UpdateRecord stores enums by their names so that the two round-trip. The FTP password goes
 * through DoEncrypt on every write to the table or to JSON, and again on every read back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ClassLibraryBase;
using Newtonsoft.Json;

// table to store all export data
namespace ClassLibraryGenericDataBase
{
   public class ExportTemplateTableControl : DataTableControl
   {
      /// <summary>
      /// Fixed seed that DoEncrypt passes to Encrypt.ExecEncrypt. Passwords already stored in the
      /// table or in saved JSON were transformed with this seed, so a different seed would no
      /// longer match them.
      /// </summary>
      private static readonly String Seed = "DORTEVIK";

      public bool LatitudeUseDataChnl = false;
      public bool LongitudeUseDataChnl = false;
      public bool ElevationUseDataChnl = false;

      public String LatitudeChnlName = String.Empty;
      public String LongTitudeChnlName = String.Empty;
      public String ElevationChnlName = String.Empty;

      /// <summary>
      /// The ToString text of each member is the column name, used both in the field definitions
      /// and in every row index below, so renaming a member renames its database column.
      /// </summary>
      public enum FieldName
      {
         TemplateName,
         FolderName,
         SendFileToFTP,
         SendFileToSFTP,

         FtpConnectOption,
         FtpSecurity,

         FtpAddr,
         FtpPort,
         FtpFolder,
         FtpAccountName,
         FtpPassword,

         CsvOutPut,
         CsvFilePrefix,
         CsvFileDateTime,
         CsvFilePostfix,
         CsvFileNameDateTimeSource,

         TableType,

         DataSeparator,
         DecimalPoint,
         DataDateFormat,
         DataDateTimeWithSeparator,
         DataTimeFormat,

         CsvRecordExportRange,
         CsvFileOpenState,
         LastRecordDateTime,
         ChannelNameList,
         ShowChannelName,

         AirNowOutPut,
         AirNowFileCountryCode,
         AirNowFileAgencyCode,
         AirNowFileName,
         AirNowExportAllFieldsInManualMode,
         AirNowExportAllFieldsInAutoMode,
         AirNowTimeZoneOffset,
         AirNowLatitude,
         AirNowLongitude,
         AirNowElevation,
         AirNowGISdatum,

         LatitudeUseDataChnl,
         LongitudeUseDataChnl,
         ElevationUseDataChnl,

         LatitudeChnlName,
         LongTitudeChnlName,
         ElevationChnlName,

         AirNowSite,
         AirNowDataStatus,
         AirNowActionCode,

         /// <summary>
         /// End is a marker member, and no column is defined for it.
         /// </summary>
         End,
      };

      /// <summary>
      /// Lower bound applied by UpdateRecord to LastRecordDateTime. For example, DateTime.MinValue
      /// (year 1) is stored as 1970-01-01, which also keeps the value inside the range that
      /// SqlDbType.DateTime accepts (from 1753 on).
      /// </summary>
      public static readonly DateTime FirstRecordDateTime = new DateTime(1970, 1, 1);
      /// <summary>
      /// Column length of the TemplateName key. Longer names are subject to whatever
      /// CheckTextFieldLength does when UpdateRecord writes them.
      /// </summary>
      public const int TemplateNameLength = 40;

      /// <summary>
      /// The table name is the text of DataTableType.ExportTemplate, so PrepareTable, LoadTable and
      /// the SELECT all address the same table.
      /// </summary>
      public static String GetTableName ()
      {
         return DataTableType.ExportTemplate.ToString ();
      } // GetTableName

      /// <summary>
      /// Declares every column with its SQL type and length, then marks TemplateName as the primary
      /// key. Bit, Int, Float and DateTime columns pass a length of 0.
      /// </summary>
      public ExportTemplateTableControl (SqlConnection DataBaseConnection, DataSet ThisDataSet) : base (DataBaseConnection, ThisDataSet, DataTableType.ExportTemplate)
      {
         ClearFieldDefinition ();
         // TemplateName is the only definition given false as its last argument, and it becomes
         // the primary key below.
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.TemplateName.ToString (), SqlDbType.NVarChar, TemplateNameLength, false));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FolderName.ToString (), SqlDbType.NVarChar, 512, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.SendFileToFTP.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.SendFileToSFTP.ToString (), SqlDbType.Bit, 0, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpAddr.ToString (), SqlDbType.NVarChar, 256, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpPort.ToString (), SqlDbType.Int, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpFolder.ToString (), SqlDbType.NVarChar, 256, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpAccountName.ToString (), SqlDbType.NVarChar, 50, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpPassword.ToString (), SqlDbType.NVarChar, 50, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpConnectOption.ToString (), SqlDbType.NVarChar, 20, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.FtpSecurity.ToString (), SqlDbType.NVarChar, 20, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.TableType.ToString (), SqlDbType.NVarChar, 20, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvOutPut.ToString (), SqlDbType.Bit , 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvFilePrefix.ToString (), SqlDbType.NVarChar, 50, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvFileDateTime.ToString (), SqlDbType.NVarChar, 50, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvFilePostfix.ToString (), SqlDbType.NVarChar, 50, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvFileNameDateTimeSource.ToString (), SqlDbType.NVarChar, 20, true));

         // DataSeparator and DecimalPoint are single characters (NChar of length 1).
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.DataSeparator.ToString (), SqlDbType.NChar, 1, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.DecimalPoint.ToString (), SqlDbType.NChar, 1, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.DataDateFormat.ToString (), SqlDbType.NVarChar, 50, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.DataDateTimeWithSeparator.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.DataTimeFormat.ToString (), SqlDbType.NVarChar, 50, true));

         // Holds the channel names joined into one comma-separated string, as built by
         // UpdateRecord.
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.ChannelNameList.ToString (), SqlDbType.NVarChar, 1024, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvRecordExportRange.ToString (), SqlDbType.NVarChar, 20, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.CsvFileOpenState.ToString (), SqlDbType.NVarChar, 20, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.LastRecordDateTime.ToString (), SqlDbType.DateTime, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.ShowChannelName.ToString (), SqlDbType.Bit, 0, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowOutPut.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowFileCountryCode.ToString (), SqlDbType.NVarChar, 3, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowFileAgencyCode.ToString (), SqlDbType.NVarChar, 10, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowExportAllFieldsInManualMode.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowExportAllFieldsInAutoMode.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowTimeZoneOffset.ToString (), SqlDbType.NVarChar, 5, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowGISdatum.ToString (), SqlDbType.NVarChar, 10, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowLatitude.ToString (), SqlDbType.Float, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowLongitude.ToString (), SqlDbType.Float, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowElevation.ToString (), SqlDbType.Float, 0, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.LatitudeUseDataChnl.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.LongitudeUseDataChnl.ToString (), SqlDbType.Bit, 0, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.ElevationUseDataChnl.ToString (), SqlDbType.Bit, 0, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.LatitudeChnlName.ToString (), SqlDbType.NVarChar, 10, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.LongTitudeChnlName.ToString (), SqlDbType.NVarChar, 10, true));
         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.ElevationChnlName.ToString (), SqlDbType.NVarChar, 10, true));

         AddFieldDefinition (new SqlFieldDefinitonString (FieldName.AirNowSite.ToString (), SqlDbType.NVarChar, 12, true));

         // This key is what Rows.Find relies on in DeleteRecord, LoadRecord and UpdateRecord.
         AddPrimaryKey (FieldName.TemplateName.ToString ());
      } // ExportTemplateTableControl

      /// <summary>
      /// Delegates to the base PrepareTable with this class's table name.
      /// </summary>
      public Boolean PrepareTable ()
      {
         return PrepareTable (GetTableName ());
      } // PrepareTable

      /// <summary>
      /// Reads every column of every row into the Table. On any exception it shows the error and
      /// returns null.
      /// </summary>
      public DataTable LoadTable ()
      {
         DataTable DataTable = null;
         try
         {
            StringBuilder strSQLCommand = new StringBuilder ();
            strSQLCommand.AppendLine ("SELECT *");
            strSQLCommand.AppendLine ("FROM   " + GetTableName ());

            // TemplateName is passed as the key column, so that later Rows.Find calls can look
            // rows up by template name.
            DataTable = LoadTable (GetTableName (),
                                  strSQLCommand.ToString (),
                                  new String[] { FieldName.TemplateName.ToString () },
                                  null);
         }
         catch (Exception ex)
         {
            AccessoryLibrary.ShowException (ex);
         }

         return DataTable;
      } // LoadTable

      /// <summary>
      /// Marks the row deleted and then saves through UpdateTable, returning its result. An unknown
      /// name returns 0 and leaves the database untouched.
      /// </summary>
      public int DeleteRecord (String TemplateName)
      {
         DataRowCollection Rows = Table.Rows;
         DataRow Row = Rows.Find (TemplateName);
         if (Row != null)
         {
            // Delete only marks the row; the row leaves the database when UpdateTable pushes the
            // change.
            Row.Delete ();
            return UpdateTable ();
         }

         return 0;
      } // DeleteRecord

      /// <summary>
      /// Single entry point to Encrypt.ExecEncrypt with the class seed. The same call is used both
      /// when writing a password and when reading one back.
      /// </summary>
      private static String DoEncrypt (String Data)
      {
         return Encrypt.ExecEncrypt (Data, Seed);
      } // DoEncrypt

      /// <summary>
      /// Produces JSON in which FtpPassword holds the DoEncrypt form instead of the plain text.
      /// </summary>
      public static String Serialize (ExportTemplateDataControl TemplateCtrl)
      {
         String PlainPassword = TemplateCtrl.FtpPassword;
         // Swaps the caller's object to the transformed password only for the duration of the
         // serialization.
         TemplateCtrl.FtpPassword = DoEncrypt (PlainPassword);
         try
         {
            String JsonString = JsonConvert.SerializeObject (TemplateCtrl);
            return JsonString;
         }
         finally
         {
            // Runs even if SerializeObject throws, so the caller's object always gets its plain
            // password back.
            TemplateCtrl.FtpPassword = PlainPassword;
         }
      } // Serialize

      /// <summary>
      /// Reverses Serialize by passing the password from the JSON through DoEncrypt. A JSON text of
      /// null yields a null object, and the next line then throws.
      /// </summary>
      public static ExportTemplateDataControl Deserialize (String JsonString)
      {
         ExportTemplateDataControl Template = JsonConvert.DeserializeObject<ExportTemplateDataControl> (JsonString);
         Template.FtpPassword = DoEncrypt (Template.FtpPassword);
         return Template;
      } // Deserialize

      /// <summary>
      /// Builds an ExportTemplateDataControl from the row with this key. It returns null for an
      /// empty name, for a name with no row, or when any read fails.
      /// </summary>
      public ExportTemplateDataControl LoadRecord (String TemplateName)
      {
         if (String.IsNullOrEmpty (TemplateName))
            return null;

         ExportTemplateDataControl TemplateCtrl = null;
         DataRowCollection Rows = Table.Rows;
         DataRow Row = Rows.Find (TemplateName);
         if (Row != null)
         {
            // The direct casts below assume each column holds a value of the cast type. A DBNull
            // left in any column outside the inner try blocks raises InvalidCastException, which
            // the outer catch turns into a null result.
            StuffDefault (Row);

            try
            {
               TemplateCtrl = new ExportTemplateDataControl ();

               TemplateCtrl.TemplateName = (String)Row[FieldName.TemplateName.ToString ()];
               TemplateCtrl.TemplateName = TemplateCtrl.TemplateName.Trim ();

               TemplateCtrl.FolderName = (String)Row[FieldName.FolderName.ToString ()];
               TemplateCtrl.FolderName = TemplateCtrl.FolderName.Trim ();

               TemplateCtrl.FtpFolder = (String)Row[FieldName.FtpFolder.ToString ()];
               TemplateCtrl.FtpFolder = TemplateCtrl.FtpFolder.Trim ();
               TemplateCtrl.FtpAccountName = (String)Row[FieldName.FtpAccountName.ToString ()];
               TemplateCtrl.FtpAccountName = TemplateCtrl.FtpAccountName.Trim ();
               // The stored text is passed back through DoEncrypt, the same call UpdateRecord used
               // when writing it.
               TemplateCtrl.FtpPassword = DoEncrypt ((String)Row[FieldName.FtpPassword.ToString ()]);
               TemplateCtrl.FtpAddr = (String)Row[FieldName.FtpAddr.ToString ()]; ;
               TemplateCtrl.FtpAddr = TemplateCtrl.FtpAddr.Trim ();
               TemplateCtrl.FtpPort = (int)Row[FieldName.FtpPort.ToString ()];
               TemplateCtrl.SendFileToFTP = (Boolean)Row[FieldName.SendFileToFTP.ToString ()];
               TemplateCtrl.SendFileToSFTP = (Boolean)Row[FieldName.SendFileToSFTP.ToString ()];

               // Text that names no FtpConnectModeType member falls back to Passive. Enum.TryParse
               // also accepts numeric text, such as "7", even when no member has that value.
               String FtpConnectOption = (String)Row[FieldName.FtpConnectOption.ToString ()];
               FtpConnectModeType FtpConnectMode = FtpConnectModeType.Passive;
               if (Enum.TryParse (FtpConnectOption, out FtpConnectMode))
               {
                  TemplateCtrl.FtpConnectOption = FtpConnectMode;
               }
               else
               {
                  TemplateCtrl.FtpConnectOption = FtpConnectModeType.Passive;
               }

               // Has its own catch, so a missing or non-string FtpSecurity value becomes None
               // instead of failing the whole load.
               try
               {
                  String FtpSecurity = (String)Row[FieldName.FtpSecurity.ToString ()];
                  FtpSecurityType SecurityType = FtpSecurityType.None;
                  if (Enum.TryParse (FtpSecurity, out SecurityType))
                  {
                     TemplateCtrl.FtpSecurity = SecurityType;
                  }
                  else
                  {
                     TemplateCtrl.FtpSecurity = FtpSecurityType.None;
                  }
               }
               catch
               {
                  TemplateCtrl.FtpSecurity = FtpSecurityType.None;
               }

               // port
               if (TemplateCtrl.FtpPort <= 0)
               {
                  // A port of 0 or less is replaced by a default chosen after FtpSecurity is
                  // known. SFTP takes precedence, so port 0 with both SFTP and FTP enabled gives
                  // 22.
                  if (TemplateCtrl.SendFileToSFTP)
                  {
                     TemplateCtrl.FtpPort = 22;
                  }
                  else
                  if (TemplateCtrl.SendFileToFTP)
                  {
                     // Plain FTP gets 990 only for Implicit security; every other security value
                     // gets 21.
                     switch (TemplateCtrl.FtpSecurity)
                     {
                        case FtpSecurityType.Implicit:
                           TemplateCtrl.FtpPort = 990;
                           break;

                        case FtpSecurityType.None:
                        default:
                           TemplateCtrl.FtpPort = 21;
                           break;
                     }
                  }
                  else
                  {
                     // With neither transfer enabled, the port still gets 21, so the loaded port
                     // is never 0 or negative.
                     TemplateCtrl.FtpPort = 21;
                  }
               }

               TemplateCtrl.CsvOutPut = (Boolean)Row[FieldName.CsvOutPut.ToString ()];
               TemplateCtrl.CsvFilePrefix = (String)Row[FieldName.CsvFilePrefix.ToString ()];
               TemplateCtrl.CsvFilePrefix = TemplateCtrl.CsvFilePrefix.Trim ();
               TemplateCtrl.CsvFileDateTime = (String)Row[FieldName.CsvFileDateTime.ToString ()];
               TemplateCtrl.CsvFileDateTime = TemplateCtrl.CsvFileDateTime.Trim ();
               TemplateCtrl.CsvFilePostfix = (String)Row[FieldName.CsvFilePostfix.ToString ()];
               // Case-sensitive exact match. Only the text "ByClock" selects it; empty text or any
               // other text means ByLastRecord.
               if (String.Compare ((String)Row[FieldName.CsvFileNameDateTimeSource.ToString ()], FileNameDateTimeType.ByClock.ToString ()) == 0)
               {
                  TemplateCtrl.CsvFileNameDateTimeSource = FileNameDateTimeType.ByClock;
               }
               else
               {
                  TemplateCtrl.CsvFileNameDateTimeSource = FileNameDateTimeType.ByLastRecord;
               }

               String TableType = (String)Row[FieldName.TableType.ToString ()];
               // Case-insensitive, so "hourlyavg" gives HourlyAvg. Any text other than the daily
               // or hourly names, including empty text, gives AuxAvg.
               if (String.Compare (TableType, DataTableType.DailyAvg.ToString (), true) == 0)
               {
                  TemplateCtrl.TableType = DataTableType.DailyAvg;
               }
               else
               if (String.Compare (TableType, DataTableType.HourlyAvg.ToString (), true) == 0)
               {
                  TemplateCtrl.TableType = DataTableType.HourlyAvg;
               }
               else
               {
                  TemplateCtrl.TableType = DataTableType.AuxAvg;
               }

               // Exact match on "LastRecordOnly"; anything else means SinceLastExport.
               if (String.Compare ((String)Row[FieldName.CsvRecordExportRange.ToString ()], CsvRecordExportRangeType.LastRecordOnly.ToString ()) == 0)
               {
                  TemplateCtrl.CsvRecordExportRange = CsvRecordExportRangeType.LastRecordOnly;
               }
               else
               {
                  TemplateCtrl.CsvRecordExportRange = CsvRecordExportRangeType.SinceLastExport;
               }

               // Only the exact text "Create" gives FileMode.Create. Every other value appends to
               // an existing file.
               if (String.Compare ((String)Row[FieldName.CsvFileOpenState.ToString ()], FileMode.Create.ToString ()) == 0)
               {
                  TemplateCtrl.CsvFileOpenState = FileMode.Create;
               }
               else
               {
                  TemplateCtrl.CsvFileOpenState = FileMode.Append;
               }
               // UpdateRecord never stores a value earlier than FirstRecordDateTime, so a row it
               // has written reads back as 1970-01-01 or later.
               TemplateCtrl.LastRecordDateTime = (DateTime)Row[FieldName.LastRecordDateTime.ToString ()];

               // These format strings are not trimmed, so a space used as the separator survives.
               TemplateCtrl.DataSeparator = (String)Row[FieldName.DataSeparator.ToString ()];
               TemplateCtrl.DecimalPoint = (String)Row[FieldName.DecimalPoint.ToString ()];
               TemplateCtrl.DataDateFormat = (String)Row[FieldName.DataDateFormat.ToString ()];
               TemplateCtrl.DataDateTimeWithSeparator = (Boolean)Row[FieldName.DataDateTimeWithSeparator.ToString ()];
               TemplateCtrl.DataTimeFormat = (String)Row[FieldName.DataTimeFormat.ToString ()];

               TemplateCtrl.ShowChannelName = (Boolean)Row[FieldName.ShowChannelName.ToString ()];
               // ToString turns DBNull into empty text, which gives an empty array. Empty entries
               // are dropped, so the trailing comma written by UpdateRecord adds nothing:
               // "CO,NO2," reads back as two names.
               TemplateCtrl.ChannelNameList = Row[FieldName.ChannelNameList.ToString ()].ToString ().Split (new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

               TemplateCtrl.AirNowOutPut = (Boolean)Row[FieldName.AirNowOutPut.ToString ()];
               // The file-name date format is not a column; it always comes from the constant on
               // ExportTemplateDataControl.
               TemplateCtrl.AirNowFileNameDateTimeFormat = ExportTemplateDataControl.FormatAirNowFileNameDateTime;
               TemplateCtrl.AirNowFileNameCountryCode = (String)Row[FieldName.AirNowFileCountryCode.ToString ()];
               TemplateCtrl.AirNowFileNameCountryCode = TemplateCtrl.AirNowFileNameCountryCode.Trim ();
               TemplateCtrl.AirNowFileNameAgencyCode = (String)Row[FieldName.AirNowFileAgencyCode.ToString ()];
               TemplateCtrl.AirNowFileNameAgencyCode = TemplateCtrl.AirNowFileNameAgencyCode.Trim ();
               TemplateCtrl.AirNowExportAllFieldsInManualMode = (Boolean)Row[FieldName.AirNowExportAllFieldsInManualMode.ToString ()];
               TemplateCtrl.AirNowExportAllFieldsInAutoMode = (Boolean)Row[FieldName.AirNowExportAllFieldsInAutoMode.ToString ()];
               TemplateCtrl.AirNowSite = (String)Row[FieldName.AirNowSite.ToString ()];
               TemplateCtrl.AirNowSite = TemplateCtrl.AirNowSite.Trim ();
               TemplateCtrl.AirNowGISdatum = (String)Row[FieldName.AirNowGISdatum.ToString ()];
               TemplateCtrl.AirNowGISdatum = TemplateCtrl.AirNowGISdatum.Trim ();
               TemplateCtrl.AirNowTimeZoneOffset = (String)Row[FieldName.AirNowTimeZoneOffset.ToString ()];
               TemplateCtrl.AirNowTimeZoneOffset = TemplateCtrl.AirNowTimeZoneOffset.Trim ();
               TemplateCtrl.AirNowLatitude = (double)Row[FieldName.AirNowLatitude.ToString ()];
               TemplateCtrl.AirNowLongitude = (double)Row[FieldName.AirNowLongitude.ToString ()];
               TemplateCtrl.AirNowElevation = (double)Row[FieldName.AirNowElevation.ToString ()];

               // Rows that lack these six columns, or hold values of another type in them, fall
               // back to no data channels and empty channel names instead of failing the whole
               // load.
               try
               {
                  TemplateCtrl.LatitudeUseDataChnl = (bool)Row[FieldName.LatitudeUseDataChnl.ToString ()];
                  TemplateCtrl.LongitudeUseDataChnl = (bool)Row[FieldName.LongitudeUseDataChnl.ToString ()];
                  TemplateCtrl.ElevationUseDataChnl = (bool)Row[FieldName.ElevationUseDataChnl.ToString ()];
                  TemplateCtrl.LatitudeChnlName = (String)Row[FieldName.LatitudeChnlName.ToString ()];
                  TemplateCtrl.LongTitudeChnlName = (String)Row[FieldName.LongTitudeChnlName.ToString ()];
                  TemplateCtrl.ElevationChnlName = (String)Row[FieldName.ElevationChnlName.ToString ()];
               }
               catch
               {
                  TemplateCtrl.LatitudeUseDataChnl = false;
                  TemplateCtrl.LongitudeUseDataChnl = false;
                  TemplateCtrl.ElevationUseDataChnl = false;
                  TemplateCtrl.LatitudeChnlName = String.Empty;
                  TemplateCtrl.LongTitudeChnlName = String.Empty;
                  TemplateCtrl.ElevationChnlName = String.Empty;
               }
            }
            catch (Exception ex)
            {
               // Any failure in the field copy discards the partly filled object.
               AccessoryLibrary.ShowException (ex);
               TemplateCtrl = null;
            }
         }

         return TemplateCtrl;
      } // LoadRecord

      /// <summary>
      /// Inserts or overwrites the row keyed by RecordCtrl.TemplateName, then returns the result of
      /// UpdateTable. UpdateTable runs even when filling the row threw, so other pending changes in
      /// the Table are still saved.
      /// </summary>
      public int UpdateRecord (ExportTemplateDataControl RecordCtrl)
      {
         try
         {
            DataRowCollection Rows = Table.Rows;
            DataRow Row = Rows.Find (RecordCtrl.TemplateName);

            // A new row joins Rows only after all of its fields are set and checked, so a failure
            // partway through leaves no half-filled row in the table.
            Boolean AddRow = false;
            if (Row == null)
            {
               AddRow = true;
               Row = Table.NewRow ();
            }

            Row[FieldName.TemplateName.ToString ()] = RecordCtrl.TemplateName;

            // Raises the caller's own LastRecordDateTime as well as the stored value.
            if (RecordCtrl.LastRecordDateTime < FirstRecordDateTime)
            {
               RecordCtrl.LastRecordDateTime = FirstRecordDateTime;
            }
            Row[FieldName.LastRecordDateTime.ToString ()] = RecordCtrl.LastRecordDateTime;
            Row[FieldName.FolderName.ToString ()] = RecordCtrl.FolderName;

            Row[FieldName.FtpAddr.ToString ()] = RecordCtrl.FtpAddr;
            Row[FieldName.FtpPort.ToString ()] = RecordCtrl.FtpPort;
            Row[FieldName.FtpFolder.ToString ()] = RecordCtrl.FtpFolder;
            Row[FieldName.FtpAccountName.ToString ()] = RecordCtrl.FtpAccountName;
            // The password is stored in the DoEncrypt form, matching what LoadRecord reads back
            // through the same call.
            Row[FieldName.FtpPassword.ToString ()] = DoEncrypt (RecordCtrl.FtpPassword);
            Row[FieldName.SendFileToFTP.ToString ()] = RecordCtrl.SendFileToFTP;
            Row[FieldName.SendFileToSFTP.ToString ()] = RecordCtrl.SendFileToSFTP;

            // Enums are stored by member name, which is the text that the matches in LoadRecord
            // expect.
            Row[FieldName.FtpConnectOption.ToString ()] = RecordCtrl.FtpConnectOption.ToString ();
            Row[FieldName.FtpSecurity.ToString ()] = RecordCtrl.FtpSecurity.ToString ();

            Row[FieldName.TableType.ToString ()] = RecordCtrl.TableType.ToString ();
            
            Row[FieldName.CsvOutPut.ToString ()] = RecordCtrl.CsvOutPut;
            Row[FieldName.CsvFilePrefix.ToString ()] = RecordCtrl.CsvFilePrefix;
            Row[FieldName.CsvFileDateTime.ToString ()] = RecordCtrl.CsvFileDateTime;
            Row[FieldName.CsvFilePostfix.ToString ()] = RecordCtrl.CsvFilePostfix;
            Row[FieldName.CsvFileNameDateTimeSource.ToString ()] = RecordCtrl.CsvFileNameDateTimeSource.ToString ();
            Row[FieldName.CsvFileOpenState.ToString ()] = RecordCtrl.CsvFileOpenState.ToString ();
            Row[FieldName.CsvRecordExportRange.ToString ()] = RecordCtrl.CsvRecordExportRange.ToString ();

            Row[FieldName.DataSeparator.ToString ()] = RecordCtrl.DataSeparator;
            Row[FieldName.DecimalPoint.ToString ()] = RecordCtrl.DecimalPoint;
            Row[FieldName.DataDateFormat.ToString ()] = RecordCtrl.DataDateFormat;
            Row[FieldName.DataDateTimeWithSeparator.ToString ()] = RecordCtrl.DataDateTimeWithSeparator;
            Row[FieldName.DataTimeFormat.ToString ()] = RecordCtrl.DataTimeFormat;

            Row[FieldName.ShowChannelName.ToString ()] = RecordCtrl.ShowChannelName;
            String ChannelNameList = String.Empty;
            // Reads ChannelCount entries of ChannelNameList, trims each one and skips blanks. Each
            // kept name is followed by CtrlString.COMMA, which leaves a trailing separator;
            // LoadRecord splits on ',' and drops the empty entries. For example, " CO ", "" and
            // "NO2" are stored as CO and NO2.
            for (int i = 0; i < RecordCtrl.ChannelCount; i++)
            {
               String ChannelName = RecordCtrl.ChannelNameList[i].Trim ();
               if (!String.IsNullOrEmpty (ChannelName))
                  ChannelNameList += ChannelName + CtrlString.COMMA;
            }
            Row[FieldName.ChannelNameList.ToString ()] = ChannelNameList;

            Row[FieldName.AirNowOutPut.ToString ()] = RecordCtrl.AirNowOutPut;
            Row[FieldName.AirNowFileCountryCode.ToString ()] = RecordCtrl.AirNowFileNameCountryCode; ;
            Row[FieldName.AirNowFileAgencyCode.ToString ()] = RecordCtrl.AirNowFileNameAgencyCode;
            Row[FieldName.AirNowExportAllFieldsInManualMode.ToString ()] = RecordCtrl.AirNowExportAllFieldsInManualMode;
            Row[FieldName.AirNowExportAllFieldsInAutoMode.ToString ()] = RecordCtrl.AirNowExportAllFieldsInAutoMode;
            Row[FieldName.AirNowSite.ToString ()] = RecordCtrl.AirNowSite;
            Row[FieldName.AirNowGISdatum.ToString ()] = RecordCtrl.AirNowGISdatum;
            Row[FieldName.AirNowTimeZoneOffset.ToString ()] = RecordCtrl.AirNowTimeZoneOffset;
            Row[FieldName.AirNowLatitude.ToString ()] = RecordCtrl.AirNowLatitude;
            Row[FieldName.AirNowLongitude.ToString ()] = RecordCtrl.AirNowLongitude;
            Row[FieldName.AirNowElevation.ToString ()] = RecordCtrl.AirNowElevation;

            Row[FieldName.LatitudeUseDataChnl.ToString ()] = RecordCtrl.LatitudeUseDataChnl;
            Row[FieldName.LongitudeUseDataChnl.ToString ()] = RecordCtrl.LongitudeUseDataChnl;
            Row[FieldName.ElevationUseDataChnl.ToString ()] = RecordCtrl.ElevationUseDataChnl;
            Row[FieldName.LatitudeChnlName.ToString ()] = RecordCtrl.LatitudeChnlName;
            Row[FieldName.LongTitudeChnlName.ToString ()] = RecordCtrl.LongTitudeChnlName;
            Row[FieldName.ElevationChnlName.ToString ()] = RecordCtrl.ElevationChnlName;

            // Applied to the fully filled row, before it joins the table.
            CheckTextFieldLength (Row);

            // For an existing row, the field assignments above already changed it in place, so
            // only a new row needs Add.
            if (AddRow)
               Rows.Add (Row);
         }
         catch (Exception ex)
         {
            // The error is shown but not rethrown, and execution continues to UpdateTable below.
            AccessoryLibrary.ShowException (ex);
         }

         // Calls UpdateTable and returns its result, whether or not the block above succeeded.
         return UpdateTable ();
      } // UpdateRecord

      /// <summary>
      /// Clears the given list control or item collection and fills it with the non-empty template
      /// names in table row order. It returns the first of those names, or empty text.
      /// </summary>
      public String FillTemplateNameList (Object ListToFill)
      {
         String RetStr = String.Empty;

         // Only ListBox, ComboBox and their ObjectCollection types are accepted. Any other object,
         // including null, returns empty text without anything being cleared.
         if (ListToFill is ListBox)
         {
            (ListToFill as ListBox).Items.Clear ();
         }
         else
         if (ListToFill is ListBox.ObjectCollection)
         {
            (ListToFill as ListBox.ObjectCollection).Clear ();
         }
         else
         if (ListToFill is ComboBox)
         {
            (ListToFill as ComboBox).Items.Clear ();
         }
         else
         if (ListToFill is ComboBox.ObjectCollection)
         {
            (ListToFill as ComboBox.ObjectCollection).Clear ();
         }
         else
         {
            return RetStr;
         }

         try
         {
            for (int i = 0; i < Table.Rows.Count; i++)
            {
               // ToString makes a DBNull name empty, so such rows are skipped.
               String TemplateName = Table.Rows[i][FieldName.TemplateName.ToString ()].ToString ();
               if (!String.IsNullOrEmpty (TemplateName))
               {
                  // Keeps the first name that is added; with rows "A", "", "B", the list gets A
                  // and B and the method returns "A".
                  if (String.IsNullOrEmpty (RetStr))
                     RetStr = TemplateName;

                  // The four type checks are exclusive, so each name goes to exactly the list
                  // accepted by the first check.
                  if (ListToFill is ListBox)
                  {
                     (ListToFill as ListBox).Items.Add (TemplateName);
                  }
                  else
                  if (ListToFill is ComboBox)
                  {
                     (ListToFill as ComboBox).Items.Add (TemplateName);
                  }
                  else
                  if (ListToFill is ListBox.ObjectCollection)
                  {
                     (ListToFill as ListBox.ObjectCollection).Add (TemplateName);
                  }
                  else
                  if (ListToFill is ComboBox.ObjectCollection)
                  {
                     (ListToFill as ComboBox.ObjectCollection).Add (TemplateName);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            AccessoryLibrary.ShowException (ex);
         }

         // A failure while filling shows the error and still returns the first name found up to
         // that point.
         return RetStr;
      } // FillTemplateNameList
   } // ExportTemplateTableControl
} // ClassLibraryGenericDataBase
