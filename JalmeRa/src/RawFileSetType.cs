/*
 * Collects the file names of one raw data set into three lists: event files and data files, each
 * tagged with a fixed file type, and auxiliary files that carry their own type, serial number and
 * time tag. The lists are created once in the constructor and can only be replaced from inside the
 * class, so callers add entries through the three Add methods and read the lists directly.
 */
using System.Collections.Generic;
using System.IO;

namespace JalmeRa
{
    public class RawFileSetType
    {
        public enum FileType
        {
            None,
            RawEvent,
            RawData,
            NewEvent,
            UpdatedEvent,
            Setting,
            Alarm,
            Diagnostic
        }

        public class FileInfo
        {
            public FileType FileType;
            public string FileName = string.Empty;
            public string SerialNumber = string.Empty;
            public System.DateTime TimeTag = System.DateTime.MinValue;
            public FileInfo(FileType FileType, string FileName, string SerialNumber, System.DateTime TimeTag)
            {
                this.FileType = FileType;
                this.FileName = FileName;
                this.SerialNumber = SerialNumber;
                this.TimeTag = TimeTag;
            }
            /// <summary>
            /// Used for event and data files, so those entries keep an empty SerialNumber and
            /// DateTime.MinValue as TimeTag.
            /// </summary>
            public FileInfo(FileType FileType, string FileName)
            {
                this.FileType = FileType;
                this.FileName = FileName;
            }
        }

        public RawFileSetType()
        {
            EventFileList = new List<FileInfo>();
            DataFileList = new List<FileInfo>();
            AuxFileList = new List<FileInfo>();
        }

        public List<FileInfo> EventFileList { get; private set; }
        public List<FileInfo> DataFileList { get; private set; }
        public List<FileInfo> AuxFileList { get; private set; }

        public void AddEventFile(string FileName)
        {
            EventFileList.Add(new FileInfo(FileType.RawEvent, FileName));
        }
        public void AddDataFile(string FileName)
        {
            DataFileList.Add(new FileInfo(FileType.RawData, FileName));
        }

        public void AddAuxFile(FileType FileType, string FileName, string SerialNumber, System.DateTime TimeTag)
        {
            AuxFileList.Add(new FileInfo(FileType, FileName, SerialNumber, TimeTag));
        }
    }
}
