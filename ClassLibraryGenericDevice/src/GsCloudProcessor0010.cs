/*
 * Reads channel definitions and records from a cloud data service as jobs on the message thread.
 * GsCloudThread0020 registers GetConfig, RetrieveData and RetrieveDataAll as handlers. Each
 * handler copies the API key, serial number and time zone offset from the job, builds a fresh
 * GsCloudProcessor, and stores its results in the job's DataTag fields. GetChannelSet turns the
 * service's field list into a ChannelProcessorSet, kept in the ChannelSet field between calls.
 * Processor messages and per-record callbacks go to the display and to progress reports, and
 * ResetJob and InterruptJob are forwarded to the current processor. GsCloudDevice0020 is the
 * control that creates this thread.
 */
#region Using directives

using ClassLibraryBase;
using ClassLibraryCloudProcessors;
using ClassLibraryGenericDataBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

#endregion

namespace ClassLibraryGenericDevice
{
    public class GsCloudThread0020 : BkGrndMsgThread0010
    {
        /// <summary>
        /// Last error from CreateCloudProcessor or GetChannelSet; handlers copy it into
        /// JobCtrl.Message on failure.
        /// </summary>
        private string ErrMessage = string.Empty;
        /// <summary>
        /// Replaced on each CreateCloudProcessor call; ResetJob and InterruptJob act on whichever
        /// instance is current.
        /// </summary>
        private GsCloudProcessor Cloud;        

        private string SerialNumber = string.Empty;
        private string ApiKey = string.Empty;
        private long TimeZoneOffsetInMilliSecond;

        /// <summary>
        /// Counts OnDataRecord callbacks within one RetrieveData run; reset to 0 at its start.
        /// </summary>
        private int DataBlock;

        /// <summary>
        /// Field list from the last GetChannelSet; used as the request list when no channels are
        /// selected.
        /// </summary>
        protected List<GsCloudFieldDef> GsFieldList;
        protected ChannelProcessorSet ChannelSet;
        /// <summary>
        /// Passed by reference to Cloud.RetrieveData, which may set it; put back to -1 before each
        /// retrieval.
        /// </summary>
        protected int PrimaryField = -1;

