/*
 * Sends queued text messages to a socket peer, one job at a time, in framed form with a checksum.
 * A BackgroundWorker runs DoThreadJob, which takes each job from ThreadSocketClientQueueJobInfo.
 * For each step it resets a ManualResetEvent, raises ReportProgress and blocks until the progress
 * handler sets that event again. This lets the handler set up the text, connect and close on its
 * own thread. The frame is built by SocketDataCoding.EncodeMessage. The listening side,
 * ThreadSocketServerQueueJobControl, takes it apart again with DecodeMessage.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Sequence
    ///     (1) Start TCPClient Connect
    ///     (2) If success, send out the 'Msg',
    ///     (3) and then keys in the Carriage-Return to terminates.
    ///     (4) Jobdone
    ///     (5) If the jobthread is closed, then stop the Client-Connect job
    /// </summary>
    public enum SocketClientQueueJobStepType
    {
        /// <summary>
        /// These values are passed as the percentage argument of ReportProgress, so the progress
        /// handler switches on them to know which step to perform.
        /// </summary>
        ClientQueue_SetUp = 0,
        ClientQueue_Open = 1,
        ClientQueue_Close = 2,
        ClientQueue_Done = 3,
        ClientQueue_Failed = 4,
    }

    public sealed class SocketDataCoding
    {
        /// <summary>
        /// The checksum is the decimal sum of the low byte of each character, written between the
        /// ETX and EOT control strings. For example, "AB" gives 65 + 66 = 131, so the frame is STX,
        /// "AB", ETX, "131", EOT and CR.
        /// </summary>
        public static string EncodeMessage(string Msg)
        {
            int Checksum = 0;
            for (int i = 0; i < Msg.Length; i++)
                Checksum += (byte)Msg[i];

            return CtrlString.STX + Msg + CtrlString.ETX + Checksum + CtrlString.EOT + CtrlString.CR;
        }

        public static bool DecodeMessage(string Package, out string MessageStr)
        {
            MessageStr = string.Empty;
            var Ret = false;
            string[] Root = Package.Split(new char[] { '\u0002', '\u0003', '\u0004' }, StringSplitOptions.RemoveEmptyEntries);
            if (Root.Length >= 2)
            {
                int Checksum = 0;
                for (int i = 0; i < Root[0].Length; i++)
                    Checksum += (byte)Root[0][i];
                if (string.Compare(Checksum.ToString(), Root[1]) == 0)
                {
                    MessageStr = Root[0];
                    Ret = true;
                }
            }
            return Ret;
        }
    }

    /// <summary>
    /// Enqueuing a Server Command to a list
    /// Dequeing it..
    /// </summary>
    public class ThreadSocketClientQueueJobControl
    {
        /// <summary>
        ///   Controlled thread priority
        ///     if Process in High, this route will stop the current and important processing that uses High Priority as well!
        /// </summary>
        private TimeInfo SocketTimeInfo = new TimeInfo(null);

        /// <summary>
        /// The zero wait is copied into the terminal at the start of DoThreadJob, so characters go
        /// out without a pause between them.
        /// </summary>
        public ThreadSocketClientQueueJobControl()
        {
            SocketTimeInfo.SendCharWait = 0;
        }

        /// <summary>
        /// Thread entry...
        /// </summary>
        /// <param name="Worker"></param>
        /// <param name="ControlInfo"></param>
        /// <param name="e"></param>
        public void DoThreadJob(BackgroundWorker Worker, ThreadSocketClientQueueJobInfo ControlInfo, DoWorkEventArgs e)
        {
            // The loop ends when cancellation is requested or when the queue is empty, so the
            // thread stops by itself once every job has been sent or dropped.
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            ControlInfo.TerminalCtrl.SendOutCharWait = SocketTimeInfo.SendCharWait;
            var IdleTime = new Random();
            while (!Worker.CancellationPending)
            {
                var Job = ControlInfo.GetJobInQueue();
                if (Job == null)
                    break;
                // The event is reset before ReportProgress. The progress handler must set it
                // again, or call ReleaseAllManualResetEvent; otherwise WaitOne blocks this thread
                // for good.
                ControlInfo.ClientSetTextDone.Reset();
                Worker.ReportProgress((int)SocketClientQueueJobStepType.ClientQueue_SetUp, Job);
                ControlInfo.ClientSetTextDone.WaitOne();
                // Cancellation is checked after every wait, so releasing the events after a cancel
                // lets the thread leave without running the next step.
                if (Worker.CancellationPending)
                    break;
                ControlInfo.ClientConnectDone.Reset();
                Worker.ReportProgress((int)SocketClientQueueJobStepType.ClientQueue_Open);
                ControlInfo.ClientConnectDone.WaitOne();
                if (Worker.CancellationPending)
                    break;
                // Random.Next excludes its upper bound, so the pause lasts from 10 to 149 ms.
                Thread.Sleep(IdleTime.Next(10, 150));
                var ResultFlag = false;
                // If the port did not open, no close step is raised, and the attempt counts as a
                // failure below.
                if (ControlInfo.TerminalCtrl.PortStatus)
                {
                    // The close step runs whether or not the send succeeded, and Done is reported
                    // only afterwards.
                    ResultFlag = ControlInfo.TerminalCtrl.TalkToLogger(SocketDataCoding.EncodeMessage(Job.Msg), false, PortRecordingType.ByteCircularArray);
                    ControlInfo.ClientConnectDone.Reset();
                    Worker.ReportProgress((int)SocketClientQueueJobStepType.ClientQueue_Close);
                    ControlInfo.ClientConnectDone.WaitOne();
                    if (Worker.CancellationPending)
                        break;
                    if (ResultFlag)
                        Worker.ReportProgress((int)SocketClientQueueJobStepType.ClientQueue_Done, Job);
                }
                if (!ResultFlag)
                {
                    // A job with Retry set to 3 gets three attempts: the count drops to 2, then 1,
                    // then 0. At zero, Failed is reported instead of putting the job back at the
                    // end of the queue.
                    Job.Retry -= 1;
                    if (Job.Retry == 0)
                        Worker.ReportProgress((int)SocketClientQueueJobStepType.ClientQueue_Failed, Job);
                    else
                        ControlInfo.AddQueue(Job);
                }
                // Five random pauses of 10 to 149 ms give 50 to 745 ms between jobs, and
                // cancellation is checked before each one.
                for (int i = 0; i < 5; i++)
                {
                    if (Worker.CancellationPending)
                        break;
                    Thread.Sleep(IdleTime.Next(10, 150));
                }
            }
            // Reached both by a break and by cancellation, so the terminal is cleared on every
            // exit from the loop.
            ControlInfo.TerminalCtrl.ClearTerminal();
        }
    }
}
