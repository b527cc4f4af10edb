// Stand-in for EnterpriseDT.Net.Ftp.FTPConnection (edtFTPnet's FTP client component), only the
// members FtpThreadControl calls. Real FTP: every operation is handed on to FluentFTP's FtpClient
// and runs synchronously on the caller's thread. Each operation raises its "-ing" event, does the
// work, then raises its "-ed" event. A failure is reported in that "-ed" event (Cancel set,
// IsConnected or HasLoggedIn false) and not thrown, so every call ends in exactly one "-ed" event;
// only GetFileInfos, whose event carries no outcome, throws FTPException when the listing fails.
using System;
using System.IO;
using FluentFTP;
using FluentFTP.Exceptions;

namespace EnterpriseDT.Net.Ftp
{
  public class FTPException : Exception
  {
    public FTPException(string message, Exception inner) : base(message, inner) { }
  }

  public class FTPConnection
  {
    /// <summary>
    /// FluentFTP logs in as part of its Connect; this client leaves the login to Login(), so that
    /// connecting and logging in stay two steps as in edtFTPnet (AutoLogin false).
    /// </summary>
    private class Client : FtpClient
    {
      public Client(string host, int port) : base(host, port, null, null) { }
      protected override void Authenticate() { }
      public void LogIn(string user, string password) { Authenticate(user, password, string.Empty); }
    }

    private Client client;
    private string localDirectory = Directory.GetCurrentDirectory();
    private long notifiedBytes;

    public int Timeout { get; set; } = 120000;
    public bool EventsEnabled { get; set; } = true;
    public long TransferNotifyInterval { get; set; } = 4096;
    public bool AutoLogin { get; set; } = true;
    public FTPConnectMode ConnectMode { get; set; } = FTPConnectMode.PASV;
    public FTPTransferType TransferType { get; set; } = FTPTransferType.BINARY;
    public string ServerAddress { get; set; }
    public int ServerPort { get; set; } = 21;
    public string UserName { get; set; }
    public string Password { get; set; }

    public event FTPConnectionEventHandler Connecting, Connected, Closing, Closed;
    public event FTPLogInEventHandler LoggingIn, LoggedIn;
    public event FTPDirectoryEventHandler CreatingDirectory, CreatedDirectory, DeletingDirectory, DeletedDirectory;
    public event FTPDirectoryEventHandler ServerDirectoryChanging, ServerDirectoryChanged, LocalDirectoryChanging, LocalDirectoryChanged;
    public event FTPDirectoryListEventHandler DirectoryListing, DirectoryListed;
    public event FTPFileTransferEventHandler Uploading, Uploaded, Downloading, Downloaded, Deleting, Deleted;
    public event FTPFileRenameEventHandler RenamingFile, RenamedFile;
    public event FTPMessageHandler CommandSent, ReplyReceived;
    public event BytesTransferredHandler BytesTransferred;

    public bool IsConnected
    {
      get { return client != null && client.IsConnected; }
    }

    public void Connect()
    {
      if (EventsEnabled) Connecting?.Invoke(this, new FTPConnectionEventArgs(false));
      try
      {
        client = new Client(ServerAddress, ServerPort);
        client.Config.ConnectTimeout = client.Config.ReadTimeout = Timeout;
        client.Config.DataConnectionConnectTimeout = client.Config.DataConnectionReadTimeout = Timeout;
        client.Config.DataConnectionType =
          (ConnectMode == FTPConnectMode.ACTIVE) ? FtpDataConnectionType.PORT : FtpDataConnectionType.PASV;
        // Names go to the server as given, as edtFTPnet sends them (".." moves to the parent folder).
        client.Config.SanitizeTraversal = false;
        client.LegacyLogger = Log;
        try
        {
          client.Connect();
        }
        catch (FtpCommandException e) when (e.CompletionCode == "530")
        {
          // FluentFTP ends its Connect by asking for the server folder (PWD), which a server
          // refuses with 530 before the login; the connection itself stands.
        }
      }
      catch (Exception)
      {
        // Reported by Connected with IsConnected false.
      }
      if (EventsEnabled) Connected?.Invoke(this, new FTPConnectionEventArgs(IsConnected));
      if (IsConnected && AutoLogin)
      {
        Login();
      }
    }

    public void Login()
    {
      if (EventsEnabled) LoggingIn?.Invoke(this, new FTPLogInEventArgs(false));
      bool done = Try(() => { client.LogIn(UserName, Password); return true; });
      if (EventsEnabled) LoggedIn?.Invoke(this, new FTPLogInEventArgs(done));
    }

    public void Close()
    {
      if (EventsEnabled) Closing?.Invoke(this, new FTPConnectionEventArgs(IsConnected));
      Try(() => { client.Disconnect(); return true; });
      client = null;
      if (EventsEnabled) Closed?.Invoke(this, new FTPConnectionEventArgs(false));
    }

    public string ServerDirectory
    {
      get { return client.GetWorkingDirectory(); }
    }

    public bool ChangeWorkingDirectory(string dir)
    {
      return ChangeServerDirectory(dir, dir);
    }

    public bool ChangeWorkingDirectoryUp()
    {
      return ChangeServerDirectory("..", "..");
    }

    private bool ChangeServerDirectory(string name, string path)
    {
      if (EventsEnabled) ServerDirectoryChanging?.Invoke(this, new FTPDirectoryEventArgs(name, false));
      bool done = Try(() => { client.SetWorkingDirectory(path); return true; });
      // The "-ed" event carries the folder the server is in afterwards, changed or not.
      string now = name;
      Try(() => { now = client.GetWorkingDirectory(); return true; });
      if (EventsEnabled) ServerDirectoryChanged?.Invoke(this, new FTPDirectoryEventArgs(now, !done));
      return done;
    }

