/*
 * Queues SMS jobs, typed into the form or passed to AddSmsJob, and sends them on a
 * BackgroundWorker that hands the shared job queue and the terminal control to SmsThreadControl.
 * Progress reports arrive on the UI thread. A Processing report copies the current job into the
 * input fields and locks them, while JobDone and JobFailed reports log the result and unlock the
 * fields. Closing the form while the worker is busy clears the queue, requests cancellation and
 * keeps the form open.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.ComponentModel;
using ClassLibraryBase;
using ClassLibraryCloudProcessors;
using ClassLibraryGenericDataBase;

namespace ClassLibraryGenericDevice
{
    public partial class FormSmsClientBase : FormBaseStyle
    {
        /// <summary>
        /// The UI thread adds jobs to this queue and clears it, and the worker thread reads it
        /// through BackgroundWorkerSms_DoWork.
        /// </summary>
        private SmsJobQueueControl ControlInfo = new SmsJobQueueControl();

        public FormSmsClientBase()
        {
            InitializeComponent();

            // The port list is read once here, when the form is built.
            ComboBoxPort.DataSource = SerialPort.GetPortNames();
            ComboBoxBaudRate.Text = "57600";
            TerminalCtrl.Font = AccessoryLibrary.GetTerminalFont(Font.Size);
        }

        private void VistaButtonSendSms_Click(object sender, EventArgs e)
        {
            int BaudRate = 57600;

            // Falls back to 57600 when the text is not a number, such as "abc" or an empty box.
            // This combo box is not a DropDownList, so free text is possible.
            if (!Int32.TryParse(ComboBoxBaudRate.Text, out BaudRate))
                BaudRate = 57600;
            // Jobs sent by hand carry an empty ID, so their log lines read "SMS ()".
            AddSmsJob(ComboBoxPort.Text, BaudRate, MaskedTextBoxPhoneNumber.Text, String.Empty, RichTextBoxSmsText.Text);
        }

        private void ToggleControl(bool Enabled)
        {
            ComboBoxPort.Enabled = Enabled;
            ComboBoxBaudRate.Enabled = Enabled;
            MaskedTextBoxPhoneNumber.Enabled = Enabled;
            RichTextBoxSmsText.Enabled = Enabled;
            VistaButtonSendSms.Enabled = Enabled;
        }

        public void SetUp(string RS232Port, int BaudRate)
        {
            // IndexOf returns -1 for a port that is not listed, which leaves no port selected.
            ComboBoxPort.SelectedIndex = ComboBoxPort.Items.IndexOf(RS232Port);
            ComboBoxBaudRate.Text = BaudRate.ToString();
        }

        public void AddSmsJob(string RS232Port, int BaudRate, string Recipient, string ID, string Text)
        {
            // The job is queued whether or not the worker is running. A new run starts only when
            // the worker is idle, because RunWorkerAsync throws on a busy BackgroundWorker.
            ControlInfo.AddQueue(new SmsJobControl(RS232Port, BaudRate, Recipient, ID, Text, 3));

            if (!BackgroundWorkerSms.IsBusy)
            {
                BackgroundWorkerSms.RunWorkerAsync();
            }
        }

        private void BackgroundWorkerSms_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and gives the shared info the terminal control before each
            // run.
            ControlInfo.TerminalCtrl = TerminalCtrl;

            SmsThreadControl MyControl = new SmsThreadControl();

            MyControl.DoThreadJob(sender as BackgroundWorker, ControlInfo, e);
        }

        private void AddStatusLog(SmsJobControl Job, SmsJobStatusType JobStatus)
        {
            try
            {
                StringBuilder Msg = new StringBuilder();

                Msg.Append("[" + DateTime.Now.ToString(AccessoryLibrary.FormatTimeOnly, AccessoryLibrary.CultureInfoCtrl) + "]");
                Msg.Append("SMS (");
                Msg.Append(Job.ID);
                Msg.Append(")[");
                Msg.Append(Job.PhoneNumber);
                Msg.Append("]..");
                Msg.Append(JobStatus.ToString());
                Msg.Append("..Retry = ");
                Msg.Append(Job.Retry.ToString());

                // The newest entry goes to the top. Past 50 entries, the bottom and oldest entry
                // is removed.
                ListBoxSmsStatus.Items.Insert(0, Msg.ToString());

                if (ListBoxSmsStatus.Items.Count > 50)
                    ListBoxSmsStatus.Items.RemoveAt(ListBoxSmsStatus.Items.Count - 1);

                ClassLibraryBase.DiagnosticLog.WriteLine(Msg.ToString());
                // Failed jobs also write their port, baud rate and phone number to the diagnostic
                // log.
                if (JobStatus == SmsJobStatusType.JobFailed)
                {
                    ClassLibraryBase.DiagnosticLog.WriteLine("  -ID:" + Job.ID);
                    ClassLibraryBase.DiagnosticLog.WriteLine("  -PortName:" + Job.PortName);
                    ClassLibraryBase.DiagnosticLog.WriteLine("  -BaudRate:" + Job.BaudRate.ToString());
                    ClassLibraryBase.DiagnosticLog.WriteLine("  -PhoneNo:" + Job.PhoneNumber);
                }
            }
            catch
            {
                // Exceptions thrown while logging are swallowed, so they never reach the
                // ProgressChanged handler.
                ;
            }
        }

        private void BackgroundWorkerSms_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SmsJobResultControl ControlsInfo = e.UserState as SmsJobResultControl;

            // The handler runs on the UI thread, so it can update the controls directly. Any
            // status without a case is ignored.
            switch (ControlsInfo.JobStatus)
            {
                case SmsJobStatusType.Processing:
                    ComboBoxPort.SelectedIndex = ComboBoxPort.Items.IndexOf(ControlsInfo.JobNow.PortName);
                    ComboBoxBaudRate.Text = ControlsInfo.JobNow.BaudRate.ToString();
                    MaskedTextBoxPhoneNumber.Text = ControlsInfo.JobNow.PhoneNumber;
                    RichTextBoxSmsText.Text = ControlsInfo.JobNow.Text;
                    ToggleControl(false);
                    break;

                case SmsJobStatusType.JobDone:
                    AddStatusLog(ControlsInfo.JobNow, ControlsInfo.JobStatus);
                    ToggleControl(true);
                    break;

                case SmsJobStatusType.JobFailed:
                    AddStatusLog(ControlsInfo.JobNow, ControlsInfo.JobStatus);
                    ToggleControl(true);
                    break;
            }
        }

        private void BackgroundWorkerSms_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ;
        }

        private void FormSmsClientBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled while the worker is busy, and EnableCloseWindowTimer receives
            // the same flag.
            e.Cancel = IsCancelWindowClose();

            EnableCloseWindowTimer(e.Cancel);
        }

        protected virtual bool IsCancelWindowClose()
        {
            if (BackgroundWorkerSms.IsBusy)
            {
                ControlInfo.ClearQueue();
                BackgroundWorkerSms.CancelAsync();
                // Returning true keeps the form open after the queue is cleared and cancellation
                // is requested.
                Thread.Sleep(10);

                return true;
            }

            return false;
        }
    }
}