        /// <summary>
        /// Adds the cloud jobs to the handlers registered by the base constructor; the
        /// RegisterThreadJob override replaces any earlier handler of the same type.
        /// </summary>
        public GsCloudThread0020(object ParentCtrl) : base(ParentCtrl)
        {
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetConfig, GetConfig));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveData, RetrieveData));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveDataAll, RetrieveDataAll));
        }

        /// <summary>
        /// Refuses to build a processor when either credential is null or whitespace, recording and
        /// displaying the reason. Otherwise it subscribes to records and messages on the new
        /// instance.
        /// </summary>
        private bool CreateCloudProcessor()
        {
            this.ErrMessage = string.Empty;
            if ( (string.IsNullOrWhiteSpace(this.ApiKey)==true) ||
                    (string.IsNullOrWhiteSpace(this.SerialNumber)==true) )
            {
                this.ErrMessage = "Missing ApiKey or SerialNumber";
                this.SendToDisplay(CtrlString.LF + this.ErrMessage);
                return false;
            }

            this.Cloud = new GsCloudProcessor(this.SerialNumber, this.ApiKey, this.TimeZoneOffsetInMilliSecond);

            this.Cloud.OnDataRecord += new EventHandler(this.Cloud_OnDataRecord);
            this.Cloud.OnMessage += new EventHandler<EventArgsOnMessage>(this.Cloud_OnMessage);
            return true;
        }

        private void Cloud_OnURI(object sender, EventArgs e)
        {
            this.SendToDisplay(CtrlString.LF + this.Cloud.URI);
        }

        private void Cloud_OnNextToken(object sender, EventArgs e)
        {
            this.SendToDisplay(CtrlString.LF + this.Cloud.NextToken);
        }

        private void Cloud_OnMessage(object sender, EventArgsOnMessage e)
        {
            this.SendToDisplay(CtrlString.LF + e.Message);
        }

        /// <summary>
        /// Each callback bumps DataBlock and reports it as Progress, Index and Count alike with no
        /// job attached, so the first callback reports 1 and the third reports 3.
        /// </summary>
        private void Cloud_OnDataRecord(object sender, EventArgs e)
        {
            this.DataBlock++;
            ThreadResultControl Result = new ThreadResultControl(ThreadJobType.RetrieveData, ThreadJobStatusType.Processing, null);

            Result.Progress = this.DataBlock;
            Result.Index = DataBlock;
            Result.Count = DataBlock;

            this.ReportProgressAndWait(this.DataBlock, Result);
            return;
        }

        /// <summary>
        /// Rebuilds ChannelSet from the service's field list. A null or empty list fails, and a
        /// non-empty processor error replaces the generic message, so the caller sees the specific
        /// reason.
        /// </summary>
        private bool GetChannelSet()
        {
            this.ErrMessage = string.Empty;

            this.SendToDisplay(CtrlString.LF + "Retrieving Channel Information..");
            this.ChannelSet = new ChannelProcessorSet();

            GsFieldList = Cloud.RetrieveChannelInfo();

            if ((GsFieldList == null) || (GsFieldList.Count == 0))
            {
                this.ErrMessage = "Channel Info Not Available";
                this.SendToDisplay(CtrlString.LF + this.ErrMessage);

                if (string.IsNullOrWhiteSpace(this.Cloud.ErrMessage)==false)
                {
                    this.ErrMessage = this.Cloud.ErrMessage;
                    this.SendToDisplay(CtrlString.LF + this.ErrMessage);
                }

                return false;
            }

            // Milliseconds become whole seconds for display; 19800000 ms gives 19800 s, shown as
            // 05:30:00.
            int TimeZoneSecond = (int)(this.Cloud.TimeZoneOffsetInMilliSecond / 1000);

            TimeSpan TimeZonOffset = new TimeSpan(0,0,0,TimeZoneSecond,0);

            this.SendToDisplay(CtrlString.LF + "TimeZone        = " +this.Cloud.TimeZoneID);
            this.SendToDisplay(CtrlString.LF + "TimeZone Offset = " + TimeZonOffset.ToString());
            this.SendToDisplay(CtrlString.LF);

            int Counter = 0;

            foreach (GsCloudFieldDef Field in GsFieldList)
            {
                Counter++;
                // Channel numbers follow the field order starting at 1; scaling is fixed at
                // multiplier 1, offset 0 and full voltage 1 for every cloud channel.
                ChannelProcessor Channel = new ChannelProcessor(Counter);

                Channel.ChannelName = Field.FieldId;
                Channel.AliasName = Field.FieldName;
                Channel.Unit = Field.FieldUnit;
                Channel.Multiplier = 1;
                Channel.OffSet = 0;
                Channel.FullVoltage = 1;
                Channel.Visible = Field.FieldVisible;

                // Maps the cloud rollup method onto the local data type; any method not listed
                // falls back to NO (the last value).
                switch (Field.FieldRollupMethod)
                {
                    case GsCloudFieldDef.GsRollupMethodType.Avg:
                        Channel.DataType = ChannelValue.CalculatedDataType.SCALAR;
                        break;

                    case GsCloudFieldDef.GsRollupMethodType.Sum:
                        Channel.DataType = ChannelValue.CalculatedDataType.TOTAL;
                        break;

                    case GsCloudFieldDef.GsRollupMethodType.Uns:
                        Channel.DataType = ChannelValue.CalculatedDataType.SCALAR;
                        break;

                    case GsCloudFieldDef.GsRollupMethodType.Ins:
                        Channel.DataType = ChannelValue.CalculatedDataType.NO;
                        break;

                    default:
                        Channel.DataType = ChannelValue.CalculatedDataType.NO;
                        break;
                }

                // Fixed-width columns; PadRight does not truncate, so longer names shift the
                // columns on that line.
                this.SendToDisplay(CtrlString.LF + "[" + Channel.ChannelNumber.ToString("000") + "] " + Channel.ChannelName.PadRight(10) +
                    Channel.AliasName.PadRight(20) + ("(" +Channel.Unit + ")").PadRight(20) + Channel.DataTypeString); 

                this.ChannelSet.AddChannel(Channel);
            }

            return true;
        }

        /// <summary>
        /// Clears the result tags first, so a failed call leaves them null. On success DataTag and
        /// JobResultDataTag both hold the new ChannelSet, and the job takes the time zone ID and
        /// offset reported by the processor.
        /// </summary>
        protected virtual bool GetConfig(ThreadJobControl JobCtrl)
        {
            this.SendToDisplay(CtrlString.LF);
            bool Res = false;

            JobCtrl.DataTag = null;
            JobCtrl.DataRetrievalJob.JobResultDataTag = null;
            JobCtrl.DataRetrievalJob.JobResultAuxDataTag = null;

            this.ApiKey = JobCtrl.ConnectInfo.CloudInfo.ApiKey;
            this.SerialNumber = JobCtrl.ConnectInfo.CloudInfo.SerialNumber;
            this.TimeZoneOffsetInMilliSecond = JobCtrl.TimeZoneOffsetInMilliSecond;

            Res = CreateCloudProcessor();

            if (Res == false)
            {
                JobCtrl.Message = this.ErrMessage;
                return Res;
            }

            Res = GetChannelSet();

            if (Res == false)
            {
                JobCtrl.Message = this.ErrMessage;
                return Res;
            }

            JobCtrl.DataTag = this.ChannelSet;
            JobCtrl.DataRetrievalJob.JobResultDataTag = this.ChannelSet;

            JobCtrl.TimeZoneID = this.Cloud.TimeZoneID;
            JobCtrl.TimeZoneOffsetInMilliSecond = this.Cloud.TimeZoneOffsetInMilliSecond;
  
            return Res;
        }

        /// <summary>
        /// Hook run after channel definitions load on the path with no selected channels; returning
        /// false stops retrieval, and the default always continues.
        /// </summary>
        protected virtual bool CheckChannelInfo()
        {

            return true;
        }

        /// <summary>
        /// Sets IsRetrieveAll on the job and takes the same path as RetrieveData, which does not
        /// read the flag itself.
        /// </summary>
        protected virtual bool RetrieveDataAll(ThreadJobControl JobCtrl)
        {
            JobCtrl.DataRetrievalJob.IsRetrieveAll = true;


            return RetrieveData(JobCtrl);
        }

        /// <summary>
        /// Fetches records between the job's start and end times. A ChannelProcessorSet in
        /// JobCondition limits the request to those channels; otherwise the full channel definition
        /// is fetched first and every field is requested. On success DataTag and JobResultDataTag
        /// hold the requested field list, and JobResultAuxDataTag holds ChannelSet.
        /// </summary>
        protected virtual bool RetrieveData(ThreadJobControl JobCtrl)
        {
            this.SendToDisplay(CtrlString.LF);
            bool Res = false;
            PrimaryField = -1;
            DataBlock = 0;

            JobCtrl.DataTag = null;
            JobCtrl.DataRetrievalJob.JobResultDataTag = null;
            JobCtrl.DataRetrievalJob.JobResultAuxDataTag = null;

            // An end time not after the start is replaced by the current local time, so default or
            // reversed ranges read up to now.
            if (JobCtrl.DataRetrievalJob.EndDateTime <= JobCtrl.DataRetrievalJob.StartDateTime)
            {
                JobCtrl.DataRetrievalJob.EndDateTime = DateTime.Now;
            }

            this.ApiKey = JobCtrl.ConnectInfo.CloudInfo.ApiKey;
            this.SerialNumber = JobCtrl.ConnectInfo.CloudInfo.SerialNumber;
            this.TimeZoneOffsetInMilliSecond = JobCtrl.TimeZoneOffsetInMilliSecond;

            this.SendToDisplay(CtrlString.LF + CtrlString.LF + "Generating Cloud Processor..");
            Res = CreateCloudProcessor();

            if (Res == false)
            {
                JobCtrl.Message = this.ErrMessage;
                return Res;
            }

            ChannelProcessorSet SelectedChannelSet = null;

            if (JobCtrl.DataRetrievalJob.JobCondition is ChannelProcessorSet)
            {
                SelectedChannelSet = JobCtrl.DataRetrievalJob.JobCondition as ChannelProcessorSet;
            }

            // This path does not call GetChannelSet, so JobResultAuxDataTag gets whatever
            // ChannelSet an earlier GetConfig or retrieval left, which is null if none has run on
            // this thread.
            if (SelectedChannelSet!=null && SelectedChannelSet.Count > 0)
            {
                List<GsCloudFieldDef> SelectedChannelFieldList = new List<GsCloudFieldDef>();

                for (int i = 0; i < SelectedChannelSet.Count; i++)
                {
                    ChannelProcessor Channel = SelectedChannelSet.GetChannelBySequence(i);
                    // Each selected channel becomes a visible field request built from its name,
                    // alias, data type string and unit.
                    SelectedChannelFieldList.Add(new GsCloudFieldDef(Channel.ChannelName, Channel.AliasName,
                        Channel.DataTypeString, Channel.Unit, "", true));
                }

                this.SendToDisplay(CtrlString.LF + CtrlString.LF + "Retrieving Channel Records..");
                Res = Cloud.RetrieveData(JobCtrl.DataRetrievalJob.StartDateTime, JobCtrl.DataRetrievalJob.EndDateTime, SelectedChannelFieldList, ref this.PrimaryField);
                if (Res == false)
                {
                    JobCtrl.Message = this.Cloud.ErrMessage;
                    this.SendToDisplay(CtrlString.LF + JobCtrl.Message);
                }
                else
                {
                    JobCtrl.DataTag = SelectedChannelFieldList;
                    JobCtrl.DataRetrievalJob.JobResultDataTag = SelectedChannelFieldList;
                    JobCtrl.DataRetrievalJob.JobResultAuxDataTag = this.ChannelSet;

                    JobCtrl.TimeZoneID = this.Cloud.TimeZoneID;
                    JobCtrl.TimeZoneOffsetInMilliSecond = this.Cloud.TimeZoneOffsetInMilliSecond;
                }
            }
            else
            {
                this.SendToDisplay(CtrlString.LF + CtrlString.LF + "Retrieving Channel Definition..");
                Res = GetChannelSet();

                if (Res == false)
                {
                    JobCtrl.Message = this.ErrMessage;
                    return Res;
                }

                Res = CheckChannelInfo();
                if (Res == false)
                {
                    JobCtrl.Message = this.ErrMessage;
                    return Res;
                }

                this.SendToDisplay(CtrlString.LF + CtrlString.LF + "Retrieving Records..");
                Res = Cloud.RetrieveData(JobCtrl.DataRetrievalJob.StartDateTime, JobCtrl.DataRetrievalJob.EndDateTime, GsFieldList, ref this.PrimaryField);
                if (Res == false)
                {
                    JobCtrl.Message = this.Cloud.ErrMessage;
                    this.SendToDisplay(CtrlString.LF + JobCtrl.Message);
                }
                else
                {
                    JobCtrl.DataTag = GsFieldList;
                    JobCtrl.DataRetrievalJob.JobResultDataTag = GsFieldList;
                    JobCtrl.DataRetrievalJob.JobResultAuxDataTag = this.ChannelSet;

                    JobCtrl.TimeZoneID = this.Cloud.TimeZoneID;
                    JobCtrl.TimeZoneOffsetInMilliSecond = this.Cloud.TimeZoneOffsetInMilliSecond;
                }
            }

            return Res;
        }

        #region Interrupt Thread Job
        /// <summary>
        /// Forwards to the current processor too; ExecThreadJob calls this before and after each
        /// job.
        /// </summary>
        public override void ResetJob()
        {
            base.ResetJob();
            if (this.Cloud != null)
            {
                this.Cloud.ResetJob();
            }
        }

        /// <summary>
        /// Forwarding lets an interrupt issued during a job reach the processor while
        /// Cloud.RetrieveData is running.
        /// </summary>
        public override void InterruptJob()
        {
            base.InterruptJob();
            if (this.Cloud != null)
            {
                this.Cloud.InterruptJob();
            }
        }
        #endregion
    }

    public class GsCloudDevice0020 : BkGrndMsgDevice0010
    {
        private IContainer components;

        public GsCloudDevice0020()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Creates the cloud thread only when no thread control has been assigned, and sets
        /// ExecReleaseThreadCtrl for the instance it creates.
        /// </summary>
        protected override void CreateDefaultThreadControl()
        {
            if (this.ThreadCtrl == null)
            {
                this.ThreadCtrl = new GsCloudThread0020(this);
                this.ExecReleaseThreadCtrl = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with font-based scaling and a fixed default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "GsCloudDevice0020";
            this.Size = new Size(752, 474);
            this.ResumeLayout(false);
        }
    }
}
