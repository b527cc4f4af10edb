/*
 * A Windows Forms control that shows messages in a read-only rich text box and runs queued message
 * jobs on a BackgroundWorker through a thread controller. Start creates a controller if none is
 * set, then starts the worker, whose DoWork hands the run to the controller. Jobs are queued with
 * AddQueue only while the worker is busy. Progress reports are sent by status to overridable hooks
 * and then to public events. When the worker completes, a controller this control created is
 * disposed and cleared, while one supplied through SetThreadControl is kept.
 */
using System;
using System.Windows.Forms;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice {

    [System.ComponentModel.ToolboxItem(true)]
    public class MessageDevice0010 : UserControlMonoFontBase {
        //---------------------------------------------------------------------------
        protected InterfaceThreadControl<MessageJobControl> ThreadCtrl;
        /// <summary>
        /// Ownership flag: true means this control created ThreadCtrl and must dispose it;
        /// SetThreadControl sets it to false so a supplied controller is never disposed here.
        /// </summary>
        private bool ExecReleaseThreadCtrl = true;
        //---------------------------------------------------------------------------
        public MessageDevice0010() {
            InitializeComponent();
            // Replaces the designer font with the library's terminal font at the same point size.
            this.Font = AccessoryLibrary.GetTerminalFont(this.Font.Size);
        }
        //---------------------------------------------------------------------------
        #region [====================（--- External References Control ---）====================]
        public virtual void GlobalizeText() {
        }
        //---------------------------------------------------------------------------
        /// <summary>
        /// スレッド制御オブジェクトを生成
        /// </summary>
        protected virtual void CreateDefaultThreadControl() {
            // A controller is built only when none is set, so a supplied one is kept, and one
            // cleared by Release_Object after a run is rebuilt on the next Start.
            if (ThreadCtrl == null) {
                ThreadCtrl = new MessageThread0010(this);
                ExecReleaseThreadCtrl = true;
            }
        }

        /// <summary>
        /// スレッド制御オブジェクトを外部から与える
        /// </summary>
        /// <param name="ThreadCtrl"></param>
        public void SetThreadControl(InterfaceThreadControl<MessageJobControl> ThreadCtrl) {
            // The controller is not replaced while the worker is running on it.
            if (IsThreadRunning) return;

            // The old controller is disposed only when this control created it and it differs from
            // the new one, so passing the current object again does not dispose the object about
            // to be kept.
            if (ExecReleaseThreadCtrl && this.ThreadCtrl is IDisposable && !ReferenceEquals(this.ThreadCtrl, ThreadCtrl)) {
                (this.ThreadCtrl as IDisposable).Dispose();
            }

            // From here on this control does not own the controller, so Release_Object leaves it
            // alone and it is reused on every later Start.
            this.ThreadCtrl = ThreadCtrl;
            ExecReleaseThreadCtrl = false;
        }
        //---------------------------------------------------------------------------
        protected void Release_Object() {
            //--- スレッド制御オブジェクトが外部参照でない場合は自分で本オブジェクトを解放 ---
            if(ExecReleaseThreadCtrl) {
                if (ThreadCtrl is IDisposable) {
                    (ThreadCtrl as IDisposable).Dispose();
                }

                // Clearing the field makes JobCount report 0 and lets the next Start create a
                // fresh controller.
                ThreadCtrl = null;
            }
        }
        #endregion
        //---------------------------------------------------------------------------
        #region [====================（--- Thread Operation ---）====================]
        protected virtual object BackGroundWorkerArgument() {
            // Passed to RunWorkerAsync as the worker argument; it wraps the message box so the
            // background side can reach it through the DoWork event arguments.
            return (new MessageThreadArgumentControl(RichTextBoxMessage));
        }

        /// <summary>
        /// スレッドスタート
        /// </summary>
        public void Start() {
            if (!IsThreadRunning) {
                // The controller must exist before the worker starts, because DoWork calls
                // ThreadCtrl.DoThreadJob at once.
                CreateDefaultThreadControl();

                // The IsBusy guard above is needed because RunWorkerAsync throws
                // InvalidOperationException on a worker that is already busy.
                BackgroundWorkerCtrl.RunWorkerAsync(BackGroundWorkerArgument());
            }
        }

        /// <summary>
        /// スレッドストップ
        /// </summary>
        public void Stop() {
            if (IsThreadRunning) {
                //----------------------------------------
                // 実行中のジョブにストップ命令を送る
                //----------------------------------------
                InterruptJob();

                // CancelAsync only sets CancellationPending; the run ends when the controller's
                // job loop returns, and completion arrives later through RunWorkerCompleted, so
                // Stop does not wait.
                BackgroundWorkerCtrl.CancelAsync();
            }
        }
        /// <summary>
        /// ジョブの追加依頼
        /// </summary>
        /// <param name="JobCtrl"></param>
        public virtual void AddQueue(MessageJobControl JobCtrl) {
            // A job added while the worker is idle is dropped without notice; a queued job is
            // stamped with its enqueue time first.
            if (IsThreadRunning) {
                JobCtrl.TimeAddInQueue = DateTime.Now;
                ThreadCtrl.AddQueue(JobCtrl);
            }
        }

        /// <summary>
        /// ジョブのクリアを依頼
        /// </summary>
        public void ClearQueue() {
            ThreadCtrl.ClearQueue();
        }

        /// <summary>
        /// キューの中のジョブの数
        /// </summary>
        public int JobCount {
            get {
                // With no controller, either before the first Start or after an owned one is
                // released, the count is 0.
                if (ThreadCtrl != null) {
                    return ThreadCtrl.GetQueueJobCount();
                } else {
                    return 0;
                }
            }
        }

        public bool IsThreadRunning {
            get {
                return BackgroundWorkerCtrl.IsBusy;
            }
        }

        /// <summary>
        /// 処理中のジョブに対する中止命令。
        /// </summary>
        protected void InterruptJob() {
            //--- スレッドが処理中の場合 ----
            if (IsThreadRunning) {
                //--- 中止命令 ---
                ThreadCtrl.InterruptJob();
            }
        }
        #endregion
        //---------------------------------------------------------------------------
        #region [====================（--- BackgroundWorker Event Handlers ---）====================]

        public event EventHandler OnThreadStarted;
        /// <summary>
        /// Runs on a pool thread; BeginInvoke posts OnThreadStarted to the control's UI thread
        /// without waiting, so the job loop starts at once.
        /// </summary>
        private void BackgroundWorkerCtrl_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            //----- スレッド開始 -----
            if (OnThreadStarted != null) {
                this.BeginInvoke(OnThreadStarted, this, new EventArgs());
            }

            //----- スレッド内処理 -----
            ThreadCtrl.DoThreadJob(BackgroundWorkerCtrl, e);
        }

        public event EventHandler OnThreadTerminated;
        /// <summary>
        /// The owned controller is released before OnThreadTerminated fires, so handlers already
        /// see JobCount as 0 in that case.
        /// </summary>
        private void BackgroundWorkerCtrl_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            Release_Object();

            if (OnThreadTerminated != null) {
                OnThreadTerminated.Invoke(this, new EventArgs());
            }
        }

        public event EventHandler<MessageResultControl> OnMessageAvailable;
        public event EventHandler<MessageResultControl> OnJobStatusAvailable;
        /// <summary>
        /// Each report calls the matching hook first and then the event: Processing, Done and
        /// Failed go to OnJobStatusAvailable, Message goes to OnMessageAvailable, and any other
        /// status raises nothing.
        /// </summary>
        private void BackgroundWorkerCtrl_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) {
            try {
                // A UserState that is not a MessageResultControl leaves this null, and the switch
                // then throws into the catch below.
                MessageResultControl ResultInfo = e.UserState as MessageResultControl;

                switch (ResultInfo.JobStatus) {
                    case ThreadJobStatusType.Processing:
                        ExecWhenJobProcessing(ResultInfo);
                        if (OnJobStatusAvailable != null) {
                            OnJobStatusAvailable.Invoke(this, ResultInfo);
                        }
                        break;

                    case ThreadJobStatusType.Done:
                        ExecWhenJobDone(ResultInfo);
                        if (OnJobStatusAvailable != null) {
                            OnJobStatusAvailable.Invoke(this, ResultInfo);
                        }
                        break;

                    case ThreadJobStatusType.Failed:
                        ExecWhenJobFailed(ResultInfo);
                        if (OnJobStatusAvailable != null) {
                            OnJobStatusAvailable.Invoke(this, ResultInfo);
                        }
                        break;

                    case ThreadJobStatusType.Message:
                        ExecWhenMessageAvailable(ResultInfo);
                        if (OnMessageAvailable != null) {
                            OnMessageAvailable.Invoke(this, ResultInfo);
                        }
                        break;
                }
            } catch (Exception E) {
                // Exceptions from hooks or event handlers are shown and not rethrown, so the
                // report path goes on.
                AccessoryLibrary.ShowException(E);
            } finally {
                // In finally, so the controller's reset event is released whether a handler
                // succeeded, threw, or the status matched no case.
                ThreadCtrl.ReleaseManualResetEvent();
            }
        }

        //--- 派生クラスでオーバーライド ----
        protected virtual void ExecWhenJobProcessing(MessageResultControl ResultInfo) {
        }

        /// <summary>
        /// Like the other ExecWhen hooks, empty here; derived controls override them to react to a
        /// status before the public event is raised.
        /// </summary>
        protected virtual void ExecWhenJobDone(MessageResultControl ResultInfo) {
        }

        protected virtual void ExecWhenJobFailed(MessageResultControl ResultInfo) {
        }

        protected virtual void ExecWhenMessageAvailable(MessageResultControl ResultInfo) {
        }
        #endregion
        //---------------------------------------------------------------------------
        #region [================（---System Functions---）===========================]
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read-only and without word wrap; it reaches the worker side only through the argument
        /// built in BackGroundWorkerArgument.
        /// </summary>
        private RichTextBox RichTextBoxMessage;
        private System.ComponentModel.BackgroundWorker BackgroundWorkerCtrl;

        /// <summary>
        /// Only the designer container is disposed here; the thread controller is released through
        /// Release_Object when the worker completes.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ノート: 以下のプロシージャはコンポーネント デザイナで必要です。
        // デザイナを使用して変更できます。
        // コード エディタを使って変更しないでください。
        private void InitializeComponent() {
            this.RichTextBoxMessage = new System.Windows.Forms.RichTextBox();
            this.BackgroundWorkerCtrl = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // RichTextBoxMessage
            // 
            this.RichTextBoxMessage.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.RichTextBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RichTextBoxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBoxMessage.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RichTextBoxMessage.Location = new System.Drawing.Point(3, 3);
            this.RichTextBoxMessage.Name = "RichTextBoxMessage";
            this.RichTextBoxMessage.ReadOnly = true;
            this.RichTextBoxMessage.Size = new System.Drawing.Size(746, 468);
            this.RichTextBoxMessage.TabIndex = 0;
            this.RichTextBoxMessage.Text = "";
            this.RichTextBoxMessage.WordWrap = false;
            // 
            // BackgroundWorkerCtrl
            // 
            this.BackgroundWorkerCtrl.WorkerReportsProgress = true;
            this.BackgroundWorkerCtrl.WorkerSupportsCancellation = true;
            this.BackgroundWorkerCtrl.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerCtrl_DoWork);
            this.BackgroundWorkerCtrl.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerCtrl_ProgressChanged);
            this.BackgroundWorkerCtrl.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerCtrl_RunWorkerCompleted);
            // 
            // MessageDevice0020
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RichTextBoxMessage);
            this.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "MessageDevice0020";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(752, 474);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
