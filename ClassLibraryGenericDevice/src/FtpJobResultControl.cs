/*
 * Holds the outcome of one FTP job: its type, status, byte count, message, directory and file
 * listings and a new directory name.
 */
using System;
using System.Collections.Generic;

namespace ClassLibraryGenericDevice
{
    public class FtpJobResultControl : EventArgs
    {
        public FtpJobType JobNow;
        public FtpJobStatusType JobStatus;
        public long BytesTransferred = 0;
        public string Message = string.Empty;
        public List<string> DirList = new List<string>();
        public List<string> FileList = new List<string>();
        public string NewDirectory = string.Empty;

        public FtpJobResultControl()
        {

        }

        /// <summary>
        /// The lists are assigned by reference, so both objects share them and Clear on either
        /// empties both.
        /// </summary>
        public FtpJobResultControl(FtpJobResultControl Info)
        {
            JobNow = Info.JobNow;
            JobStatus = Info.JobStatus;
            BytesTransferred = Info.BytesTransferred;
            Message = Info.Message;
            DirList = Info.DirList;
            FileList = Info.FileList;
            NewDirectory = Info.NewDirectory;
        }

        /// <summary>
        /// JobNow and JobStatus are left unchanged.
        /// </summary>
        public void Clear()
        {
            BytesTransferred = 0;
            Message = string.Empty;
            NewDirectory = string.Empty;
            DirList.Clear();
            FileList.Clear();
        }
    }
}
