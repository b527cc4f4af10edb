/*
 * Holds a file location as separate folder and name parts; FullFileName joins or splits them with
 * Path.
 */
using System.IO;
using System.IO.Ports;

namespace ClassLibraryBase
{
    public struct FileIoInfo
    {
        public string FolderName;
        public string FileName;
        public string FullFileName
        {
            get
            {
                return Path.Combine(FolderName, FileName);
            }
            set
            {
                // Setting "C:\data\a.csv" gives FolderName "C:\data" and FileName "a.csv"; reading
                // combines them back.
                FolderName = Path.GetDirectoryName(value);
                FileName = Path.GetFileName(value);
            }
        }

        public FileIoInfo(string FullFileName)
        {
            FolderName = Path.GetDirectoryName(FullFileName);
            FileName = Path.GetFileName(FullFileName);
        }

        public FileIoInfo(string FolderName, string FileName)
        {
            this.FolderName = FolderName;
            this.FileName = FileName;
        }
    }
}
