namespace ClassLibraryGenericDevice
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ClassLibraryBase;

    [ToolboxItem(false)]
    public class BkGrndMsgDevice0010 : UserControlMonoFontBase
    { 
        protected InterfaceThreadControl<ThreadJobControl> ThreadCtrl;
        protected bool ExecReleaseThreadCtrl = true;
        private List<ThreadJobControl> PendingJobs = new List<ThreadJobControl>();
        #region ========== User Interface

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox RichTextBoxMessage;
        private BackgroundWorker BackgroundWorkerCtrl;
        private Timer TimerTimeOut;

        public BkGrndMsgDevice0010()
        {
            InitializeComponent();
        }

        private void BkGrndMsgDevice0010_Load(object sender, EventArgs e)
        {
            GlobalizeText();
        }

        public virtual void GlobalizeText()
        { }

        #endregion ///////////////////////// User Interface


        #region ========== Interface Functions

        protected virtual void CreateDefaultThreadControl()
        {
            if (ThreadCtrl == null)
            {
                ThreadCtrl = new BkGrndMsgThread0010(this);
                ExecReleaseThreadCtrl = true;
            }
        }

        public void SetThreadControl(InterfaceThreadControl<ThreadJobControl> ThreadCtrl)
        {
            if (ThreadCtrl == null)
            {
                MessageBox.Show("Null ThreadCtrl");
                return;
            }

            // The controller is not replaced while the worker is running on it.
            if (IsThreadRunning) return;

            // The previous controller is disposed only if this panel created it.
            if (ExecReleaseThreadCtrl && this.ThreadCtrl is IDisposable)
            { (this.ThreadCtrl as IDisposable).Dispose(); }
            
            this.ThreadCtrl = ThreadCtrl;
            ExecReleaseThreadCtrl = false;
        }

        protected void Release_Object()
        {
            if (ExecReleaseThreadCtrl)
            {
                if (ThreadCtrl is IDisposable)
                { (ThreadCtrl as IDisposable).Dispose(); }
                ThreadCtrl = null;
            }
        }

        protected virtual object BackGroundWorkerArgument()
        {
            MsgDisplayThreadArgumentControl ArgCtrl =
            new MsgDisplayThreadArgumentControl();

            ArgCtrl.DisplayCtrl = RichTextBoxMessage;
            return ArgCtrl;
        }

        public void Start()
        {
            if (!IsThreadRunning)
            {
                CreateDefaultThreadControl();
                BackgroundWorkerCtrl.RunWorkerAsync(
                BackGroundWorkerArgument());
            }
        }

        public void Stop()
        {
            if (IsThreadRunning)
            {
                InterruptJob();
                BackgroundWorkerCtrl.CancelAsync();
            }
        }

        public virtual void AddQueue(ThreadJobControl JobCtrl)
        {
            Start();
            JobCtrl.TimeAddInQueue = DateTime.Now;
            if (BackgroundWorkerCtrl.CancellationPending)
            {
                PendingJobs.Add(JobCtrl);
                return;
            }
            ThreadCtrl.AddQueue(JobCtrl);
        }

        public void ClearQueue()
        {
            if (ThreadCtrl != null)
            { ThreadCtrl.ClearQueue(); }
        }

        public int JobCount
        {
            get
            {
                if (ThreadCtrl != null)
                {
                    return ThreadCtrl.GetQueueJobCount();
                }
                else
                { return 0; }
            }
        }

        public bool IsThreadRunning
        {
            get
            {
                return BackgroundWorkerCtrl.IsBusy;
            }
        }

        public virtual void InterruptJob()
        {
            if (IsThreadRunning)
            {
                ThreadCtrl.InterruptJob();
            }
        }

        public event EventHandler OnThreadStarted;

        private void BackgroundWorkerCtrl_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (OnThreadStarted != null)
            { BeginInvoke(OnThreadStarted, this, new EventArgs()); }

            ThreadCtrl.DoThreadJob(BackgroundWorkerCtrl, e);
        }

        public event EventHandler OnThreadTerminated;

        private void BackgroundWorkerCtrl_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Release_Object();
            if (OnThreadTerminated != null)
            { OnThreadTerminated(this, new EventArgs()); }

            if (PendingJobs.Count > 0)
            {
                ThreadJobControl[] Jobs = PendingJobs.ToArray();
                PendingJobs.Clear();
                Start();
                foreach (ThreadJobControl Job in Jobs)
                { ThreadCtrl.AddQueue(Job); }
            }
        }

        public event EventHandler<ThreadResultControl> OnMessageAvailable;

        public event EventHandler<ThreadResultControl> OnJobStatusAvailable;

        private void BackgroundWorkerCtrl_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                ThreadResultControl JobResult =
                e.UserState as ThreadResultControl;

                switch (JobResult.JobStatus)
                {
                    case ThreadJobStatusType.Processing:
                        {
                            ExecWhenJobProcessing(JobResult);
                            if (OnJobStatusAvailable != null)
                            {
                                OnJobStatusAvailable(this, JobResult);
                            }
                        }
                        break;
                    case ThreadJobStatusType.Done:
                        {
                            ExecWhenJobDone(JobResult);
                            if (OnJobStatusAvailable != null)
                            {
                                OnJobStatusAvailable(this, JobResult);
                            }
                        }
                        break;
                    case ThreadJobStatusType.Failed:
                        {
                            ExecWhenJobFailed(JobResult);
                            if (OnJobStatusAvailable != null)
                            {
                                OnJobStatusAvailable(this, JobResult);
                            }
                        }
                        break;
                    case ThreadJobStatusType.Message:
                        {
                            ExecWhenMessageAvailable(JobResult);
                            if (OnMessageAvailable != null)
                            {
                                OnMessageAvailable(this, JobResult);
                            }
                        }
                        break;
                }
            }
            catch (Exception eX)
            { AccessoryLibrary.ShowException(eX); }
            finally
            { ThreadCtrl.ReleaseManualResetEvent(); }
        }

        protected virtual void ExecWhenJobProcessing(ThreadResultControl ResultInfo)
        {}

        protected virtual void ExecWhenJobDone(ThreadResultControl ResultInfo)
        {}

        protected virtual void ExecWhenJobFailed(ThreadResultControl ResultInfo)
        {}

        protected virtual void ExecWhenMessageAvailable(ThreadResultControl ResultInfo)
        {}

        public void SendToDisplay(string Data)
        {
            RichTextBoxMessage.AppendText(Data);
        }

        public void ClearDisplay()
        {
            RichTextBoxMessage.Clear();
        }

        #endregion ///////////////////////// Interface Functions


        #region ========== Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion ///////////////////////// Dispose


        #region ========== User Interface Construction

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RichTextBoxMessage = new System.Windows.Forms.RichTextBox();
            this.BackgroundWorkerCtrl = new System.ComponentModel.BackgroundWorker();
            this.TimerTimeOut = new Timer(this.components);
            this.SuspendLayout();
            this.RichTextBoxMessage.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.RichTextBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RichTextBoxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBoxMessage.ForeColor = SystemColors.WindowText;
            this.RichTextBoxMessage.Location = new System.Drawing.Point(3, 3);
            this.RichTextBoxMessage.Name = "RichTextBoxMessage";
            this.RichTextBoxMessage.ReadOnly = true;
            this.RichTextBoxMessage.Size = new System.Drawing.Size(746, 468);
            this.RichTextBoxMessage.TabIndex = 1;
            this.RichTextBoxMessage.Text = "";
            this.RichTextBoxMessage.WordWrap = false;
            this.BackgroundWorkerCtrl.WorkerReportsProgress = true;
            this.BackgroundWorkerCtrl.WorkerSupportsCancellation = true;
            this.BackgroundWorkerCtrl.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerCtrl_DoWork);
            this.BackgroundWorkerCtrl.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerCtrl_ProgressChanged);
            this.BackgroundWorkerCtrl.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerCtrl_RunWorkerCompleted);

            this.TimerTimeOut.Interval = 1000;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RichTextBoxMessage);
            this.Name = "BkGrndMsgDevice0010";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(752, 474);
            this.Load += new System.EventHandler(this.BkGrndMsgDevice0010_Load);
            this.ResumeLayout(false);
        }
        #endregion ///////////////////////// User Interface Construction
    }
}
