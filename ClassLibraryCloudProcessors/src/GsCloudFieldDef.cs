using System;
using System.Collections.Generic;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// Hold the definition of one cloud stream (a channel) and the records retrieved for it
  /// </summary>
  public class GsCloudFieldDef
  {
    /// <summary>
    /// How the cloud rolls the stream's values up; names match case-insensitively, anything else
    /// is None
    /// </summary>
    public enum GsRollupMethodType
    {
      None = 0, Avg, Sum, Uns, Ins
    }

    private string _FieldId = string.Empty;
    /// <summary>
    /// Stream id on the cloud (the channel name)
    /// </summary>
    public string FieldId { get { return _FieldId; } }

    private string _FieldName = string.Empty;
    /// <summary>
    /// Stream name shown to the user (the channel alias)
    /// </summary>
    public string FieldName { get { return _FieldName; } }

    private string _FieldType = string.Empty;
    public string FieldType { get { return _FieldType; } }

    private string _FieldUnit = string.Empty;
    public string FieldUnit { get { return _FieldUnit; } }

    private GsRollupMethodType _FieldRollupMethod = GsRollupMethodType.None;
    public GsRollupMethodType FieldRollupMethod { get { return _FieldRollupMethod; } }

    private bool _FieldVisible = true;
    public bool FieldVisible { get { return _FieldVisible; } }

    /// <summary>
    /// Record times (station time) and the values as the cloud sent them, index by index
    /// </summary>
    public List<DateTime> TimeList = new List<DateTime>();
    public List<string> DataList = new List<string>();


    public GsCloudFieldDef( string FieldId, string FieldName, string FieldType, string FieldUnit, string RollupMethod, bool FieldVisible )
    {
      _FieldId = FieldId;
      _FieldName = FieldName;
      _FieldType = FieldType;
      // The unit may be null
      _FieldUnit = FieldUnit;
      _FieldVisible = FieldVisible;

      if (!Enum.TryParse( RollupMethod, true, out _FieldRollupMethod ))
      {
        _FieldRollupMethod = GsRollupMethodType.None;
      }
    }
  }
}
