// Stand-in for EnterpriseDT.Net.Ftp.FTPFile (one entry of a server directory listing), only the
// members FtpThreadControl reads.
namespace EnterpriseDT.Net.Ftp
{
  public class FTPFile
  {
    public FTPFile(string name, bool dir) { Name = name; Dir = dir; }
    public string Name { get; private set; }
    public bool Dir { get; private set; }
  }

  public enum FTPConnectMode { ACTIVE, PASV }

  public enum FTPTransferType { ASCII, BINARY }
}
