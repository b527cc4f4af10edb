/*
 * Runs terminal and modem jobs on a background worker for a TerminalControl taken from the worker
 * argument. The constructor binds one handler to each ThreadJobType. For each queued
 * ThreadJobControl, ExecThreadJob reports progress and dispatches through ExecThreadJobItem,
 * either to the matching handler or through a SequentialJobList. It then prints the outcome and
 * the elapsed time. The handlers open and close ports, dial and hang up a modem with AT commands,
 * drive a port-switch menu and start or stop TCP listening, all sharing ActiveTimeInfo for reply
 * timeouts. TerminateThread queues shutdown jobs ending with StopThreadLoop, and
 * ExecAfterThreadLoop closes a port that is still open.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using ClassLibraryBase;


namespace ClassLibraryGenericDevice
{
    public class TerminalThreadBase0010 : GenericThreadControl0000<ThreadJobType, ThreadJobControl>, InterfaceThreadControl<ThreadJobControl>
    {
        /// <summary>
        /// RegisterThreadJob replaces an existing entry of the same type. A derived constructor,
        /// which runs after this one, can therefore register its own handler for any of these job
        /// types.
        /// </summary>
        public TerminalThreadBase0010(object ParentCtrl) : base(ParentCtrl)
        {
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.JobMarker, JobMarker));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClearQueue, ClearQueue));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.OpenPort, OpenPort));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClosePort, ClosePort));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.DialPhone, DialPhone));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.HangUp, HangUp));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SwitchPort, SwitchPort));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StartListening, StartListening));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StopListening, StopListening));
            ActiveTimeInfo = new TimeInfo(null);
            
        }

        /// <summary>
        /// Assigned only in ExecBeforeThreadLoop. Apart from InterruptJob and ResetJob, members use
        /// it without a null check, so they need the thread loop to have started with a terminal.
        /// </summary>
        protected TerminalControl TerminalCtrl;

        /// <summary>
        /// Also forwards the interrupt to the terminal once one has been attached.
        /// </summary>
        public override void InterruptJob()
        {
            base.InterruptJob();
            if (TerminalCtrl != null) TerminalCtrl.InterruptJob();
        }
        public override void ResetJob()
        {
            base.ResetJob();
            if (TerminalCtrl != null) TerminalCtrl.ResetJob();
        }

        /// <summary>
        /// Keeps at most one registration per job type. An earlier entry with an equal JobToDo is
        /// removed before the new one goes to the base registration, so the last registration wins;
        /// ExecThreadJobItem calls the first match it finds in ListJobRegister.
        /// </summary>
        protected override sealed void RegisterThreadJob(JobRegisterControl JobRegister)
        {
            //check duplicated
            int DupIndex = -1;
            for (int i=0; i<ListJobRegister.Count; i++)
            {
                if (JobRegister.JobToDo.Equals(ListJobRegister[i].JobToDo))
                {
                    DupIndex = i;
                    break;
                }
            }
            if (DupIndex >=0 ) ListJobRegister.RemoveAt(DupIndex);
            base.RegisterThreadJob(JobRegister);
        }

        /// <summary>
        /// Drops pending jobs and interrupts the running one, then queues the release steps. A
        /// direct link or a socket client gets HangUp and ClosePort, and a socket server gets
        /// StopListening. Any other combination gets only StopThreadLoop, which always comes last
        /// so the loop exits after the release steps have run.
        /// </summary>
        protected override void TerminateThread()
        {
            ClearQueue();
            InterruptJob();

            switch (TerminalCtrl.ConnectType)
            {
                case ConnectType.DIRECT:
                    {
                        AddQueue(new ThreadJobControl(ThreadJobType.HangUp));
                        AddQueue(new ThreadJobControl(ThreadJobType.ClosePort));
                    }
                    break;
                case ConnectType.TCPIP:
                    {
                        switch (TerminalCtrl.OperateType)
                        {
                            case SocketOperateType.SocketClient:
                                {
                                    AddQueue(new ThreadJobControl(ThreadJobType.HangUp));
                                    AddQueue(new ThreadJobControl(ThreadJobType.ClosePort));
                                }
                                break;
                            case SocketOperateType.SocketServer:
                                {
                                    AddQueue(new ThreadJobControl(ThreadJobType.StopListening));
                                }
                                break;
                        }
                    }
                    break;
            }
            //be sure to not clear queue and interrept job in stop thread loop
            AddQueue(new ThreadJobControl(ThreadJobType.StopThreadLoop));
        }

        /// <summary>
        /// Reconnects synchronously on the worker using the terminal's current connection info. It
        /// closes the port, waits 100 ms, opens again and dials when DialPhoneNumber is set. If the
        /// open or the dial fails, the port is closed once more before returning false.
        /// </summary>
        protected virtual bool RebuildConnection(bool ShowMessage)
        {
            ConnectInfoType ConnectInfo = TerminalCtrl.GetConnectInfo();
            ThreadJobControl ClosePortJobCtrl = new ThreadJobControl(ThreadJobType.ClosePort);
            ClosePortJobCtrl.ConnectInfo = ConnectInfo;
            ClosePortJobCtrl.ShowMessage = ShowMessage;

            ThreadJobControl OpenPortJobCtrl = new ThreadJobControl(ThreadJobType.OpenPort);
            OpenPortJobCtrl.ConnectInfo = ConnectInfo;
            OpenPortJobCtrl.ShowMessage = ShowMessage;

            ClosePort(ClosePortJobCtrl);
            Thread.Sleep(100);
            bool Result = false;
            // Allows four OpenPort attempts back to back with no pause between them; the loop
            // stops at the first success.
            int RetryCount = 4;
            while (!Result && RetryCount > 0)
            {
                RetryCount--;
                Result = OpenPort(OpenPortJobCtrl);
            }
            if (Result && ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                ThreadJobControl DialPhoneJobCtrl = new ThreadJobControl(ThreadJobType.DialPhone);
                DialPhoneJobCtrl.ConnectInfo = ConnectInfo;
                DialPhoneJobCtrl.ShowMessage = ShowMessage;

                Result = DialPhone(DialPhoneJobCtrl);
            }
            if (!Result)//close port if failed
            {
                ClosePort(ClosePortJobCtrl);
            }
            if(ShowMessage)TerminalCtrl.LineFeedTerminal();
            Thread.Sleep(100);
            return Result;
        }

        /// <summary>
        /// Timing used whenever a job's ConnectInfo does not set UseTimeSetting.
        /// </summary>
        TimeInfo DefaultTimeInfo = new TimeInfo(null);
        /// <summary>
        /// Out-of-range arguments keep the current value. For example, (0, 0, 500) sets
        /// SendCharWait to 0, keeps WaitFirstByte and sets WaitNextByte to 500, because
        /// SendCharWait accepts zero but the two waits must be positive.
        /// </summary>
        protected void SetDefaultTerminalTimeInfo(int SendCharWait, int WaitFirstByte, int WaitNextByte)
        {
            if (SendCharWait >= 0) DefaultTimeInfo.SendCharWait = SendCharWait;
            if (WaitFirstByte > 0) DefaultTimeInfo.WaitFirstByte = WaitFirstByte;
            if (WaitNextByte > 0) DefaultTimeInfo.WaitNextByte = WaitNextByte;
        }

        /// <summary>
        /// Supplies the first-byte and next-byte waits for every TalkToLogger call that expects a
        /// reply in DialPhone and HangUp.
        /// </summary>
        protected TimeInfo ActiveTimeInfo { get; private set; }

        /// <summary>
        /// Applies the same keep-if-out-of-range rule, starting from DefaultTimeInfo, and makes the
        /// result active.
        /// </summary>
        protected void SetActiveTimeInfo(int SendCharWait, int WaitFirstByte, int WaitNextByte)
        {
            TimeInfo TimeSettingCfg = DefaultTimeInfo;
            if (SendCharWait >= 0) TimeSettingCfg.SendCharWait = SendCharWait;
            if (WaitFirstByte > 0) TimeSettingCfg.WaitFirstByte = WaitFirstByte;
            if (WaitNextByte > 0) TimeSettingCfg.WaitNextByte = WaitNextByte;
            ActiveTimeInfo = TimeSettingCfg;
        }

        protected bool DefaultTerminalReceiveData = false;

        #region Thread Job Function

        /// <summary>
        /// Does nothing and succeeds; queued on its own, it only produces the usual Processing and
        /// Done reports from ExecThreadJob.
        /// </summary>
        protected virtual bool JobMarker(ThreadJobControl JobCtrl)
        {
            return true;
        }
        protected virtual bool ClearQueue(ThreadJobControl JobCtrl)
        {
            ClearQueue();
            return true;
        }

        /// <summary>
        /// Closes any current port first and applies the job's connection info. It takes the job's
        /// own TimeInfo when UseTimeSetting is set, or DefaultTimeInfo otherwise, and copies its
        /// SendCharWait to the terminal before opening. The job result is the result of
        /// OpenPort(true).
        /// </summary>
        protected virtual bool OpenPort(ThreadJobControl JobCtrl)
        {
            TerminalCtrl.ClosePort();
            TerminalCtrl.SetConnectInfo(JobCtrl.ConnectInfo);
            if (JobCtrl.ConnectInfo.TimeInfo.UseTimeSetting)
            {
                ActiveTimeInfo = JobCtrl.ConnectInfo.TimeInfo;
            }
            else
            {
                ActiveTimeInfo = DefaultTimeInfo;
            }
            TerminalCtrl.SendOutCharWait = ActiveTimeInfo.SendCharWait;
            return TerminalCtrl.OpenPort(true);
        }
        /// <summary>
        /// Succeeds with no action when PortStatus shows no open port.
        /// </summary>
        protected virtual bool ClosePort(ThreadJobControl JobCtrl)
        {
            if (TerminalCtrl.PortStatus)
            {
                return !TerminalCtrl.ClosePort();
            }
            return true;
        }
        /// <summary>
        /// Fails at once without an open port and succeeds at once when carrier (DCD) is already
        /// present. Otherwise it makes up to four attempts with a 30 second wait between them. Each
        /// attempt sends the init string, checks that AT gets OK, dials and then watches for up to
        /// 60 seconds. A modem that does not answer AT ends all attempts at once, and cancel or
        /// interrupt also stops early.
        /// </summary>
        protected virtual bool DialPhone(ThreadJobControl JobCtrl)
        {
            if (!TerminalCtrl.PortStatus) return false;
            if (TerminalCtrl.DCDstatus) return true;//already connected

            // A number is trimmed and upper-cased, and anything not starting with AT gets
            // DialPhoneCmd in front. For example, "atdt123" is sent as "ATDT123", while "123"
            // becomes DialPhoneCmd followed by "123".
            string PhoneToDial = JobCtrl.ConnectInfo.ModemInfo.PhoneNumber.Trim();
            PhoneToDial = PhoneToDial.ToUpper();
            if (!PhoneToDial.StartsWith("AT"))
                PhoneToDial = TerminalCtrl.DialPhoneCmd + PhoneToDial;
            int SendCharWaitOld = TerminalCtrl.SendOutCharWait; //backup
            // Modem talk uses a per-character send wait of at least 100, so 20 becomes 100 and 250
            // stays 250. Every path leaves the loop by break and reaches the restore below.
            TerminalCtrl.SendOutCharWait = Math.Max(TerminalCtrl.SendOutCharWait, 100);
            bool DialSucceed = false;
            int MaxTryCount = 4;
            int TryCount = 0;
            if (JobCtrl.ShowMessage)
            {
                TerminalCtrl.LineFeedTerminal();
            }
            while (TryCount < MaxTryCount)
            {
                TryCount++;
                // Cancel and interrupt are checked before each attempt and again after the init
                // pause, so a stop request does not sit through a full dial.
                if (IsCancelThreadWorkerPending || IsInterruptJobPending) break;
                if (JobCtrl.ShowMessage)
                {
                    TerminalCtrl.SendToTerminal("Dialing " + PhoneToDial + " (" + TryCount.ToString() + "/" + MaxTryCount.ToString() + ")" + CtrlString.LF);
                }
                // The init string is sent without waiting for a reply, and the 500 ms pause gives
                // the modem time to take it before the AT check.
                TerminalCtrl.TalkToLogger(JobCtrl.ConnectInfo.ModemInfo.ModemInitString + CtrlString.CR, false);//init
                Thread.Sleep(500);
                if (IsCancelThreadWorkerPending || IsInterruptJobPending) break;
                // DialSucceed briefly holds the AT check result, so a failed check ends the method
                // with false.
                DialSucceed = TerminalCtrl.TalkToLogger("AT" + CtrlString.CR, "OK", ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte);
                if (!DialSucceed)//No response for phone check
                {
                    if (JobCtrl.ShowMessage)
                    {
                        TerminalCtrl.SendToTerminal("Modem Not Responding.." + CtrlString.LF);
                    }
                    break;
                }
                else
                {
                    DialSucceed = false;//reset for phone check
                }
                try
                {
                    TerminalCtrl.TalkToLogger(PhoneToDial + CtrlString.CR, true);//dial phhone
                    // Waits for connection by polling about every 100 ms. Carrier counts first,
                    // and then the received text is checked for CONNECT before any failure
                    // keyword, so text holding both counts as success.
                    DateTime EndTime = DateTime.Now.AddSeconds(60);
                    while (DateTime.Now < EndTime)
                    {
                        if (IsCancelThreadWorkerPending || IsInterruptJobPending) break;
                        TimeSpan SpanNow = EndTime - DateTime.Now;
                        int SpanPercent = 100 - (int)(SpanNow.Seconds / 60.0 * 100);
                        ReportProgressAndWait(SpanPercent, new ThreadResultControl(ThreadJobType.DialPhone, ThreadJobStatusType.Processing, JobCtrl));
                        Thread.Sleep(100);
                        if (TerminalCtrl.DCDstatus)
                        {
                            DialSucceed = true;
                            break;
                        }
                        else
                        {
                            string RecString = TerminalCtrl.GetPortString().ToUpper();
                            if (RecString.IndexOf("CONNECT") >= 0)
                            {
                                DialSucceed = true;
                                break;
                            }
                            // Any of these replies ends this attempt before the 60 seconds run out
                            // and leaves DialSucceed false.
                            if (RecString.IndexOf("ERROR") >= 0 || RecString.IndexOf("BUSY") >= 0 || RecString.IndexOf("NO ANSWER") >= 0 || RecString.IndexOf("NO CARRIER") >= 0 || RecString.IndexOf("NO DIALTONE") >= 0)
                            {
                                break;
                            }
                        }
                    }
                    Thread.Sleep(10);
                }
                finally
                {
                    // Runs even if the wait throws. Recording always stops, and ESC is only sent
                    // after a failed attempt.
                    TerminalCtrl.StopRecording();
                    if (!DialSucceed)//stop dialing
                    {
                        TerminalCtrl.TalkToLogger(CtrlString.ESC, false);
                    }
                }
                // Success, cancel or interrupt ends the attempts without a redial wait.
                if (IsCancelThreadWorkerPending || IsInterruptJobPending || DialSucceed) break;
                // No redial wait follows the fourth attempt.
                if (TryCount < MaxTryCount)
                {
                    ReportProgressAndWait(0, new ThreadResultControl(ThreadJobType.WaitForRedial, ThreadJobStatusType.Processing, JobCtrl));
                    if(IsCancelThreadWorkerPending)break;
                    if (JobCtrl.ShowMessage)
                    {
                        TerminalCtrl.SendToTerminal("Wait for "+30.ToString()+" Seconds to Re-Dial" + CtrlString.LF);
                    }
                    Thread.Sleep(100);
                    DateTime EndTime = DateTime.Now.AddSeconds(30);
                    // Only a cancel cuts this wait short. An interrupt is noticed at the top of
                    // the next attempt.
                    while (DateTime.Now < EndTime)
                    {
                        if (IsCancelThreadWorkerPending) break;
                        TimeSpan SpanNow = EndTime - DateTime.Now;
                        int SpanPercent = 100 - (int)(SpanNow.Seconds / 30.0 * 100);
                        ReportProgressAndWait(SpanPercent, new ThreadResultControl(ThreadJobType.WaitForRedial, ThreadJobStatusType.Processing, JobCtrl));
                        Thread.Sleep(100);
                    }
                    ReportProgressAndWait(0, new ThreadResultControl(ThreadJobType.WaitForRedial, ThreadJobStatusType.Done, JobCtrl));
                }
                if (IsCancelThreadWorkerPending) break;
            }//end for each try
            TerminalCtrl.SendOutCharWait = SendCharWaitOld;//restore
            return DialSucceed;
        }
        /// <summary>
        /// Only acts when a port is open and the connection is a dialed one; otherwise it returns
        /// true without sending anything. Each pass on a direct link first lowers DTR and polls for
        /// carrier loss. It then tries the +++, ATH0 and CR command exchange, each step running
        /// only if the previous one got its expected reply.
        /// </summary>
        protected virtual bool HangUp(ThreadJobControl JobCtrl)
        {
            bool HangUpSucceed = true;
            ConnectInfoType ConnectInfo = TerminalCtrl.GetConnectInfo();
            if (TerminalCtrl.PortStatus && ConnectInfo.ModemInfo.DialPhoneNumber)
            {
                HangUpSucceed = false;
                
                int SendCharWaitOld = TerminalCtrl.SendOutCharWait; //backup
                TerminalCtrl.SendOutCharWait = Math.Max(TerminalCtrl.SendOutCharWait, 100);
                int TryCount = 0;
                while (TryCount < 4)
                {
                    TryCount++;
                    if (!TerminalCtrl.PortStatus || IsCancelThreadWorkerPending || IsInterruptJobPending) break;
                    if (TryCount > 0  )
                    {
                        if(JobCtrl.ShowMessage)
                        TerminalCtrl.SendToTerminal("Hanging Up.." + TryCount.ToString() + CtrlString.LF);
                    }

                    if (TerminalCtrl.ConnectType == ConnectType.DIRECT)
                    {
                        // Carrier is polled four times at 500 ms, about 2 seconds in all. DTR is
                        // raised again either way before the command exchange is tried.
                        int CarrietLostWaitCount = 4;
                        TerminalCtrl.DTRstatus = false;
                        while (CarrietLostWaitCount > 0)
                        {
                            CarrietLostWaitCount--;
                            Thread.Sleep(500);
                            if (!TerminalCtrl.DCDstatus)
                            {
                                HangUpSucceed = true;
                                break;
                            }
                            if (!TerminalCtrl.PortStatus || IsCancelThreadWorkerPending) break;
                        }
                        TerminalCtrl.DTRstatus = true;
                        if (HangUpSucceed) break; //if carrier lost
                    }

                    if (!TerminalCtrl.PortStatus || IsCancelThreadWorkerPending || IsInterruptJobPending) break;
                    // +++ expects OK. ATH0 then expects its own echo, and the closing CR must be
                    // answered with OK.
                    HangUpSucceed = TerminalCtrl.TalkToLogger("+++", "OK", ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte);
                    if (!TerminalCtrl.PortStatus || IsCancelThreadWorkerPending) break;
                    if (HangUpSucceed)
                    {
                        HangUpSucceed = TerminalCtrl.TalkToLogger("ATH0", "ATH0", ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte);                        
                    }
                    if (!TerminalCtrl.PortStatus || IsCancelThreadWorkerPending) break;
                    if (HangUpSucceed)
                    {
                        HangUpSucceed = TerminalCtrl.TalkToLogger(CtrlString.CR, "OK", ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte);                        
                    }
                    if (!TerminalCtrl.PortStatus || IsCancelThreadWorkerPending) break;

                    // A direct link ends after one pass. It counts as hung up if the command
                    // exchange worked or carrier is gone.
                    if (TerminalCtrl.ConnectType == ConnectType.DIRECT)
                    {
                        HangUpSucceed = HangUpSucceed || !TerminalCtrl.DCDstatus;
                        break;
                    }

                }
                TerminalCtrl.SendOutCharWait = SendCharWaitOld;//restore
            }
            return HangUpSucceed;
            
        }
        /// <summary>
        /// Uses fixed 3000 and 3000 waits instead of ActiveTimeInfo.
        /// </summary>
        protected virtual bool SwitchPort(ThreadJobControl JobCtrl)
        {
            return ExecSwitchPort(TerminalCtrl, JobCtrl.ConnectInfo.ModemInfo.SwitchPort, 3000, 3000);
        }
        /// <summary>
        /// Static, so it can be called with any TerminalControl outside the worker. An empty or
        /// null ID succeeds with nothing sent. Otherwise it tries "~" up to four times until
        /// "help):" is received, then sends "W" and the ID, each expecting "help):", and finally
        /// "X" expecting "menu". The first failed step stops the chain and gives the result.
        /// </summary>
        public static bool ExecSwitchPort(TerminalControl TerminalCtrl, string SwitchPortID, int WaitFirstByte, int WaitNextByte)
        {
            if (string.IsNullOrEmpty(SwitchPortID)) return true;

            bool Result = false;
            int CountDown = 4;
            while (CountDown > 0)
            {
                CountDown--;
                Result = TerminalCtrl.TalkToLogger("~", "help):", WaitFirstByte, WaitNextByte);
                if (Result) break;
            }
            if (Result)
            {
                Result = TerminalCtrl.TalkToLogger("W", "help):", WaitFirstByte, WaitNextByte);
            }
            if (Result)
            {
                Result = TerminalCtrl.TalkToLogger(SwitchPortID, "help):", WaitFirstByte, WaitNextByte);
            }
            if (Result)
            {
                Result = TerminalCtrl.TalkToLogger("X", "menu", WaitFirstByte, WaitNextByte);
            }

            return Result;
        }

        /// <summary>
        /// Closes any current port and switches the terminal to TCP/IP with the job's address and
        /// port. It picks timing the same way OpenPort does, then listens on the job's port and
        /// always returns true.
        /// </summary>
        protected virtual bool StartListening(ThreadJobControl JobCtrl)
        {
            TerminalCtrl.ClosePort();

            TerminalCtrl.ConnectType = ConnectType.TCPIP;
            TerminalCtrl.IpAddress = JobCtrl.ConnectInfo.NetWorkInfo.IpAddress;
            TerminalCtrl.IpPort = JobCtrl.ConnectInfo.NetWorkInfo.IpPort;
            if (JobCtrl.ConnectInfo.TimeInfo.UseTimeSetting)
            {
                ActiveTimeInfo = JobCtrl.ConnectInfo.TimeInfo;
            }
            else
            {
                ActiveTimeInfo = DefaultTimeInfo;
            }
            TerminalCtrl.SendOutCharWait = ActiveTimeInfo.SendCharWait;
            if (JobCtrl.ShowMessage)
            {
                TerminalCtrl.SendToTerminal("Start Listening.." + "Port:" + TerminalCtrl.IpPort.ToString() + CtrlString.LF);
            }
            TerminalCtrl.Listen(JobCtrl.ConnectInfo.NetWorkInfo.IpPort);
            return true;
        }
        /// <summary>
        /// Always returns true after asking the terminal to stop listening.
        /// </summary>
        protected virtual bool StopListening(ThreadJobControl JobCtrl)
        {
            if (JobCtrl.ShowMessage)
            {
                TerminalCtrl.SendToTerminal("Stop Listening.." + "Port:" + TerminalCtrl.IpPort.ToString() + CtrlString.LF);
            }
            TerminalCtrl.StopListen();
            return true;
        }

        #endregion

        #region Thread Execution Override and Entry, keep the routine unchanged

        /// <summary>
        /// Accepts either a TerminalControl or a TerminalThreadArgumentControl wrapping one as the
        /// worker argument. Returns false, so the loop should not run, when no terminal is found.
        /// </summary>
        protected override bool ExecBeforeThreadLoop(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            if (base.ExecBeforeThreadLoop(Worker, e))
            {
                if (e.Argument is TerminalControl)
                {
                    TerminalCtrl = e.Argument as TerminalControl;
                }
                else if (e.Argument is TerminalThreadArgumentControl)
                {
                    TerminalThreadArgumentControl TerminalThreadCtrl = e.Argument as TerminalThreadArgumentControl;
                    TerminalCtrl = TerminalThreadCtrl.TerminalCtrl;
                }
            }
            return TerminalCtrl != null ;
        }
        /// <summary>
        /// Runs one job, sets its JobStatus and returns whether it succeeded. A SequentialJobList
        /// recurses into each nested job in order, so lists may nest. Any other type goes to the
        /// first registered handler for it, and a type with no handler gives false with JobStatus
        /// unchanged.
        /// </summary>
        private bool ExecThreadJobItem(ThreadJobControl JobCtrl)
        {
            bool Result = false;
            switch (JobCtrl.JobToDo)
            {
                case ThreadJobType.SequentialJobList:
                    if (JobCtrl.SequentialJob.JobList != null)
                    {
                        Result = true;
                        // A nested job that requires the previous job to be done is skipped after
                        // the last executed job failed. A skipped job leaves PreviousDone as it
                        // was, so for A failed, B skipped and C requiring done, C is skipped too.
                        // Result turns false at the first failure or at a cancel or interrupt, and
                        // stays false.
                        bool PreviousDone = true;
                        for (int i = 0; i < JobCtrl.SequentialJob.JobList.Count; i++)
                        {
                            if (IsCancelThreadWorkerPending || IsInterruptJobPending)
                            {
                                Result = false;
                                break;
                            }

                            ThreadJobControl NestedJobCtrl = JobCtrl.SequentialJob.JobList[i];
                            bool TakeAction = PreviousDone || !NestedJobCtrl.SequentialJob.RequirePreviousJobDone;
                            //if key job setting then find the job
                            if(NestedJobCtrl.SequentialJob.KeyJob != null)
                            {
                                // A KeyJob found earlier in the same list overrides the
                                // previous-job rule, and the job runs only when that key job is
                                // Done. For [A, X, B keyed to A] with A Done and X failed, B still
                                // runs. A key job not found earlier leaves the normal rule in
                                // place.
                                for (int j=0; j<i; j++)
                                {
                                    if(JobCtrl.SequentialJob.JobList[j].Equals(NestedJobCtrl.SequentialJob.KeyJob))
                                    {
                                        TakeAction = NestedJobCtrl.SequentialJob.KeyJob.JobStatus == ThreadJobStatusType.Done;
                                        break;
                                    }
                                }
                            }

                            if (TakeAction)
                            {
                                // Each executed nested job is reported as Processing, then with
                                // its final status, then as Message when ReportMessage is set.
                                ReportProgressAndWait(0, new ThreadResultControl(NestedJobCtrl.JobToDo, ThreadJobStatusType.Processing, NestedJobCtrl));

                                PreviousDone = ExecThreadJobItem(NestedJobCtrl);
                                if (PreviousDone)
                                {
                                    NestedJobCtrl.JobStatus = ThreadJobStatusType.Done;
                                }
                                else
                                {
                                    NestedJobCtrl.JobStatus = ThreadJobStatusType.Failed;
                                }
                                ReportProgressAndWait(0, new ThreadResultControl(NestedJobCtrl.JobToDo, NestedJobCtrl.JobStatus, NestedJobCtrl));

                                if (NestedJobCtrl.ReportMessage)
                                {
                                    ReportProgressAndWait(0, new ThreadResultControl(NestedJobCtrl.JobToDo, ThreadJobStatusType.Message, NestedJobCtrl));
                                }
                            }
                            //merge immediate job result
                            Result = Result && PreviousDone;
                        }
                    }
                    // A KeyJob on the list itself decides the list's result alone and overrides
                    // the merged result. This applies even when JobList is null, which otherwise
                    // leaves Result false.
                    if (JobCtrl.SequentialJob.KeyJob != null)
                    {
                        if (JobCtrl.SequentialJob.KeyJob.JobStatus == ThreadJobStatusType.Done)
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Done;
                            Result = true;
                        }
                        else
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Failed;
                            Result = false;
                        }
                    }
                    else
                    {
                        if (Result)
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Done;
                        }
                        else
                        {
                            JobCtrl.JobStatus = ThreadJobStatusType.Failed;
                        }
                    }
                    break;
                default:
                    foreach (JobRegisterControl JobRegCtrl in ListJobRegister)
                    {
                        if (JobRegCtrl.JobToDo == JobCtrl.JobToDo && JobRegCtrl.DelegateThreadJob != null)
                        {
                            Result = JobRegCtrl.DelegateThreadJob(JobCtrl);
                            if (Result)
                            {
                                JobCtrl.JobStatus = ThreadJobStatusType.Done;
                            }
                            else
                            {
                                JobCtrl.JobStatus = ThreadJobStatusType.Failed; 
                            }
                            break;
                        }
                    }
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Per-job entry point called by the base loop. Job state is reset before and after the
        /// job. StopThreadLoop is handled here instead of by a handler and returns StopLoop after
        /// reporting Done. Other jobs are timed, and their Done or Failed status with elapsed time
        /// is printed when ShowMessage is set and then reported.
        /// </summary>
        protected sealed override ExecThreadJobResult ExecThreadJob(ThreadJobControl JobCtrl)
        {
            ResetJob();
            if (JobCtrl.ClearDisplay)
            {
                TerminalCtrl.ClearTerminal();
            }
            if (JobCtrl.ShowMessage)
            {
                if(JobCtrl.JobToDo == ThreadJobType.SequentialJobList)
                    TerminalCtrl.SendToTerminal(CtrlString.LF + "[" + JobCtrl.SequentialJob.JobName + "]" + CtrlString.LF);
                else
                    TerminalCtrl.SendToTerminal(CtrlString.LF + "[" + JobCtrl.JobName + "]" + CtrlString.LF);
            }
            ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Processing, JobCtrl));

            if (JobCtrl.JobToDo == ThreadJobType.StopThreadLoop)
            {
                ReportProgressAndWait(0, new ThreadResultControl(ThreadJobType.StopThreadLoop, ThreadJobStatusType.Done, JobCtrl));
                return ExecThreadJobResult.StopLoop;
            }

            Stopwatch JobWatch = new Stopwatch();
            JobWatch.Reset();
            JobWatch.Start();
            

            bool Result = ExecThreadJobItem(JobCtrl);
            
            JobWatch.Stop();
            
            if (Result)
            {
                if (JobCtrl.ShowMessage)
                {
                    if (JobCtrl.JobToDo == ThreadJobType.SequentialJobList)
                        TerminalCtrl.SendToTerminal(CtrlString.LF + "[" + JobCtrl.SequentialJob.JobName + "].." + ThreadJobStatusType.Done.ToString());
                    else
                        TerminalCtrl.SendToTerminal(CtrlString.LF + "[" + JobCtrl.JobName + "].." + ThreadJobStatusType.Done.ToString());

                    // Elapsed time is printed as two-digit minutes, two-digit seconds and
                    // three-digit milliseconds joined by CtrlString.DOT. For example, 65,042 ms
                    // prints 01, 05 and 042.
                    TerminalCtrl.SendToTerminal("(" + JobWatch.Elapsed.Minutes.ToString("00") + ":" + JobWatch.Elapsed.Seconds.ToString("00") + CtrlString.DOT + JobWatch.Elapsed.Milliseconds.ToString("000") + ")" + CtrlString.LF);
                }
                ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Done, JobCtrl));
            }
            else
            {
                if (JobCtrl.ShowMessage)
                {
                    if (JobCtrl.JobToDo == ThreadJobType.SequentialJobList)
                        TerminalCtrl.SendToTerminal(CtrlString.LF + "[" + JobCtrl.SequentialJob.JobName + "].." + ThreadJobStatusType.Failed.ToString());
                    else
                        TerminalCtrl.SendToTerminal(CtrlString.LF + "[" + JobCtrl.JobName + "].." + ThreadJobStatusType.Failed.ToString());

                    TerminalCtrl.SendToTerminal("(" + JobWatch.Elapsed.Minutes.ToString("00") + ":" + JobWatch.Elapsed.Seconds.ToString("00") + CtrlString.DOT + JobWatch.Elapsed.Milliseconds.ToString("000") + ")" + CtrlString.LF);
                }
                ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Failed, JobCtrl));
            }
            if(JobCtrl.ReportMessage)
            {
                ReportProgressAndWait(0, new ThreadResultControl(JobCtrl.JobToDo, ThreadJobStatusType.Message, JobCtrl));
            }
            ResetJob();
            return ExecThreadJobResult.StayInLoop;
        }


        /// <summary>
        /// After the base cleanup, closes the port if the loop left it open.
        /// </summary>
        protected override void ExecAfterThreadLoop(BackgroundWorker Worker, DoWorkEventArgs e)
        {
            
            base.ExecAfterThreadLoop(Worker, e);
            if (TerminalCtrl.PortStatus)
            {
                TerminalCtrl.ClosePort();
            }
        }

        #endregion
    }




}