    public void CreateDirectory(string dir)
    {
      if (EventsEnabled) CreatingDirectory?.Invoke(this, new FTPDirectoryEventArgs(dir, false));
      bool done = Try(() => client.Execute("MKD " + dir).Success);
      if (EventsEnabled) CreatedDirectory?.Invoke(this, new FTPDirectoryEventArgs(dir, !done));
    }

    public void DeleteDirectory(string dir)
    {
      if (EventsEnabled) DeletingDirectory?.Invoke(this, new FTPDirectoryEventArgs(dir, false));
      // RMD, as edtFTPnet does: only an empty folder is removed.
      bool done = Try(() => client.Execute("RMD " + dir).Success);
      if (EventsEnabled) DeletedDirectory?.Invoke(this, new FTPDirectoryEventArgs(dir, !done));
    }

    public FTPFile[] GetFileInfos()
    {
      if (EventsEnabled) DirectoryListing?.Invoke(this, new FTPDirectoryListEventArgs(null));
      FTPFile[] files;
      try
      {
        files = Array.ConvertAll(client.GetListing(), i => new FTPFile(i.Name, i.Type == FtpObjectType.Directory));
      }
      catch (Exception e)
      {
        throw new FTPException(e.Message, e);
      }
      if (EventsEnabled) DirectoryListed?.Invoke(this, new FTPDirectoryListEventArgs(files));
      return files;
    }

    public bool DeleteFile(string remoteFile)
    {
      if (EventsEnabled) Deleting?.Invoke(this, new FTPFileTransferEventArgs(0, false));
      bool done = Try(() => { client.DeleteFile(remoteFile); return true; });
      if (EventsEnabled) Deleted?.Invoke(this, new FTPFileTransferEventArgs(0, !done));
      return done;
    }

    public bool RenameFile(string from, string to)
    {
      if (EventsEnabled) RenamingFile?.Invoke(this, new FTPFileRenameEventArgs(false));
      bool done = Try(() => { client.Rename(from, to); return true; });
      if (EventsEnabled) RenamedFile?.Invoke(this, new FTPFileRenameEventArgs(!done));
      return done;
    }

    public void UploadFile(string localPath, string remoteFile)
    {
      string path = LocalPath(localPath);
      long size = File.Exists(path) ? new FileInfo(path).Length : 0;
      if (EventsEnabled) Uploading?.Invoke(this, new FTPFileTransferEventArgs(size, false));
      bool done = Try(() =>
      {
        client.Config.UploadDataType = DataType();
        return client.UploadFile(path, remoteFile, FtpRemoteExists.Overwrite, false, FtpVerify.None, Progress) == FtpStatus.Success;
      });
      if (EventsEnabled) Uploaded?.Invoke(this, new FTPFileTransferEventArgs(size, !done));
    }

    public void DownloadFile(string localPath, string remoteFile)
    {
      string path = LocalPath(localPath);
      if (EventsEnabled) Downloading?.Invoke(this, new FTPFileTransferEventArgs(0, false));
      bool done = Try(() =>
      {
        client.Config.DownloadDataType = DataType();
        return client.DownloadFile(path, remoteFile, FtpLocalExists.Overwrite, FtpVerify.None, Progress) == FtpStatus.Success;
      });
      long size = (done && File.Exists(path)) ? new FileInfo(path).Length : 0;
      if (EventsEnabled) Downloaded?.Invoke(this, new FTPFileTransferEventArgs(size, !done));
    }

    /// <summary>
    /// The local working folder that relative local file names are taken from; setting a folder
    /// that does not exist leaves it unchanged and is reported as cancelled.
    /// </summary>
    public string LocalDirectory
    {
      get { return localDirectory; }
      set
      {
        if (EventsEnabled) LocalDirectoryChanging?.Invoke(this, new FTPDirectoryEventArgs(value, false));
        bool done = Directory.Exists(value);
        if (done)
        {
          localDirectory = value;
        }
        if (EventsEnabled) LocalDirectoryChanged?.Invoke(this, new FTPDirectoryEventArgs(localDirectory, !done));
      }
    }

    private string LocalPath(string localPath)
    {
      return Path.Combine(localDirectory, localPath);
    }

    private FtpDataType DataType()
    {
      notifiedBytes = 0;
      return (TransferType == FTPTransferType.ASCII) ? FtpDataType.ASCII : FtpDataType.Binary;
    }

    private void Progress(FtpProgress p)
    {
      // Reported every TransferNotifyInterval bytes, and once more at the end of the transfer.
      if (p.TransferredBytes - notifiedBytes >= TransferNotifyInterval
          || (p.Progress >= 100 && p.TransferredBytes > notifiedBytes))
      {
        notifiedBytes = p.TransferredBytes;
        if (EventsEnabled) BytesTransferred?.Invoke(this, new BytesTransferredEventArgs(p.TransferredBytes));
      }
    }

    private void Log(FtpTraceLevel level, string message)
    {
      if (!EventsEnabled)
      {
        return;
      }
      if (message.StartsWith("Command:"))
      {
        CommandSent?.Invoke(this, new FTPMessageEventArgs(message.Substring(8).Trim()));
      }
      else if (message.StartsWith("Response:"))
      {
        ReplyReceived?.Invoke(this, new FTPMessageEventArgs(message.Substring(9).Trim()));
      }
    }

    private static bool Try(Func<bool> operation)
    {
      try
      {
        return operation();
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
