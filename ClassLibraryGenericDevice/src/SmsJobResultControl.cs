/*
 * Progress payload that pairs a job with its status, passed as the user state of
 * BackgroundWorker.ReportProgress.
 */
using System;

namespace ClassLibraryGenericDevice
{
    public class SmsJobResultControl : EventArgs
    {
        public SmsJobStatusType JobStatus;
        public SmsJobControl JobNow;

        public SmsJobResultControl(SmsJobStatusType JobStatus, SmsJobControl JobNow)
        {
            this.JobStatus = JobStatus;
            this.JobNow = JobNow;
        }
    }
}
