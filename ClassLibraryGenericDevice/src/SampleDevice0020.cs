/*
 * A sample terminal device control that sets its logger type to SampleData and creates a
 * SampleThread0020 when no thread control was assigned. It disables the function buttons while a
 * job is processing and enables them again when the job is done or has failed.
 */
using ClassLibraryBase;
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    public partial class SampleDevice0020 : TerminalDeviceBase0010
    {
        public SampleDevice0020()
        {
            this.InitializeComponent();
            LoggerType = LoggerModelType.SampleData;
        }

        protected override void CreateDefaultThreadControl()
        {
            // A thread control assigned before this point is kept, and ExecReleaseThreadCtrl is
            // left unset for it.
            if (this.ThreadCtrl == null)
            {
                this.ThreadCtrl = new SampleThread0020(this);
                this.ExecReleaseThreadCtrl = true; //This control will help release ThreadCtrl
            }

            base.CreateDefaultThreadControl();
        }

        /// <summary>
        /// Exposes the base AddQueue publicly, typed to ThreadJobControl.
        /// </summary>
        public void AddQueue(ThreadJobControl JobCtrl)
        {
            base.AddQueue(JobCtrl);
        }

        //---Logger functions buttons---
        protected virtual void SetFunctionButtonsEnabled(bool Enabled)
        {
        }

        protected override void ExecWhenJobProcessing(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobProcessing(ResultInfo);
            // Runs after the base handler, so the buttons stay disabled until the done or failed
            // handler enables them.
            SetFunctionButtonsEnabled(false);

            switch (ResultInfo.JobToDo)
            {

            }
        }

        protected override void ExecWhenJobDone(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobDone(ResultInfo);

            SetFunctionButtonsEnabled(true);

            switch (ResultInfo.JobToDo)
            {
               
            }
        }

        protected override void ExecWhenJobFailed(ThreadResultControl ResultInfo)
        {
            base.ExecWhenJobFailed(ResultInfo);
            SetFunctionButtonsEnabled(true);

            switch (ResultInfo.JobToDo)
            {
            }
        }
    }
}
