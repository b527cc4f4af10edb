/*
 * Enums for printing: the stages a print job's status passes through, the kinds of job that can be
 * requested, and the reply to such a request.
 */
namespace ClassLibraryBase
{
    public enum PrintJobStatsType
    {
        None,
        Processing,
        DataReady,
        BeginPrint,
        Printing,
        EndPrint,
        Failed,
        Cancelled,
    }

    public enum PrintJobType
    {
        None,
        Prepare,
        Preview,
        Print,
        StopAllJob,
    }

    public enum RequestedJobResult
    {
        Accepted,
        Rejected,
        Busy,
    }
}
