/*
 * Carries work and results through a threaded job queue as event arguments. A job control wraps
 * one job value with display, reporting, time-zone and free-form tag options. A result control
 * pairs a job value with its status, the control that produced it, a response object, a message
 * and progress counters.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;


namespace ClassLibraryGenericDevice
{
    public class GenericThreadJobControl0000<JobType> : EventArgs
    {

        public JobType JobToDo;

        public string JobName = string.Empty;

        public ThreadJobStatusType JobStatus;


        /// <summary>
        /// Filled from the local clock by the field initializer, so it holds the construction time.
        /// </summary>
        public DateTime TimeAddInQueue = DateTime.Now;

        public bool ShowMessage = true;
        public bool ReportMessage = false;

        public bool ShowErrMsgWindow = true;

        public bool ClearDisplay = false;

        public string TimeZoneID = string.Empty;

        public long TimeZoneOffsetInMilliSecond = 0;

        public string Message = string.Empty;

        public object DataTag = null;


        public GenericThreadJobControl0000(JobType JobToDo)
        {
            this.JobToDo = JobToDo;
        }
    }




    public class GenericThreadResultControl0000<JobType, JobControlType> : EventArgs
    {

        public ThreadJobStatusType JobStatus;

        public JobType JobToDo;


        public JobControlType JobCtrl;


        public object Response = null;

        public string MsgString = string.Empty;

        public int Progress = 0;

        public int Index = 0;

        public int Count = 0;

        /// <summary>
        /// Chains to the three-argument constructor first, then adds the message text.
        /// </summary>
        public GenericThreadResultControl0000(JobType JobToDo, ThreadJobStatusType JobStatus, JobControlType JobCtrl, string MsgString) 
            : this(JobToDo, JobStatus, JobCtrl)
        {

            this.MsgString = MsgString;

        }

        public GenericThreadResultControl0000(JobType JobToDo, ThreadJobStatusType JobStatus, JobControlType JobCtrl)
        {

            this.JobToDo = JobToDo;

            this.JobStatus = JobStatus;

            this.JobCtrl = JobCtrl;
        }

        /// <summary>
        /// Sets status to Message and leaves JobCtrl at its default, for results that are only
        /// text.
        /// </summary>
        public GenericThreadResultControl0000(JobType JobToDo, string MsgString)
        {

            this.JobToDo = JobToDo;

            this.JobStatus = ThreadJobStatusType.Message;

            this.MsgString = MsgString;

        }
    }

}
