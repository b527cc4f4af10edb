/*
 * Maps the logger terminal's job types to overridable handlers on top of
 * TerminalThreadXmodemReceiver001X. The constructor registers each job type with its handler.
 * Every handler here does no work and returns true, so a device subclass overrides only the
 * operations its logger supports. LoggerType is a stored value that subclasses can read.
 */
using System.IO.Ports;
using System.Windows.Forms;

using System.Xml.Schema;

using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class TerminalThreadXmodemReceiver002X : TerminalThreadXmodemReceiver001X
    {
        private LoggerModelType _LoggerType;

        /// <summary>
        /// Registration runs after the base constructor has finished.
        /// </summary>
        public TerminalThreadXmodemReceiver002X(object ParentCtrl)
            : base(ParentCtrl)
        {
            // RetrieveData and RetrieveDataAll share one handler, so an override that must treat
            // them differently has to tell them apart from JobCtrl.
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.WakeUpLogger, WakeUpLogger));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveData, RetrieveData));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveDataAll, RetrieveData));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ParsingData, ParsingData));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClearData, ClearData));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveAlarm, RetrieveAlarm));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.ClearAlarm, ClearAlarm));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.PollRealTimeRecord, PollRealTimeRecord));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.InitRealTimeMode, InitRealTimeMode));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StopRealTimeMode, StopRealTimeMode));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SetConfig, SetConfig));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetConfig, GetConfig));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SetClock, SetClock));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetClock, GetClock));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SetMode, SetMode));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetMode, GetMode));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.Calibrate, Calibrate));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.GetCalibrateStatus, GetCalibrateStatus));
        }

        /// <summary>
        /// Like every handler in this class, it does no device work and returns true; override it
        /// to talk to the logger.
        /// </summary>
        protected virtual bool WakeUpLogger(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        /// <summary>
        /// Real-time mode is split into init, poll and stop jobs, each with its own handler to
        /// override.
        /// </summary>
        protected virtual bool InitRealTimeMode(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool PollRealTimeRecord(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool StopRealTimeMode(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool SetConfig(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool GetConfig(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool SetClock(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool GetClock(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool SetMode(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool GetMode(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool Calibrate(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool GetCalibrateStatus(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        /// <summary>
        /// Shared by the RetrieveData and RetrieveDataAll jobs.
        /// </summary>
        protected virtual bool RetrieveData(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool ParsingData(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool ClearData(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool RetrieveAlarm(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool ParsingAlarm(ThreadJobControl JobCtrl)
        {
            return (true);
        }

        protected virtual bool ClearAlarm(ThreadJobControl JobCtrl)
        {
            return (true);
        }


        /// <summary>
        /// Stores the value as given, with no check.
        /// </summary>
        public LoggerModelType LoggerType
        {
            get
            {
                return (_LoggerType);
            }
            set
            {
                _LoggerType = value;
            }
        }
    }
}
