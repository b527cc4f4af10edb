/*
 * Names the steps of a device queue job, with NONE first so that it is the enum's default value.
 */
using ClassLibraryBase;
using System.Windows.Forms;
using ClassLibraryGenericDataBase;
using ClassLibraryCloudProcessors;
using ClassLibraryTwitter;

namespace ClassLibraryGenericDevice
{
    public enum DeviceBaseQueueJobStepType
    {
        NONE,
        AddJob,
        StartJob,
        HangupStatus,
        ResetClock,
        JobStatus,
        StopJob,
        MessageBox
    }
}
