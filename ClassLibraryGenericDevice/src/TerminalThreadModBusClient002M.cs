/*
 * Maps each device job type to a handler in the constructor through RegisterThreadJob, so the
 * thread's queue can find the method for a queued job. Every handler defined here ignores its job
 * control and returns true. Each one is virtual, so a derived client replaces only the jobs its
 * device supports and inherits a succeeding default for the rest. The class also keeps a logger
 * model value that starts as NONE and can be read and set freely.
 */
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    public class TerminalThreadModBusClient002M : TerminalThreadModBusClient001M
    {
        /// <summary>
        /// Backing field for LoggerType, which has no checks or side effects.
        /// </summary>
        ClassLibraryBase.LoggerModelType _LoggerType = ClassLibraryBase.LoggerModelType.NONE;

        /// <summary>
        /// Runs after the base constructor, so these registrations come after any the base class
        /// makes.
        /// </summary>
        public TerminalThreadModBusClient002M(object ParentCtrl)
            : base(ParentCtrl)
        {

            // Each entry pairs a job type with the method to run for it.
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.WakeUpLogger,       WakeUpLogger));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveData,       RetrieveData));
            // Both retrieve job types go to the same RetrieveData handler, which has no way to
            // tell them apart except through JobCtrl.
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveDataAll,    RetrieveData));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ParsingData,        ParsingData));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClearData,          ClearData));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveAlarm,      RetrieveAlarm));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClearAlarm,         ClearAlarm));


            // The real-time group is registered as three separate jobs: start, poll and stop.
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.PollRealTimeRecord, PollRealTimeRecord));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.InitRealTimeMode,   InitRealTimeMode));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StopRealTimeMode,   StopRealTimeMode));


            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SetConfig,          SetConfig));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetConfig,          GetConfig));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SetClock,           SetClock));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetClock,           GetClock));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SetMode,            SetMode));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetMode,            GetMode));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.Calibrate,          Calibrate));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetCalibrateStatus, GetCalibrateStatus));

            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StartDevice,        StartDevice));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StopDevice,         StopDevice));

        }


        /// <summary>
        /// Default returns true without talking to the device.
        /// </summary>
        protected virtual bool WakeUpLogger(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool InitRealTimeMode(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool PollRealTimeRecord(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool StopRealTimeMode(ThreadJobControl JobCtrl)
        {
            return true;
        }


        protected virtual bool SetConfig(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool GetConfig(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool SetClock(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool GetClock(ThreadJobControl JobCtrl)
        {
            return true;
        }


        protected virtual bool SetMode(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool GetMode(ThreadJobControl JobCtrl)
        {
            return true;
        }


        protected virtual bool Calibrate(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool GetCalibrateStatus(ThreadJobControl JobCtrl)
        {
            return true;
        }

        /// <summary>
        /// Default returns true with no data collected, so an override is needed for any actual
        /// retrieval.
        /// </summary>
        protected virtual bool RetrieveData(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool ParsingData(ThreadJobControl JobCtrl)
        {
            return true;
        }


        protected virtual bool ClearData(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool RetrieveAlarm(ThreadJobControl JobCtrl)
        {
            return true;
        }

        /// <summary>
        /// Same default as the other handlers, returning true.
        /// </summary>
        protected virtual bool ParsingAlarm(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool ClearAlarm(ThreadJobControl JobCtrl)
        {
            return true;
        }


        protected virtual bool StartDevice(ThreadJobControl JobCtrl)
        {
            return true;
        }

        protected virtual bool StopDevice(ThreadJobControl JobCtrl)
        {
            return true;
        }



        /// <summary>
        /// Plain get and set over _LoggerType with no validation.
        /// </summary>
        public ClassLibraryBase.LoggerModelType LoggerType
        {
            get { return _LoggerType; }
            set { _LoggerType = value; }
        }


    }
}
