using System;


namespace ClassLibraryCloudProcessors
{
  /// <summary>
  /// Progress text raised by a cloud processor for display
  /// </summary>
  public class EventArgsOnMessage : EventArgs
  {
    private string _Message = string.Empty;
    public string Message { get { return _Message; } }

    public EventArgsOnMessage( string Message )
    {
      _Message = Message;
    }
  }
}
