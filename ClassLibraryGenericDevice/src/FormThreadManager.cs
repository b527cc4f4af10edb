/*
 * Keeps a mutex-guarded list of ThreadRegisterControl entries and serves as a small borderless
 * top-most dialog that either shows how many are registered or drives their shutdown. In
 * TerminateThread mode, activation starts a 500 ms timer. Each tick queues TerminateThread onto
 * the UI thread for every entry that matches the filter, and once the list is empty the tick sets
 * DialogResult to OK. Each entry throttles its own terminate delegate, so repeated ticks call it
 * at most once per SecondsToTerminate window and only while its BackgroundWorker is busy.
 */
#region Namespace
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryBase;
using System.Threading;

#endregion

namespace ClassLibraryGenericDevice
{
    public class FormThreadManager : FormBaseStyle
    {
        #region Public Routines
        /// <summary>
        /// Mode set through OperOption; it decides the label texts and window style in the setter
        /// and what activation does.
        /// </summary>
        public enum OpType
        { 
            None,
            TerminateThread,
            ShowRegisteredThread,
        }
        #endregion

        #region Private Routines
        private OpType _OperOption = OpType.None;
        private object _ParentCtrlFilter = null;
        /// <summary>
        /// Guards every access to ThreadRegisterdList; each user waits on it and releases it in a
        /// finally block, so an exception inside the section cannot leave it held.
        /// </summary>
        private Mutex MutexList = new Mutex();
        /// <summary>
        /// Entries are unique by reference: ThreadRegisterControl does not override Equals, so
        /// IndexOf matches only the same instance.
        /// </summary>
        private List<ThreadRegisterControl> ThreadRegisterdList = new List<ThreadRegisterControl>();
        private delegate void DelegateTerminateThread(ThreadRegisterControl ThreadRegisterCtrl);
        #endregion

        #region FormStyle Routine
        /// <summary>
        /// Sync color-related graphics after Windows Color Tone is changed.
        /// </summary>
        protected override void OnWindowsColorToneChagned()
        {
            base.OnWindowsColorToneChagned();

            NativeDllImport.SyncColor(this);
        }
        #endregion

        #region Additional Routine
        public FormThreadManager():base(ClassLibraryBase.FormBase.FormStyleType.TransparentEnabled)
        {
            InitializeComponent();

            SetFormToNoBorder(true);
            ShowInTaskbar = false;

            TransparentSetting = ClassLibraryBase.FormBase.TransparentType.BackGround;
            OpacityValue = 70;

            RegisterFormMovingControl(label1);
            RegisterFormMovingControl(label2);
            RegisterFormMovingControl(label3);
        }

        /// <summary>
        /// Counts all entries under the mutex, ignoring ParentCtrlFilter; the value can be stale by
        /// the time the caller uses it.
        /// </summary>
        public int ThreadCount
        {
            get
            {
                int ThreadCount = 0;

                if (MutexList.WaitOne())
                {
                    try
                    {
                        ThreadCount = ThreadRegisterdList.Count;
                    }
                    finally
                    {
                        MutexList.ReleaseMutex();
                    }
                }

                return ThreadCount;
            }
        }

