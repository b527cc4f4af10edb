/*
 * Event argument wrappers that carry an FTP job result, or a result paired with directory and file
 * name lists, through the generic event-args base type.
 */
using ClassLibraryBase;
using System.Collections.Generic;

namespace ClassLibraryGenericDevice
{
    public class FtpEventArgs : GenericEventArgs<FtpJobResultControl>
    {
        public FtpEventArgs(FtpJobResultControl ResultInfo)
            : base(ResultInfo)
        {
        }
    }

    public class FtpDirFileList
    {
        public FtpJobResultControl ResultInfo;
        public List<string> DirList;
        public List<string> FileList;
        /// <summary>
        /// The lists are stored by reference as given, and null is kept as null.
        /// </summary>
        public FtpDirFileList(FtpJobResultControl ResultInfo, List<string> DirList, List<string> FileList)
        {
            this.ResultInfo = ResultInfo;
            this.DirList = DirList;
            this.FileList = FileList;
        }
    }

    public class FtpDirListEventArgs : GenericEventArgs<FtpDirFileList>
    {
        public FtpDirListEventArgs(FtpDirFileList DirFileList)
            : base(DirFileList)
        {
        }
    }
}
