/*
 * Runs a WinForms FTP client in which UI-thread handlers and a background worker talk through one
 * shared FtpJobQueueControl. Button and list handlers copy text-box values into FtpCtrlInfo and
 * enqueue an FtpJobType. The BackgroundWorker started in Load hands the same object to
 * FtpThreadControl.DoThreadJob, which reports each job's state back as an FtpJobResultControl.
 * BackgroundWorkerFTP_ProgressChanged handles those reports on the UI thread: it toggles buttons,
 * fills the lists and status labels, queues follow-up jobs, sets the queue's done events for
 * anything waiting on them, and then re-raises every report through OnFtpEvent. Closing the form
 * is refused until the connection is closed and the worker has stopped.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassLibraryBase;
using ClassLibraryGenericDevice;

namespace ClassLibraryGenericDevice
{
    public partial class FormFtpClientBase : FormBaseStyle
    {
        /// <summary>
        /// True only while the queue is flagged as suspended and the worker is still running. A
        /// suspended flag left on after the worker has ended reads as false.
        /// </summary>
        public bool IsFtpQueueSuspended
        {
            get
            {
                return(FtpCtrlInfo.QueueSuspended && BackgroundWorkerFTP.IsBusy);
            }
        }
        
        /// <summary>
        /// Shared by the UI thread and the worker thread. It carries connection settings, job
        /// parameters, the job queue, the current server and local directories, and the done events
        /// that ProgressChanged sets.
        /// </summary>
        protected FtpJobQueueControl FtpCtrlInfo = new FtpJobQueueControl();

        public FormFtpClientBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void UpdateOnBtnOptClick()
        {
            // Only repaints the tab control so it picks up the changed option; no FTP state is
            // touched.
            TabControlSystem.Invalidate();            
        }

        private void FormFtpClientBase_Load(object sender, EventArgs e)
        {
            // The two button panels are tagged NoFontSync in the designer, so they are sized here
            // instead: one point larger than the form font, keeping the form's font name.
            PanelFtpFolder.Font = new Font(this.Font.Name, (this.Font.Size + 1.0f));
            PanelFtpFile.Font = new Font(this.Font.Name, (this.Font.Size + 1.0f));

            // The worker is started once, for the life of the form. The argument is not used by
            // DoWork, which reads the FtpCtrlInfo field directly. Calling RunWorkerAsync again
            // while it is busy would throw InvalidOperationException.
            BackgroundWorkerFTP.RunWorkerAsync(FtpCtrlInfo);
            // Nothing is logged in yet, so this disables every server operation and leaves only
            // the connection fields editable.
            ResetFtpButton(false);
            // Runs the resize logic once so the left and right group boxes start with an even
            // split.
            FormFtpClientBase_Resize(this, new System.EventArgs());
        }

        private void FormFtpClientBase_Resize(object sender, EventArgs e)
        {
            // Each right-hand group box is docked Fill and takes whatever the left one leaves.
            // Setting the left width to the average of both gives an even split. For example, 384
            // + 386 = 770, so the left becomes 385 and the right fills the other 385. With an odd
            // total, integer division gives the extra pixel to the right side.
            GroupBoxFtpAddr.Width = (GroupBoxFtpAddr.Width + GroupBoxFtpUser.Width)/2;
            GroupBoxFolderList.Width = (GroupBoxFolderList.Width + GroupBoxFileList.Width) / 2;
            GroupBoxFolderItem.Width = (GroupBoxFolderItem.Width + GroupBoxFileItem.Width) / 2;
        }

        /// <summary>
        /// Decides whether a close request must be refused, and starts shutdown in stages. The
        /// first attempt while connected queues Close. A later attempt, once disconnected but with
        /// the worker still running, cancels it. Only when the worker has stopped does this return
        /// false. Subclasses may override it to add their own conditions.
        /// </summary>
        protected virtual bool IsCancelWindowClose()
        {
            if (FtpCtrlInfo.IsConnected)
            {
                // Disconnecting is queued rather than done here so that the worker thread, which
                // owns the connection, performs it.
                FtpCtrlInfo.AddQueue(FtpJobType.Close);
                return true;
            }
            if (BackgroundWorkerFTP.IsBusy != false)
            {
                // CancelAsync only sets a flag. Releasing every manual-reset event wakes a worker
                // that is blocked waiting, so it can see the flag and leave DoThreadJob.
                BackgroundWorkerFTP.CancelAsync();
                FtpCtrlInfo.ReleaseAllManualResetEvent();
                // Gives the worker a brief moment to react; the close is still refused this time.
                Thread.Sleep(10);
                return true;
            }
            return false;
        }

        private void FormFtpClientBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form alive until shutdown finishes. The same flag
            // goes to EnableCloseWindowTimer, so that behaviour follows whether a close is still
            // pending.
            e.Cancel = IsCancelWindowClose();
            EnableCloseWindowTimer(e.Cancel);
        }

        private void BackgroundWorkerFTP_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread. A new FtpThreadControl is made per run, and all job input
            // comes through FtpCtrlInfo.
            var workerThreadControl = new FtpThreadControl();
            workerThreadControl.DoThreadJob(sender as System.ComponentModel.BackgroundWorker, FtpCtrlInfo, e);
        }

        private void BackgroundWorkerFTP_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Every report is expected to carry an FtpJobResultControl in UserState. Any other
            // object makes this cast throw on the UI thread.
            var progressControl = (FtpJobResultControl)e.UserState;

            switch (progressControl.JobStatus)
            {
                case FtpJobStatusType.JobDone:
                    {
                        // ResetFtpButton(true) enables operations only if the login state is now
                        // set, so a finished Connect alone leaves them disabled.
                        ResetFtpButton(true);
                        ToolStripStatusLabelMessage.Text = (progressControl.JobNow.ToString() + ".." + progressControl.JobStatus.ToString());
                        // Clears the pressed look of every operation button, whichever job
                        // finished, before the per-job handling below.
                        VistaButtonFtpPWD.Down = false;
                        VistaButtonFtpDir.Down = false;
                        VistaButtonFtpChDir.Down = false;
                        VistaButtonFtpMkDir.Down = false;
                        VistaButtonFtpRenDir.Down = false;
                        VistaButtonFtpDelDir.Down = false;
                        VistaButtonFtpUpload.Down = false;
                        VistaButtonFtpDownload.Down = false;
                        VistaButtonRenFile.Down = false;
                        VistaButtonFtpDelete.Down = false;
                        VistaButtonBrwsFile.Down = false;
                        VistaButtonFtpChLocalDir.Down = false;
                        switch (progressControl.JobNow)
                        {
                            case FtpJobType.ChangeDir:
                                // The worker's reported directory becomes the stored server
                                // directory. This is what the server status label and its
                                // double-click handler later show.
                                FtpCtrlInfo.FtpServerDirectory = progressControl.NewDirectory;
                                ToolStripStatusLabelServer.Text = "Server: " + FtpCtrlInfo.FtpServerDirectory;
                                VistaButtonFtpChDir.Down = false;
                                // With DoDirAfterChangedDir set, the chain continues into a
                                // listing of the new directory.
                                if (FtpCtrlInfo.DoDirAfterChangedDir)
                                {
                                    FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                }
                                // Signals anything waiting on a directory change. It is set on
                                // failure too, so a waiter is never left blocked.
                                FtpCtrlInfo.FtpServerQueueChDirJobDone.Set();
                                break;
                            case FtpJobType.ChangeLocalDir:
                                FtpCtrlInfo.FtpLocalDirectory = progressControl.NewDirectory;
                                ToolStripStatusLabelLocal.Text = "Local: " + FtpCtrlInfo.FtpLocalDirectory;
                                VistaButtonFtpChLocalDir.Down = false;
                                break;
                            case FtpJobType.Close:
                                // Turns the connect button back into a plain Connect toggle and
                                // clears listings that no longer reflect a live session.
                                VistaButtonFtpConnect.Enabled = true;
                                VistaButtonFtpConnect.Down = false;
                                ToolStripStatusLabelServer.Text = "";
                                ListBoxDirectory.Items.Clear();
                                ListBoxFile.Items.Clear();                                
                                FtpCtrlInfo.FtpServerQueueDisconnectJobDone.Set();
                                break;
                            case FtpJobType.Connect:
                                // Down marks the connect toggle as connected. Its click handler
                                // then sends Close instead of Connect, because it checks
                                // IsConnected.
                                VistaButtonFtpConnect.Down = true;
                                // When every Do... flag is set, the chain becomes Connect, then
                                // Login, then ChangeDir, then ListDir, each queued from the
                                // previous job's JobDone.
                                if (FtpCtrlInfo.DoLoginAfterConnected)
                                {
                                    FtpCtrlInfo.AddQueue(FtpJobType.Login);
                                }
                                FtpCtrlInfo.FtpServerQueueConnectJobDone.Set();
                                break;
                            case FtpJobType.Login:
                                VistaButtonFtpConnect.Enabled = true;
                                VistaButtonFtpConnect.Down = true;
                                if (FtpCtrlInfo.DoChangeDirAfterLoggedIn)
                                {
                                    FtpCtrlInfo.AddQueue(FtpJobType.ChangeDir);
                                }
                                FtpCtrlInfo.FtpServerQueueLoginJobDone.Set();
                                break;
                            // Directory and file changes on the server always queue a fresh
                            // ListDir, so both list boxes show the new state.
                            case FtpJobType.DeleteDir:
                                FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                VistaButtonFtpDelDir.Down = false;
                                break;
                            case FtpJobType.DeleteFile:
                                FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                VistaButtonFtpDelete.Down = false;
                                break;
                            case FtpJobType.ListDir:
                                ListBoxDirectory.Items.Clear();
                                // ".." is added as an ordinary entry so that selecting it and
                                // changing directory moves up a level. Sorted = true then reorders
                                // it along with the server entries.
                                ListBoxDirectory.Items.Add("..");
                                foreach (var item in progressControl.DirList)
                                {
                                    ListBoxDirectory.Items.Add(item);
                                }
                                ListBoxDirectory.Sorted = true;
                                
                                ListBoxFile.Items.Clear();                                
                                foreach (var item in progressControl.FileList)
                                {
                                    ListBoxFile.Items.Add(item);
                                }
                                ListBoxFile.Sorted = true;

                                // Subscribers get their own List<string> copies of the directory
                                // and file names, not the collections held by the result object.
                                if(OnFtpDirListEvent != null)
                                {
                                    var ListDir = new List<string>();
                                    foreach (var item in progressControl.DirList)
                                    {
                                        ListDir.Add(item);
                                    }
                                    var ListFile = new List<string>();
                                    foreach (var item in progressControl.FileList)
                                    {
                                        ListFile.Add(item);
                                    }


                                    OnFtpDirListEvent(this, new FtpDirListEventArgs(
                                        new FtpDirFileList(progressControl, ListDir, ListFile)));
                                }

                                VistaButtonFtpDir.Down = false;
                                // Releases a waiter on the transfer event. It is shared by
                                // ListDir, DownLoadFile and UpLoadFile, in both the done and
                                // failed paths.
                                FtpCtrlInfo.FtpServerQueueTransferJobDone.Set();
                                break;
                            case FtpJobType.DownLoadFile:                                
                                VistaButtonFtpDownload.Down = false;
                                FtpCtrlInfo.FtpServerQueueTransferJobDone.Set();
                                break;
                            case FtpJobType.MakeDir:
                                FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                VistaButtonFtpMkDir.Down = false;
                                break;
                            case FtpJobType.PWD:
                                // For PWD, the worker's Message text is shown as the server path.
                                // FtpServerDirectory is not changed.
                                ToolStripStatusLabelServer.Text = "Server: " + progressControl.Message;
                                VistaButtonFtpPWD.Down = false;
                                break;
                            case FtpJobType.RenameDir:
                                FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                VistaButtonFtpRenDir.Down = false;
                                break;
                            case FtpJobType.RenameFile:
                                FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                VistaButtonRenFile.Down = false;
                                break;
                            case FtpJobType.UpLoadFile:
                                // Only uploads check a flag before relisting; downloads never
                                // relist, since the server side is unchanged.
                                if (FtpCtrlInfo.DoDirAfterUpLoaded)
                                {
                                    FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
                                }
                                VistaButtonFtpUpload.Down = false;
                                FtpCtrlInfo.FtpServerQueueTransferJobDone.Set();
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                case FtpJobStatusType.JobFailed:
                    {
                        // After any failure, the connect button is re-enabled so the user can
                        // retry or disconnect. ResetFtpButton still enables operations only if
                        // logged in.
                        VistaButtonFtpConnect.Enabled = true;
                        ResetFtpButton(true);
                        ToolStripStatusLabelMessage.Text = (progressControl.JobNow.ToString() + ".." + progressControl.JobStatus.ToString());
                        switch (progressControl.JobNow)
                        {
                            case FtpJobType.ChangeDir:
                                // A failed ChangeDir still stores NewDirectory, so the status
                                // label shows the directory the worker reports after the attempt.
                                // No listing is queued.
                                FtpCtrlInfo.FtpServerDirectory = progressControl.NewDirectory;
                                ToolStripStatusLabelServer.Text = "Server: " + FtpCtrlInfo.FtpServerDirectory;
                                VistaButtonFtpChDir.Down = false;
                                FtpCtrlInfo.FtpServerQueueChDirJobDone.Set();
                                break;
                            case FtpJobType.ChangeLocalDir:
                                FtpCtrlInfo.FtpLocalDirectory = progressControl.NewDirectory;
                                ToolStripStatusLabelLocal.Text = "Local: " + FtpCtrlInfo.FtpLocalDirectory;
                                VistaButtonFtpChLocalDir.Down = false;
                                break;
                            case FtpJobType.Close:
                                FtpCtrlInfo.FtpServerQueueDisconnectJobDone.Set();
                                break;
                            case FtpJobType.Login:
                                // A failed login or connect queues Close, so the half-open session
                                // is torn down before the done event releases any waiter.
                                FtpCtrlInfo.AddQueue(FtpJobType.Close);
                                FtpCtrlInfo.FtpServerQueueLoginJobDone.Set();
                                break;
                            case FtpJobType.Connect:
                                FtpCtrlInfo.AddQueue(FtpJobType.Close);
                                FtpCtrlInfo.FtpServerQueueConnectJobDone.Set();
                                break;
                            case FtpJobType.DeleteDir:
                                VistaButtonFtpDelDir.Down = false;
                                break;
                            case FtpJobType.DeleteFile:
                                VistaButtonFtpDelete.Down = false;
                                break;
                            case FtpJobType.ListDir:
                                VistaButtonFtpDir.Down = false;
                                FtpCtrlInfo.FtpServerQueueTransferJobDone.Set();
                                break;
                            case FtpJobType.DownLoadFile:                                
                                VistaButtonFtpDownload.Down = false;
                                FtpCtrlInfo.FtpServerQueueTransferJobDone.Set();
                                break;
                            case FtpJobType.MakeDir:
                                VistaButtonFtpMkDir.Down = false;
                                break;
                            case FtpJobType.PWD:
                                VistaButtonFtpPWD.Down = false;
                                break;
                            case FtpJobType.RenameDir:
                                VistaButtonFtpRenDir.Down = false;
                                break;
                            case FtpJobType.RenameFile:
                                VistaButtonRenFile.Down = false;
                                break;
                            case FtpJobType.UpLoadFile:                                
                                VistaButtonFtpUpload.Down = false;
                                FtpCtrlInfo.FtpServerQueueTransferJobDone.Set();
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                case FtpJobStatusType.MessageRecv:
                    {
                        // Received protocol messages trigger no UI change. Subscribers see them
                        // only through OnFtpEvent at the end of this method.
                        switch (progressControl.JobNow)
                        {
                            case FtpJobType.Connect:
                                break;
                            case FtpJobType.Login:
                                break;
                            case FtpJobType.ListDir:
                                break;
                            case FtpJobType.PWD:
                                break;
                            case FtpJobType.ChangeDir:
                                break;
                            case FtpJobType.MakeDir:
                                break;
                            case FtpJobType.DeleteDir:
                                break;
                            case FtpJobType.RenameDir:
                                break;
                            case FtpJobType.RenameFile:
                                break;
                            case FtpJobType.DeleteFile:
                                break;
                            case FtpJobType.UpLoadFile:
                                break;
                            case FtpJobType.DownLoadFile:
                                break;
                            case FtpJobType.ChangeLocalDir:
                                break;
                            case FtpJobType.Close:
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                case FtpJobStatusType.MessageSent:
                    {
                        switch (progressControl.JobNow)
                        {
                            case FtpJobType.Connect:
                                break;
                            case FtpJobType.Login:
                                break;
                            case FtpJobType.ListDir:
                                break;
                            case FtpJobType.PWD:
                                break;
                            case FtpJobType.ChangeDir:
                                break;
                            case FtpJobType.MakeDir:
                                break;
                            case FtpJobType.DeleteDir:
                                break;
                            case FtpJobType.RenameDir:
                                break;
                            case FtpJobType.RenameFile:
                                break;
                            case FtpJobType.DeleteFile:
                                break;
                            case FtpJobType.UpLoadFile:
                                break;
                            case FtpJobType.DownLoadFile:
                                break;
                            case FtpJobType.ChangeLocalDir:
                                break;
                            case FtpJobType.Close:
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                case FtpJobStatusType.ProcessByte:
                    {
                        switch (progressControl.JobNow)
                        {
                            case FtpJobType.Connect:
                                break;
                            case FtpJobType.Login:
                                break;
                            case FtpJobType.ListDir:
                                break;
                            case FtpJobType.PWD:
                                break;
                            case FtpJobType.ChangeDir:
                                break;
                            case FtpJobType.MakeDir:
                                break;
                            case FtpJobType.DeleteDir:
                                break;
                            case FtpJobType.RenameDir:
                                break;
                            case FtpJobType.RenameFile:
                                break;
                            case FtpJobType.DeleteFile:
                                break;
                            case FtpJobType.DownLoadFile:
                                // Shows the running byte count for transfers in progress. No other
                                // job type updates the UI on ProcessByte.
                                ToolStripStatusLabelMessage.Text = "DownLoading.." + progressControl.BytesTransferred.ToString();
                                break;
                            case FtpJobType.UpLoadFile:
                                ToolStripStatusLabelMessage.Text = "UpLoading.." + progressControl.BytesTransferred.ToString();
                                break;
                            case FtpJobType.ChangeLocalDir:
                                break;
                            case FtpJobType.Close:
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                case FtpJobStatusType.Processing:
                    {
                        // While any job is running, every server operation is disabled. This keeps
                        // a second click from changing FtpCtrlInfo's job fields mid-job.
                        ResetFtpButton(false);
                        ToolStripStatusLabelMessage.Text = (progressControl.JobNow.ToString() + ".." + progressControl.JobStatus.ToString());
                        switch (progressControl.JobNow)
                        {
                            case FtpJobType.ChangeDir:
                                VistaButtonFtpChDir.Down = true;
                                break;
                            case FtpJobType.ChangeLocalDir:
                                VistaButtonFtpChLocalDir.Down = true;
                                break;
                            case FtpJobType.Connect:
                            // Connect and Close share this case: the server label is cleared and
                            // the toggle is disabled until JobDone or JobFailed re-enables it.
                            case FtpJobType.Close:
                                ToolStripStatusLabelServer.Text = "";
                                VistaButtonFtpConnect.Enabled = false;
                                break;
                            case FtpJobType.DeleteDir:
                                VistaButtonFtpDelDir.Down = true;
                                break;
                            case FtpJobType.DeleteFile:
                                VistaButtonFtpDelete.Down = true;
                                break;
                            case FtpJobType.ListDir:
                                VistaButtonFtpDir.Down = true;
                                break;
                            case FtpJobType.DownLoadFile:                                
                                VistaButtonFtpDownload.Down = true;
                                break;
                            case FtpJobType.MakeDir:
                                VistaButtonFtpMkDir.Down = true;
                                break;
                            case FtpJobType.PWD:
                                VistaButtonFtpPWD.Down = true;
                                break;
                            case FtpJobType.RenameDir:
                                VistaButtonFtpRenDir.Down = true;
                                break;
                            case FtpJobType.RenameFile:
                                VistaButtonRenFile.Down = true;
                                break;
                            case FtpJobType.UpLoadFile:                                
                                VistaButtonFtpUpload.Down = true;                                
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                default:
                    break;
            }

            // Raised for every report, including message and byte-count reports that cause no UI
            // change above. It is raised after the form has applied its own updates.
            if(OnFtpEvent != null)
            {
                OnFtpEvent(this, new FtpEventArgs(progressControl));
            }

        }

        private void BackgroundWorkerFTP_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            
        }

        /// <summary>
        /// Operation controls are enabled only when the argument and the login state are both true.
        /// The connection fields (server, port, user, password, mode) follow the login state alone.
        /// For example, ResetFtpButton(true) while logged out disables operations and unlocks the
        /// connection fields.
        /// </summary>
        private void ResetFtpButton(bool Enabled)
        {
            Enabled = Enabled && FtpCtrlInfo.IsLoggedIn;
            VistaButtonFtpPWD.Enabled = Enabled;
            VistaButtonFtpDir.Enabled = Enabled;
            VistaButtonFtpChDir.Enabled = Enabled;
            VistaButtonFtpMkDir.Enabled = Enabled;
            VistaButtonFtpRenDir.Enabled = Enabled;
            VistaButtonFtpDelDir.Enabled = Enabled;
            VistaButtonFtpUpload.Enabled = Enabled;
            VistaButtonFtpDownload.Enabled = Enabled;
            VistaButtonRenFile.Enabled = Enabled;
            VistaButtonFtpDelete.Enabled = Enabled;
            VistaButtonBrwsFile.Enabled = Enabled;
            VistaButtonFtpChLocalDir.Enabled = Enabled;

            ListBoxFile.Enabled = Enabled;
            ListBoxDirectory.Enabled = Enabled;
            MaskedTextBoxFtpServerDirectory.Enabled = Enabled;
            MaskedTextBoxFtpServerNewDirectory.Enabled = Enabled;
            MaskedTextBoxServerFileName.Enabled = Enabled;
            MaskedTextBoxLocalFileName.Enabled = Enabled;

            MaskedTextBoxFtpServer.Enabled = !FtpCtrlInfo.IsLoggedIn;
            NumericUpDownIpPort.Enabled = !FtpCtrlInfo.IsLoggedIn;
            MaskedTextBoxFtpUserName.Enabled = !FtpCtrlInfo.IsLoggedIn;
            MaskedTextBoxFtpPassword.Enabled = !FtpCtrlInfo.IsLoggedIn;
            RadioButtonActive.Enabled = !FtpCtrlInfo.IsLoggedIn;
            RadioButtonPassive.Enabled = !FtpCtrlInfo.IsLoggedIn;
        }

        private void VistaButtonFtpConnect_Click(object sender, EventArgs e)
        {
            // The button toggles: once connected, a click only queues Close.
            if (FtpCtrlInfo.IsConnected)
            {
                FtpCtrlInfo.AddQueue(FtpJobType.Close);
                return;
            }
            // Clear resets the queue control before new settings are copied in, so values from an
            // earlier session are not carried over.
            FtpCtrlInfo.Clear();
            FtpCtrlInfo.ServerAddress = MaskedTextBoxFtpServer.Text;
            // The port control's range is 0 to 65535 in the designer, so the cast to int never
            // overflows.
            FtpCtrlInfo.ServerPort = (int)NumericUpDownIpPort.Value;
            FtpCtrlInfo.UserName = MaskedTextBoxFtpUserName.Text;
            FtpCtrlInfo.Password = MaskedTextBoxFtpPassword.Text;
            // The current local directory is fed back as the target of the ChangeLocalDir queued
            // just after Connect, which re-applies it for the new session.
            FtpCtrlInfo.LocalDirName = FtpCtrlInfo.FtpLocalDirectory;
            FtpCtrlInfo.FtpActiveMode = RadioButtonActive.Checked;
            FtpCtrlInfo.AddQueue(FtpJobType.Connect);
            FtpCtrlInfo.AddQueue(FtpJobType.ChangeLocalDir);            
        }

        private void VistaButtonFtpPWD_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.AddQueue(FtpJobType.PWD);
        }

        private void VistaButtonFtpDir_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.AddQueue(FtpJobType.ListDir);
        }

        private void VistaButtonFtpChDir_Click(object sender, EventArgs e)
        {

            // The Directory Name box supplies the target, which can be "..", as filled in by the
            // directory list handlers.
            FtpCtrlInfo.ServerDirName = MaskedTextBoxFtpServerDirectory.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.ChangeDir);
        }

        private void VistaButtonFtpMkDir_Click(object sender, EventArgs e)
        {
            // MakeDir reads the New Directory box, while RenameDir and DeleteDir read the
            // Directory Name box. ServerDirName is reused with a different source per job.
            FtpCtrlInfo.ServerDirName = MaskedTextBoxFtpServerNewDirectory.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.MakeDir);
        }

        private void VistaButtonFtpRenDir_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.ServerDirName = MaskedTextBoxFtpServerDirectory.Text;
            FtpCtrlInfo.NewServerDirName = MaskedTextBoxFtpServerNewDirectory.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.RenameDir);
        }

        private void VistaButtonFtpDelDir_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.ServerDirName = MaskedTextBoxFtpServerDirectory.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.DeleteDir);
        }

        private void VistaButtonFtpUpload_Click(object sender, EventArgs e)
        {
            // Upload and download both read the server file name and the local file name; the job
            // type alone decides the direction.
            FtpCtrlInfo.ServerFileName = MaskedTextBoxServerFileName.Text;
            FtpCtrlInfo.LocalFileName = MaskedTextBoxLocalFileName.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.UpLoadFile);
        }

        private void VistaButtonFtpDownload_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.ServerFileName = MaskedTextBoxServerFileName.Text;
            FtpCtrlInfo.LocalFileName = MaskedTextBoxLocalFileName.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.DownLoadFile);            
        }

        private void VistaButtonRenFile_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.ServerFileName = MaskedTextBoxServerFileName.Text;
            // The second box doubles as the new server name for a rename, as its label says, so no
            // separate field exists.
            FtpCtrlInfo.NewServerFileName = MaskedTextBoxLocalFileName.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.RenameFile);
        }

        private void VistaButtonFtpDelete_Click(object sender, EventArgs e)
        {
            FtpCtrlInfo.ServerFileName = MaskedTextBoxServerFileName.Text;
            FtpCtrlInfo.AddQueue(FtpJobType.DeleteFile);
        }

        private void VistaButtonBrwsFile_Click(object sender, EventArgs e)
        {
            var fileBrowserDialog = new OpenFileDialog();
          
            if (fileBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The local box gets the full path and the server box only the file name. For
                // example, C:\data\log.txt gives a local name of C:\data\log.txt and a server name
                // of log.txt.
                MaskedTextBoxLocalFileName.Text = fileBrowserDialog.FileName;
                MaskedTextBoxServerFileName.Text = System.IO.Path.GetFileName(fileBrowserDialog.FileName);
            }
        }

        private void VistaButtonFtpChLocalDir_Click(object sender, EventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder goes through the shared local-name box into LocalDirName. The
                // stored local directory and its status label change only when the worker reports
                // ChangeLocalDir done.
                MaskedTextBoxLocalFileName.Text = folderBrowserDialog.SelectedPath;
                FtpCtrlInfo.LocalDirName = MaskedTextBoxLocalFileName.Text;
                FtpCtrlInfo.AddQueue(FtpJobType.ChangeLocalDir);
            }
        }
        
        private void ListBoxDirectory_Click(object sender, EventArgs e)
        {
            // With no selection, the box falls back to "..", so a following ChDir moves up a
            // level.
            if (ListBoxDirectory.SelectedItem != null)
            {
                MaskedTextBoxFtpServerDirectory.Text = ListBoxDirectory.SelectedItem.ToString();
            }
            else
            {
                MaskedTextBoxFtpServerDirectory.Text = "..";
            }
        }

        private void ListBoxDirectory_DoubleClick(object sender, EventArgs e)
        {
            if(ListBoxDirectory.SelectedItem != null)
            {
                MaskedTextBoxFtpServerDirectory.Text = ListBoxDirectory.SelectedItem.ToString();
            }
            else
            {
                MaskedTextBoxFtpServerDirectory.Text = "..";
            }
            // A double-click fills the directory name the same way as a single click, then changes
            // directory at once through the ChDir handler.
            VistaButtonFtpChDir_Click(VistaButtonFtpChDir, new System.EventArgs());
        }

        private void ToolStripStatusLabelServer_DoubleClick(object sender, EventArgs e)
        {
            // Copies the last directory confirmed by a ChangeDir result back into the Directory
            // Name box.
            MaskedTextBoxFtpServerDirectory.Text = FtpCtrlInfo.FtpServerDirectory;
        }

        private void ToolStripStatusLabelLocal_DoubleClick(object sender, EventArgs e)
        {
            // Copies the confirmed local directory into the shared local-name box, ready for a
            // ChangeLocalDir or a transfer.
            MaskedTextBoxLocalFileName.Text = FtpCtrlInfo.FtpLocalDirectory;
        }

        private void ListBoxFile_Click(object sender, EventArgs e)
        {
            if (ListBoxFile.SelectedItem != null)
            {
                // An empty selection leaves the server file name unchanged, unlike the directory
                // list, which falls back to "..".
                MaskedTextBoxServerFileName.Text = ListBoxFile.SelectedItem.ToString();
            }
        }

        private void ListBoxFile_DoubleClick(object sender, EventArgs e)
        {
            if (ListBoxFile.SelectedItem != null)
            {
                MaskedTextBoxServerFileName.Text = ListBoxFile.SelectedItem.ToString();
                // Both boxes get the bare file name before the download is queued. How that local
                // name is resolved is left to the worker.
                MaskedTextBoxLocalFileName.Text = ListBoxFile.SelectedItem.ToString();
                VistaButtonFtpDownload_Click(VistaButtonFtpDownload, new System.EventArgs());
            }
        }

        /// <summary>
        /// Raised only after a successful ListDir, with copies of the directory and file names.
        /// </summary>
        public event EventHandler<FtpDirListEventArgs> OnFtpDirListEvent;
        /// <summary>
        /// Raised once per progress report of any status, after the form's own handling.
        /// </summary>
        public event EventHandler<FtpEventArgs> OnFtpEvent;

        /// <summary>
        /// Fills both the UI fields and FtpCtrlInfo, but only while not connected, so a live
        /// session's settings are never changed. The connect click clears FtpCtrlInfo and reads the
        /// UI again, so the text boxes are what the next connect actually uses. Assigning a port
        /// outside 0 to 65535 to the numeric control throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void SetUpFtp(NetWorkNodeInfo ServerInfoCtrl)
        {
            if(FtpCtrlInfo.IsConnected == false)
            {
                MaskedTextBoxFtpServer.Text = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.IpAddress;
                NumericUpDownIpPort.Value = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.IpPort;
                MaskedTextBoxFtpUserName.Text = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.UserName;
                MaskedTextBoxFtpPassword.Text = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.PassWord;
                RadioButtonActive.Checked = ServerInfoCtrl.FtpActiveMode;
                FtpCtrlInfo.ServerAddress = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.IpAddress;
                FtpCtrlInfo.ServerPort = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.IpPort;
                FtpCtrlInfo.UserName = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.UserName;
                FtpCtrlInfo.Password = ServerInfoCtrl.ConnectionInfo.NetWorkInfo.PassWord;
                FtpCtrlInfo.FtpActiveMode = ServerInfoCtrl.FtpActiveMode;
            }
        }

        protected override void OnWindowsColorToneChagned()
        {
            // The base class handles the tone change first; the form's colours are synced
            // afterwards.
            base.OnWindowsColorToneChagned();
            NativeDllImport.SyncColor(this);
        }
    }
}