        /// <summary>
        /// Null and already-registered instances are ignored, so registering the same entry twice
        /// keeps one copy.
        /// </summary>
        public void AddThreadControl(ThreadRegisterControl ThreadRegisterCtrl)
        {
            if (ThreadRegisterCtrl == null)
                return;

            if (MutexList.WaitOne())
            {
                try
                {
                    if (ThreadRegisterdList.IndexOf(ThreadRegisterCtrl) < 0)
                    {
                        ThreadRegisterdList.Add(ThreadRegisterCtrl);
                    }
                }
                finally
                {
                    MutexList.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Accepts either the entry itself or the object held in an entry's ThreadCtrl. In the
        /// second case only the first entry whose ThreadCtrl Equals the argument is removed. This
        /// is the only method here that shrinks the list, which is what lets the terminate ticks
        /// end.
        /// </summary>
        public void RemoveThreadControl(object ThreadCtrl)
        {
            if (ThreadCtrl == null)
                return;

            if (MutexList.WaitOne())
            {
                try
                {
                    if (ThreadCtrl is ThreadRegisterControl)
                    {
                        ThreadRegisterControl ThreadRegCtrl = ThreadCtrl as ThreadRegisterControl;
                        if (ThreadRegisterdList.IndexOf(ThreadRegCtrl) >= 0)
                        {
                            ThreadRegisterdList.Remove(ThreadRegCtrl);
                        }
                    }
                    else
                    {
                        ThreadRegisterControl FoundThrerd = null;
                        for (int Ind = 0; Ind < ThreadRegisterdList.Count; Ind++)
                        {
                            if (ThreadCtrl.Equals(ThreadRegisterdList[Ind].ThreadCtrl))
                            {
                                FoundThrerd = ThreadRegisterdList[Ind];
                                break;
                            }
                        }
                        if (FoundThrerd != null)
                        {
                            ThreadRegisterdList.Remove(FoundThrerd);
                        }
                    }
                }
                finally
                {
                    MutexList.ReleaseMutex();
                }
            }
        }

        private void TerminateThread(ThreadRegisterControl ThreadRegisterCtrl)
        {
            ThreadRegisterCtrl.TerminateThread();
        }

        /// <summary>
        /// The close test looks at the whole list, while the terminate pass and the count shown use
        /// only entries whose ParentCtrl equals ParentCtrlFilter (all entries when it is null).
        /// With three entries of which two match, both matching entries get a queued
        /// TerminateThread, label2 reads "2 To Go...", and the dialog stays open until all three
        /// are removed.
        /// </summary>
        private void TimerCloseThrdManager_Tick(object sender, EventArgs e)
        {
            if (MutexList.WaitOne())
            {
                try
                {
                    if (ThreadRegisterdList.Count == 0)
                    {
                        TimerCloseThrdManager.Enabled = false;
                        // Setting DialogResult on a form shown with ShowDialog closes it and
                        // returns OK to the caller.
                        DialogResult = DialogResult.OK;
                    }

                    else
                    {
                        int ThreadCount = 0;
                        foreach (ThreadRegisterControl ThreadRegCtrl in ThreadRegisterdList)
                        {
                            if ((ParentCtrlFilter == null) || ParentCtrlFilter.Equals(ThreadRegCtrl.ParentCtrl))
                            {
                                ThreadCount++;

                                DelegateTerminateThread Exec = new DelegateTerminateThread(TerminateThread);

                                // BeginInvoke only queues the call, so each TerminateThread runs
                                // after this handler returns and the mutex is released.
                                BeginInvoke(Exec, ThreadRegCtrl);
                            }
                        }

                        label2.Text = ThreadCount.ToString() + " To Go...";
                    }
                }
                finally
                {
                    MutexList.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// TerminateThread shows a progress message with the current total and drops the
        /// tool-window style; the other modes blank the labels, use a tool window, and leave the
        /// text to FormThreadManager_Activated.
        /// </summary>
        public OpType OperOption
        {
            get { return _OperOption; }
            set
            {
                _OperOption = value;

                switch (value)
                {
                    case OpType.TerminateThread:
                        VisualComponentProc.SetCtrlText(label1, "Terminating Background Thread(s)");
                        VisualComponentProc.SetCtrlText(label2, ThreadCount.ToString() + " To Go...");
                        VisualComponentProc.SetCtrlText(label3, "Please Wait........");

                        SetWindowStyle(SubWindowType.None);

                        break;

                    case OpType.None:
                    case OpType.ShowRegisteredThread:
                        label1.Text = string.Empty;
                        label2.Text = string.Empty;
                        label3.Text = string.Empty;

                        SetWindowStyle(SubWindowType.ToolWindow);
                        break;
                }
            }
        }
        
        /// <summary>
        /// Null means no filter; it is compared with Equals against each entry's ParentCtrl only
        /// during terminate ticks.
        /// </summary>
        public object ParentCtrlFilter
        {
            get
            {
                return _ParentCtrlFilter;
            }

            set
            {
                _ParentCtrlFilter = value;
            }
        }

        /// <summary>
        /// Activated fires on every activation, so refocusing the form reruns this; in
        /// TerminateThread mode it moves the form to the top-left and closes at once if nothing is
        /// registered.
        /// </summary>
        private void FormThreadManager_Activated(object sender, EventArgs e)
        {
            switch (OperOption)
            {
                case OpType.TerminateThread:
                    Top = 0;
                    Left = 0;

                    if (ThreadCount == 0)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        TimerCloseThrdManager.Enabled = true;
                    }
                    break;

                case OpType.None:
                case OpType.ShowRegisteredThread:
                    label1.Text = "Registered Background Thread(s)";
                    label2.Text = "Total : " + ThreadCount.ToString();
                    label3.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Does nothing in TerminateThread mode, where the timer tick owns label2.
        /// </summary>
        public void UpdateDisplay()
        {
            switch (OperOption)
            {
                case OpType.None:
                case OpType.ShowRegisteredThread:
                    VisualComponentProc.SetCtrlText(label2, "Total : " + ThreadCount.ToString());
                    break;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer TimerCloseThrdManager;
        private System.Windows.Forms.Panel PanelTerminateThread;
        private System.Windows.Forms.Panel PanelBase;
 

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TimerCloseThrdManager = new System.Windows.Forms.Timer(this.components);
            this.PanelTerminateThread = new System.Windows.Forms.Panel();
            this.PanelBase = new System.Windows.Forms.Panel();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.PanelTerminateThread.SuspendLayout();
            this.PanelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.Size = new System.Drawing.Size(359, 32);
            // 
            // VistaButtonFormMover
            // 
            this.VistaButtonFormMover.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonFormMover.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonFormMover.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonFormMover.CornerRadius = 5;
            this.VistaButtonFormMover.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonFormMover.Size = new System.Drawing.Size(303, 32);
            // 
            // VistaButtonHide
            // 
            this.VistaButtonHide.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHide.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHide.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonHide.CornerRadius = 5;
            this.VistaButtonHide.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonHide.Location = new System.Drawing.Point(242, 0);
            this.VistaButtonHide.Size = new System.Drawing.Size(75, 32);
            // 
            // VistaButtonThreadMessage
            // 
            this.VistaButtonThreadMessage.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonThreadMessage.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonThreadMessage.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonThreadMessage.CornerRadius = 5;
            this.VistaButtonThreadMessage.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonThreadMessage.Size = new System.Drawing.Size(14, 32);
            // 
            // VistaButtonTmsg1
            // 
            this.VistaButtonTmsg1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg1.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg1.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg1.CornerRadius = 5;
            this.VistaButtonTmsg1.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg1.Location = new System.Drawing.Point(317, 0);
            this.VistaButtonTmsg1.Size = new System.Drawing.Size(14, 32);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg2.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg2.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonTmsg2.CornerRadius = 5;
            this.VistaButtonTmsg2.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonTmsg2.Location = new System.Drawing.Point(331, 0);
            this.VistaButtonTmsg2.Size = new System.Drawing.Size(14, 32);
            // 
            // VistaButtonOpacity
            // 
            this.VistaButtonOpacity.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonOpacity.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonOpacity.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonOpacity.CornerRadius = 5;
            this.VistaButtonOpacity.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonOpacity.Location = new System.Drawing.Point(345, 0);
            this.VistaButtonOpacity.Size = new System.Drawing.Size(14, 32);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Location = new System.Drawing.Point(0, 32);
            this.TrackBarOpacity.Size = new System.Drawing.Size(359, 15);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.VistaButtonStayOnTop.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonStayOnTop.ButtonColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonStayOnTop.ButtonColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(62)))), ((int)(((byte)(118)))), ((int)(((byte)(210)))));
            this.VistaButtonStayOnTop.CornerRadius = 5;
            this.VistaButtonStayOnTop.Down = true;
            this.VistaButtonStayOnTop.ForeColorDown = System.Drawing.Color.Red;
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(242, 0);
            this.VistaButtonStayOnTop.Size = new System.Drawing.Size(75, 32);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(349, 32);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(0, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(349, 32);
            this.label3.TabIndex = 1;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(0, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(349, 41);
            this.label2.TabIndex = 2;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TimerCloseThrdManager
            // 
            this.TimerCloseThrdManager.Interval = 500;
            this.TimerCloseThrdManager.Tick += new System.EventHandler(this.TimerCloseThrdManager_Tick);
            // 
            // PanelTerminateThread
            // 
            this.PanelTerminateThread.BackColor = System.Drawing.Color.WhiteSmoke;
            this.PanelTerminateThread.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PanelTerminateThread.Controls.Add(this.label2);
            this.PanelTerminateThread.Controls.Add(this.label3);
            this.PanelTerminateThread.Controls.Add(this.label1);
            this.PanelTerminateThread.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelTerminateThread.Location = new System.Drawing.Point(3, 11);
            this.PanelTerminateThread.Name = "PanelTerminateThread";
            this.PanelTerminateThread.Size = new System.Drawing.Size(353, 109);
            this.PanelTerminateThread.TabIndex = 92;
            // 
            // PanelBase
            // 
            this.PanelBase.BackColor = System.Drawing.Color.Transparent;
            this.PanelBase.Controls.Add(this.PanelTerminateThread);
            this.PanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBase.Location = new System.Drawing.Point(0, 32);
            this.PanelBase.Name = "PanelBase";
            this.PanelBase.Padding = new System.Windows.Forms.Padding(3, 11, 3, 3);
            this.PanelBase.Size = new System.Drawing.Size(359, 123);
            this.PanelBase.TabIndex = 93;
            // 
            // FormThreadManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(359, 155);
            this.ControlBox = false;
            this.Controls.Add(this.PanelBase);
            this.Name = "FormThreadManager";
            this.Text = "Background Thread Info";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Purple;
            this.Activated += new System.EventHandler(this.FormThreadManager_Activated);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.PanelBase, 0);
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.PanelTerminateThread.ResumeLayout(false);
            this.PanelBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }

    /// <summary>
    /// One registered background job: the owner it belongs to, a key object for lookup, the worker
    /// whose IsBusy gates termination, and the delegate that asks it to stop.
    /// </summary>
    public class ThreadRegisterControl
    {
        public object ThreadCtrl;
        public object ParentCtrl;
        public DelegateTerminateThread ExecTerminateThread;
        public BackgroundWorker Worker;

        private DateTime ExecTerminateTime;
        private double SecondsToTerminate = 3;

        public ThreadRegisterControl(object ParentCtrl, object ThreadCtrl, BackgroundWorker Worker, DelegateTerminateThread ExecTerminateThread, int SecondsToTerminate)
        {
            this.ParentCtrl = ParentCtrl;
            this.ThreadCtrl = ThreadCtrl;
            this.ExecTerminateThread = ExecTerminateThread;
            this.Worker = Worker;
            this.SecondsToTerminate = SecondsToTerminate;

            // Backdated by one full window so the first attempt passes the time test: created at t
            // with 3 seconds, the stamp is t−3 s and any call after t fires.
            ExecTerminateTime = DateTime.Now.AddSeconds(-SecondsToTerminate);
        }

        /// <summary>
        /// The stamp is renewed even when the worker is idle or the delegate is null. With 3 s and
        /// 500 ms ticks, an attempt at t fires, ticks up to t+3 s fail the strict test, and the
        /// next fires at t+3.5 s.
        /// </summary>
        public void TerminateThread()
        {
            if (DateTime.Now > ExecTerminateTime.AddSeconds(SecondsToTerminate))
            {
                if ((Worker != null) && (Worker.IsBusy) && (ExecTerminateThread != null))
                {
                    ExecTerminateThread();
                }

                ExecTerminateTime = DateTime.Now;
            }
        }

        public delegate void DelegateTerminateThread();
    }
}
