// Stand-in for the event argument classes and event handler delegates of the EnterpriseDT.Net.Ftp
// library (edtFTPnet), only the members FtpThreadControl reads. Each "-ing" event is raised before
// an operation starts and each "-ed" event after it ends; an "-ed" event with Cancel set (or with
// IsConnected / HasLoggedIn false) tells that the operation did not go ahead.
using System;

namespace EnterpriseDT.Net.Ftp
{
  public delegate void FTPConnectionEventHandler(object sender, FTPConnectionEventArgs e);
  public delegate void FTPLogInEventHandler(object sender, FTPLogInEventArgs e);
  public delegate void FTPDirectoryEventHandler(object sender, FTPDirectoryEventArgs e);
  public delegate void FTPDirectoryListEventHandler(object sender, FTPDirectoryListEventArgs e);
  public delegate void FTPFileTransferEventHandler(object sender, FTPFileTransferEventArgs e);
  public delegate void FTPFileRenameEventHandler(object sender, FTPFileRenameEventArgs e);
  public delegate void FTPMessageHandler(object sender, FTPMessageEventArgs e);
  public delegate void BytesTransferredHandler(object sender, BytesTransferredEventArgs e);

  public class FTPCancelableEventArgs : EventArgs
  {
    public bool Cancel { get; set; }
  }

  public class FTPConnectionEventArgs : EventArgs
  {
    public FTPConnectionEventArgs(bool isConnected) { IsConnected = isConnected; }
    public bool IsConnected { get; private set; }
  }

  public class FTPLogInEventArgs : EventArgs
  {
    public FTPLogInEventArgs(bool hasLoggedIn) { HasLoggedIn = hasLoggedIn; }
    public bool HasLoggedIn { get; private set; }
  }

  public class FTPDirectoryEventArgs : FTPCancelableEventArgs
  {
    public FTPDirectoryEventArgs(string newDirectory, bool cancel) { NewDirectory = newDirectory; Cancel = cancel; }
    public string NewDirectory { get; private set; }
  }

  public class FTPDirectoryListEventArgs : EventArgs
  {
    public FTPDirectoryListEventArgs(FTPFile[] fileInfos) { FileInfos = fileInfos; }
    /// <summary>The listing; null in the "-ing" event, before the listing is read.</summary>
    public FTPFile[] FileInfos { get; private set; }
  }

  public class FTPFileTransferEventArgs : FTPCancelableEventArgs
  {
    public FTPFileTransferEventArgs(long fileSize, bool cancel) { FileSize = fileSize; Cancel = cancel; }
    public long FileSize { get; private set; }
  }

  public class FTPFileRenameEventArgs : FTPCancelableEventArgs
  {
    public FTPFileRenameEventArgs(bool cancel) { Cancel = cancel; }
  }

  public class FTPMessageEventArgs : EventArgs
  {
    public FTPMessageEventArgs(string message) { Message = message; }
    public string Message { get; private set; }
  }

  public class BytesTransferredEventArgs : EventArgs
  {
    public BytesTransferredEventArgs(long byteCount) { ByteCount = byteCount; }
    /// <summary>Bytes moved so far in the current transfer.</summary>
    public long ByteCount { get; private set; }
  }
}
