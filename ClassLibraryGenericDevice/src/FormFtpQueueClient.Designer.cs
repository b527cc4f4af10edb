namespace ClassLibraryGenericDevice
{
    partial class FormFtpQueueClient
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.BackgroundWorkerFtpQueue = new System.ComponentModel.BackgroundWorker();
            this.TabPageJobRecord = new System.Windows.Forms.TabPage();
            this.ListViewJobQueue = new System.Windows.Forms.ListView();
            this.ColumnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderJob = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderIpAddr = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderIpPort = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderFolder = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeaderNo = new System.Windows.Forms.ColumnHeader();
            this.PanelJobRecord = new System.Windows.Forms.Panel();
            this.VistaButtonJBR = new ClassLibraryBase.VistaButton();
            this.VistaButtonJBR2 = new ClassLibraryBase.VistaButton();
            this.VistaButtonJobRecordSave = new ClassLibraryBase.VistaButton();
            this.VistaButtonJobRecordClear = new ClassLibraryBase.VistaButton();
            this.VistaButtonJBR1 = new ClassLibraryBase.VistaButton();
            this.StatusStripJobRecord = new System.Windows.Forms.StatusStrip();
            this.TabControlSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).BeginInit();
            this.PanelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).BeginInit();
            this.TabPageJobRecord.SuspendLayout();
            this.PanelJobRecord.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControlSystem
            // 
            this.TabControlSystem.Controls.Add(this.TabPageJobRecord);
            this.TabControlSystem.Controls.SetChildIndex(this.TabPageJobRecord, 0);
            // 
            // VistaButtonTmsg2
            // 
            this.VistaButtonTmsg2.Click += new System.EventHandler(this.VistaButtonTmsg2_Click);
            // 
            // TrackBarOpacity
            // 
            this.TrackBarOpacity.Size = new System.Drawing.Size(672, 14);
            // 
            // VistaButtonStayOnTop
            // 
            this.VistaButtonStayOnTop.Location = new System.Drawing.Point(572, 0);
            // 
            // BackgroundWorkerFtpQueue
            // 
            this.BackgroundWorkerFtpQueue.WorkerReportsProgress = true;
            this.BackgroundWorkerFtpQueue.WorkerSupportsCancellation = true;
            this.BackgroundWorkerFtpQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerFtpQueue_DoWork);
            this.BackgroundWorkerFtpQueue.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerFtpQueue_RunWorkerCompleted);
            this.BackgroundWorkerFtpQueue.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerFtpQueue_ProgressChanged);
            // 
            // TabPageJobRecord
            // 
            this.TabPageJobRecord.Controls.Add(this.ListViewJobQueue);
            this.TabPageJobRecord.Controls.Add(this.PanelJobRecord);
            this.TabPageJobRecord.Controls.Add(this.StatusStripJobRecord);
            this.TabPageJobRecord.Location = new System.Drawing.Point(4, 22);
            this.TabPageJobRecord.Name = "TabPageJobRecord";
            this.TabPageJobRecord.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageJobRecord.Size = new System.Drawing.Size(664, 451);
            this.TabPageJobRecord.TabIndex = 1;
            this.TabPageJobRecord.Text = "Job Record";
            this.TabPageJobRecord.UseVisualStyleBackColor = true;
            // 
            // ListViewJobQueue
            // 
            this.ListViewJobQueue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeaderTime,
            this.ColumnHeaderJob,
            this.ColumnHeaderStatus,
            this.ColumnHeaderIpAddr,
            this.ColumnHeaderIpPort,
            this.ColumnHeaderFileName,
            this.ColumnHeaderFolder,
            this.ColumnHeaderNo});
            this.ListViewJobQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListViewJobQueue.Location = new System.Drawing.Point(3, 3);
            this.ListViewJobQueue.Name = "ListViewJobQueue";
            this.ListViewJobQueue.Size = new System.Drawing.Size(658, 385);
            this.ListViewJobQueue.TabIndex = 0;
            this.ListViewJobQueue.UseCompatibleStateImageBehavior = false;
            this.ListViewJobQueue.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeaderTime
            // 
            this.ColumnHeaderTime.Text = "Time";
            this.ColumnHeaderTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderTime.Width = 138;
            // 
            // ColumnHeaderJob
            // 
            this.ColumnHeaderJob.Text = "Job";
            this.ColumnHeaderJob.Width = 80;
            // 
            // ColumnHeaderStatus
            // 
            this.ColumnHeaderStatus.Text = "Status";
            this.ColumnHeaderStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderStatus.Width = 80;
            // 
            // ColumnHeaderIpAddr
            // 
            this.ColumnHeaderIpAddr.Text = "Ip Addr";
            this.ColumnHeaderIpAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderIpAddr.Width = 200;
            // 
            // ColumnHeaderIpPort
            // 
            this.ColumnHeaderIpPort.Text = "Port";
            this.ColumnHeaderIpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ColumnHeaderIpPort.Width = 80;
            // 
            // ColumnHeaderFileName
            // 
            this.ColumnHeaderFileName.Text = "FileName";
            this.ColumnHeaderFileName.Width = 200;
            // 
            // ColumnHeaderFolder
            // 
            this.ColumnHeaderFolder.Text = "Folder";
            this.ColumnHeaderFolder.Width = 200;
            // 
            // ColumnHeaderNo
            // 
            this.ColumnHeaderNo.Text = "Job.No.";
            this.ColumnHeaderNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnHeaderNo.Width = 200;
            // 
            // PanelJobRecord
            // 
            this.PanelJobRecord.Controls.Add(this.VistaButtonJBR);
            this.PanelJobRecord.Controls.Add(this.VistaButtonJBR2);
            this.PanelJobRecord.Controls.Add(this.VistaButtonJobRecordSave);
            this.PanelJobRecord.Controls.Add(this.VistaButtonJobRecordClear);
            this.PanelJobRecord.Controls.Add(this.VistaButtonJBR1);
            this.PanelJobRecord.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelJobRecord.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.PanelJobRecord.Location = new System.Drawing.Point(3, 388);
            this.PanelJobRecord.Name = "PanelJobRecord";
            this.PanelJobRecord.Size = new System.Drawing.Size(658, 38);
            this.PanelJobRecord.TabIndex = 1;
            // 
            // VistaButtonJBR
            // 
            this.VistaButtonJBR.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonJBR.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonJBR.ButtonText = null;
            this.VistaButtonJBR.CornerRadius = 0;
            this.VistaButtonJBR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VistaButtonJBR.Enabled = false;
            this.VistaButtonJBR.HintText = "";
            this.VistaButtonJBR.Location = new System.Drawing.Point(12, 0);
            this.VistaButtonJBR.Name = "VistaButtonJBR";
            this.VistaButtonJBR.OptionalButtonText = null;
            this.VistaButtonJBR.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonJBR.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonJBR.Size = new System.Drawing.Size(484, 38);
            this.VistaButtonJBR.TabIndex = 3;
            // 
            // VistaButtonJBR2
            // 
            this.VistaButtonJBR2.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonJBR2.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonJBR2.ButtonText = null;
            this.VistaButtonJBR2.CornerRadius = 0;
            this.VistaButtonJBR2.Dock = System.Windows.Forms.DockStyle.Left;
            this.VistaButtonJBR2.Enabled = false;
            this.VistaButtonJBR2.HintText = "";
            this.VistaButtonJBR2.Location = new System.Drawing.Point(0, 0);
            this.VistaButtonJBR2.Name = "VistaButtonJBR2";
            this.VistaButtonJBR2.OptionalButtonText = null;
            this.VistaButtonJBR2.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonJBR2.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonJBR2.Size = new System.Drawing.Size(12, 38);
            this.VistaButtonJBR2.TabIndex = 4;
            // 
            // VistaButtonJobRecordSave
            // 
            this.VistaButtonJobRecordSave.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonJobRecordSave.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonJobRecordSave.ButtonText = "Save";
            this.VistaButtonJobRecordSave.CornerRadius = 0;
            this.VistaButtonJobRecordSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonJobRecordSave.HintText = "";
            this.VistaButtonJobRecordSave.Location = new System.Drawing.Point(496, 0);
            this.VistaButtonJobRecordSave.Name = "VistaButtonJobRecordSave";
            this.VistaButtonJobRecordSave.OptionalButtonText = null;
            this.VistaButtonJobRecordSave.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonJobRecordSave.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonJobRecordSave.Size = new System.Drawing.Size(75, 38);
            this.VistaButtonJobRecordSave.TabIndex = 2;
            this.VistaButtonJobRecordSave.Click += new System.EventHandler(this.VistaButtonJobRecordSave_Click);
            // 
            // VistaButtonJobRecordClear
            // 
            this.VistaButtonJobRecordClear.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonJobRecordClear.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonJobRecordClear.ButtonText = "Clear";
            this.VistaButtonJobRecordClear.CornerRadius = 0;
            this.VistaButtonJobRecordClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonJobRecordClear.HintText = "";
            this.VistaButtonJobRecordClear.Location = new System.Drawing.Point(571, 0);
            this.VistaButtonJobRecordClear.Name = "VistaButtonJobRecordClear";
            this.VistaButtonJobRecordClear.OptionalButtonText = null;
            this.VistaButtonJobRecordClear.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonJobRecordClear.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonJobRecordClear.Size = new System.Drawing.Size(75, 38);
            this.VistaButtonJobRecordClear.TabIndex = 1;
            this.VistaButtonJobRecordClear.Click += new System.EventHandler(this.VistaButtonJobRecordClear_Click);
            // 
            // VistaButtonJBR1
            // 
            this.VistaButtonJBR1.BackColor = System.Drawing.Color.Transparent;
            this.VistaButtonJBR1.BaseColor = System.Drawing.Color.Black;
            this.VistaButtonJBR1.ButtonText = null;
            this.VistaButtonJBR1.CornerRadius = 0;
            this.VistaButtonJBR1.Dock = System.Windows.Forms.DockStyle.Right;
            this.VistaButtonJBR1.Enabled = false;
            this.VistaButtonJBR1.HintText = "";
            this.VistaButtonJBR1.Location = new System.Drawing.Point(646, 0);
            this.VistaButtonJBR1.Name = "VistaButtonJBR1";
            this.VistaButtonJBR1.OptionalButtonText = null;
            this.VistaButtonJBR1.OptionalTextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.VistaButtonJBR1.OptionalTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.VistaButtonJBR1.Size = new System.Drawing.Size(12, 38);
            this.VistaButtonJBR1.TabIndex = 0;
            // 
            // StatusStripJobRecord
            // 
            this.StatusStripJobRecord.Location = new System.Drawing.Point(3, 426);
            this.StatusStripJobRecord.Name = "StatusStripJobRecord";
            this.StatusStripJobRecord.Size = new System.Drawing.Size(658, 22);
            this.StatusStripJobRecord.TabIndex = 2;
            this.StatusStripJobRecord.Text = "statusStrip1";
            // 
            // FormFtpQueueClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(672, 516);
            this.Name = "FormFtpQueueClient";
            this.Text = "FtpQueueClient";
            this.Load += new System.EventHandler(this.FormFtpQueueClient_Load);
            this.Controls.SetChildIndex(this.PanelTop, 0);
            this.Controls.SetChildIndex(this.TrackBarOpacity, 0);
            this.Controls.SetChildIndex(this.TabControlSystem, 0);
            this.TabControlSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericUpDownIpPort)).EndInit();
            this.PanelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TrackBarOpacity)).EndInit();
            this.TabPageJobRecord.ResumeLayout(false);
            this.TabPageJobRecord.PerformLayout();
            this.PanelJobRecord.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.BackgroundWorker BackgroundWorkerFtpQueue;
        private System.Windows.Forms.TabPage TabPageJobRecord;
        private System.Windows.Forms.ListView ListViewJobQueue;
        private System.Windows.Forms.ColumnHeader ColumnHeaderIpAddr;
        private System.Windows.Forms.ColumnHeader ColumnHeaderIpPort;
        private System.Windows.Forms.ColumnHeader ColumnHeaderJob;
        private System.Windows.Forms.ColumnHeader ColumnHeaderStatus;
        private System.Windows.Forms.ColumnHeader ColumnHeaderFileName;
        private System.Windows.Forms.ColumnHeader ColumnHeaderTime;
        private System.Windows.Forms.ColumnHeader ColumnHeaderFolder;
        private System.Windows.Forms.ColumnHeader ColumnHeaderNo;
        private System.Windows.Forms.Panel PanelJobRecord;
        private System.Windows.Forms.StatusStrip StatusStripJobRecord;
        private ClassLibraryBase.VistaButton VistaButtonJBR;
        private ClassLibraryBase.VistaButton VistaButtonJobRecordSave;
        private ClassLibraryBase.VistaButton VistaButtonJobRecordClear;
        private ClassLibraryBase.VistaButton VistaButtonJBR1;
        private ClassLibraryBase.VistaButton VistaButtonJBR2;
    }
}
