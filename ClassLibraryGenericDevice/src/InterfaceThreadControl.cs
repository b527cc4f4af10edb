/*
 * Declares the queue and thread operations a job-thread controller offers, from queueing and
 * running jobs to interrupting and resetting them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public interface InterfaceThreadControl<JobControlType>
    {
        void AddQueue(JobControlType JobCtrl);
        void ClearQueue();
        void DoThreadJob(BackgroundWorker Worker, DoWorkEventArgs e);
        void ReleaseManualResetEvent();
        void InterruptJob();
        void ResetJob();
        int GetQueueJobCount();
        void SetStopThreadWhenNoJobInQueue(bool Value);
    }
}
