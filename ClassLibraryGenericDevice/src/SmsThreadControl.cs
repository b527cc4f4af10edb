/*
 * Runs queued SMS jobs on a BackgroundWorker thread and sends each through a serial modem with AT
 * commands. DoThreadJob pulls jobs from the shared queue, rejects incomplete ones and calls
 * SendSMS, which configures the queue's TerminalControl, sends a hex PDU and closes the port.
 * Every outcome is reported through ReportProgress. ControlInfo is set by DoThreadJob before any
 * send.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Threading;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class SmsThreadControl
    {
        public string ErrMsg
        {
            get { return _ErrMsg; }
            set { _ErrMsg = value; }
        }

        private string _ErrMsg = string.Empty;

        private SmsJobQueueControl ControlInfo;

        public SmsThreadControl()
        { }

        /// <summary>
        /// Swaps each pair of characters, so "1234" becomes "2143"; the loop covers Length / 2
        /// pairs, which means an odd trailing character is not copied.
        /// </summary>
        private string SMSphone(string PhoneNumber)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < PhoneNumber.Length / 2; i++)
            {
                sb.Append(PhoneNumber[i * 2 + 1]);
                sb.Append(PhoneNumber[i * 2]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Encodes the text as big-endian UTF-16 hex, with two digits per byte, and sets Length to
        /// the number of code units; "Hi" gives "00480069" and Length 2.
        /// </summary>
        private string SMSmessage(string Text, ref int Length)
        {
            byte[] array = Encoding.BigEndianUnicode.GetBytes(Text);
            int n = array.Length;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < n; ++i)
                sb.Append(array[i].ToString("X2"));

            Length = n / 2;
            return sb.ToString();
        }

        private bool SendSMS(
            string RS232Port,
            int BaudRate,
            string Recipient,
            string Text)
        {
            bool Success = false;

            ControlInfo.TerminalCtrl.ConnectType = ConnectType.DIRECT;
            ControlInfo.TerminalCtrl.ComPortName = RS232Port;
            ControlInfo.TerminalCtrl.ComPortBaudRate = BaudRate;
            if (ControlInfo.TerminalCtrl.OpenPort(true))
            {
                int SendWait = ControlInfo.TerminalCtrl.SendOutCharWait;
                // The per-character delay is raised to at least 50 for this send and restored in
                // finally after the port closes.
                ControlInfo.TerminalCtrl.SendOutCharWait = Math.Max(ControlInfo.TerminalCtrl.SendOutCharWait, 50);

                try
                {
                    int Length = 0;

                    string Phone = SMSphone(Recipient);
                    string Message = SMSmessage(Text, ref Length);

                    // Twice the code-unit count is the encoded byte count, written as at least two
                    // hex digits: 4 ("04") for "Hi", and counts above 255 give three digits.
                    int SmsCodeLen = Length + Length;
                    string Cmd = "0011000A81" + Phone + "0008A7" + SmsCodeLen.ToString("X2") + Message;
                    Success = ControlInfo.TerminalCtrl.TalkToLogger(
                        CtrlString.ESC + CtrlString.ESC,
                        false);

                    // Only this AT check's result decides whether the send continues.
                    Success = ControlInfo.TerminalCtrl.TalkToLogger("AT" + CtrlString.CR, "OK", 3000, 1000);

                    if (Success)
                    {
                        // The value for AT+CMGS is the byte count plus 13, e.g. 17 for "Hi", and
                        // the send then waits for the modem's ">" prompt.
                        int SmsLen = Length + Length + 13;
                        Success = ControlInfo.TerminalCtrl.TalkToLogger("AT+CMGS=" + SmsLen.ToString() + CtrlString.CR, ">", 3000, 1000);
                    }

                    if (Success)
                    {
                        // The PDU ends with 0x1A (Ctrl-Z) and waits longer for OK than the earlier
                        // commands.
                        Success = ControlInfo.TerminalCtrl.TalkToLogger(Cmd + "\x1A", "OK", 10000, 1000);
                    }
                }
                catch (Exception ex)
                {
                    Success = false;
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    ControlInfo.TerminalCtrl.ClosePort();
                    ControlInfo.TerminalCtrl.SendOutCharWait = SendWait;
                }
            }
            return Success;
        }

        public virtual void DoThreadJob(BackgroundWorker Worker, SmsJobQueueControl ThreadInfo, DoWorkEventArgs e)
        {
            ControlInfo = ThreadInfo;
            ControlInfo.Worker = Worker;

            Random ran = new Random();

            // The loop stops on cancellation or an empty queue, so the worker ends once all jobs,
            // retries included, are done.
            while (!Worker.CancellationPending)
            {
                SmsJobControl JobNow = ControlInfo.GetJobInQueue();
                if (JobNow == null)
                {
                    break;
                }

                // Jobs without a port, a positive baud rate, a number or text are reported as
                // failed and never retried.
                if (string.IsNullOrEmpty(JobNow.PortName))
                {
                    Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.JobFailed, JobNow));
                }
                else if (JobNow.BaudRate <= 0)
                {
                    Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.JobFailed, JobNow));
                }
                else if (string.IsNullOrEmpty(JobNow.PhoneNumber))
                {
                    Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.JobFailed, JobNow));
                }
                else if (string.IsNullOrEmpty(JobNow.Text))
                {
                    Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.JobFailed, JobNow));
                }
                else
                {
                    Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.Processing, JobNow));

                    //Try SMS
                    JobNow.Retry--;

                    if (SendSMS(JobNow.PortName,
                                JobNow.BaudRate,
                                JobNow.PhoneNumber,
                                JobNow.Text)
                       )
                    {
                        Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.JobDone, JobNow));
                    }
                    else
                    {
                        if (JobNow.Retry > 0)
                        {
                            // A copy is queued, so the job carried by the JobFailed report is not
                            // changed by later attempts.
                            ControlInfo.AddQueue(new SmsJobControl(JobNow));
                        }
                        Worker.ReportProgress(0, new SmsJobResultControl(SmsJobStatusType.JobFailed, JobNow));
                    }
                }

                // Waits between jobs with up to ten random sleeps of 10 to 149 ms and checks for
                // cancellation before each one.
                for (int i = 0; i < 10; i++)
                {
                    if (Worker.CancellationPending)
                    {
                        break;
                    }
                    Thread.Sleep(ran.Next(10, 150));
                }
            }
        }
    }
}
