/*
 * Drives a serial-terminal conversation with a family of sampler and logger units. It wakes a
 * unit, reads its model and serial number, pulls event and datalog records over XMODEM into files,
 * captures setting, alarm and diagnostic text into a text file, and runs an interactive
 * remote-control session. WakeUpLogger fills the SerialNumber field, which RetrieveData and
 * GetAuxFile later copy into the job, so the wake-up job is expected to run before them;
 * RetrieveData fetches the serial itself only for a unit it has to identify. GetConfig,
 * RetrieveAlarm and RetrieveDiagnostic each set AuxRetrievalMessage before calling GetAuxFile,
 * whose data-available handler reports that text with a running byte count. RemoteControl keeps
 * the RemoteCtrl field for the length of a session so the port-data handler can forward received
 * bytes to it, while commands from the remote side are written back to the port.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using ClassLibraryBase;
using ClassLibraryGenericDevice;

namespace JalmeRa
{
    /// <summary>
    /// Adds model-specific command sequences on top of the XMODEM receiver base; XmodemRx, reached
    /// through the base, does the block transfer once a unit has been told what to send.
    /// </summary>
    public class TerminalThreadFSBraroNex003X : TerminalThreadXmodemReceiver002X
    {
        /// <summary>
        /// Set at the start of a remote-control session and read by TerminalCtrl_OnDataReceived to
        /// forward port data; it stays assigned after the session ends.
        /// </summary>
        private InterfaceRemoteControl RemoteCtrl;
        /// <summary>
        /// Serial number found by WakeUpLogger or RetrieveData. It is cleared at each wake-up so a
        /// serial from a previously contacted unit is not carried into the next job.
        /// </summary>
        private string SerialNumber = string.Empty;
        /// <summary>
        /// Prefix for the progress line written by TerminalCtrl_OnDataAvailable; each auxiliary
        /// retrieval sets it before calling GetAuxFile.
        /// </summary>
        private string AuxRetrievalMessage = string.Empty;

        /// <summary>
        /// Registers two extra job types, so RetrieveDiagnostic and RemoteControl are dispatched by
        /// job type alongside the overrides of the base jobs.
        /// </summary>
        public TerminalThreadFSBraroNex003X(Object ParentCtrl) : base(ParentCtrl)
        {
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RetrieveDiagnostic, RetrieveDiagnostic));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.RemoteControl, RemoteControl));
        }

        /// <summary>
        /// Reports a message tagged with the given job type at progress 0; RemoteControl uses it so
        /// its status text goes to the remote-control job and is not written to the terminal.
        /// </summary>
        private void ReportMessage(ThreadJobType JobType, string MsgString)
        {
            ThreadResultControl ThrdCtrlRes = new ThreadResultControl(JobType, MsgString);
            ReportProgressAndWait(0, ThrdCtrlRes);
        }

        /// <summary>
        /// Reports the text and echoes it to the terminal followed by one line feed.
        /// </summary>
        void SendMessage(string Msg)
        {
            SendMessage(Msg, 1);
        }

        /// <summary>
        /// Reports the text as a job-less progress message, then writes it to the terminal and adds
        /// ExtraLF line feeds. An ExtraLF of 0 leaves the cursor on the same line, and 2 leaves a
        /// blank line after the text.
        /// </summary>
        void SendMessage(string Msg, int ExtraLF)
        {
            ReportProgressAndWait(0, new ThreadResultControl(ThreadJobType.None, Msg));
            TerminalCtrl.SendToTerminal(Msg);
            for (int i = 0; i < ExtraLF; i++) TerminalCtrl.LineFeedTerminal();
        }

        /// <summary>
        /// Wakes the unit and, for the six newer sampler models, confirms the model and reads the
        /// serial number. Returns false at once when a cancel or interrupt is pending.
        /// </summary>
        protected override bool WakeUpLogger(ThreadJobControl JobCtrl)
        {
            //---------------------------------------
            if (IsCancelThreadWorkerPending || IsInterruptJobPending) return false;
            //---------------------------------------

            TerminalCtrl.TerminalReceiveData = false;

            // Cleared before contact so a failed wake-up leaves no serial for RetrieveData or
            // GetAuxFile to copy.
            SerialNumber = string.Empty;

            // Read once before the loop. If a later step fails after the model check has replaced
            // DataTag with a model value, the next attempt reuses the corrected umType.
            UnitModelType umType = (JobCtrl.DataTag as UnitNodeControl).UnitModel;

            // Wake-Up
            string CommStr = CtrlString.CR + CtrlString.CR + CtrlString.CR + CtrlString.CR;
            // Allows up to four attempts. Each attempt repeats the whole sequence from the four
            // carriage returns, and the loop stops at the first attempt where every step for this
            // model succeeds.
            int AllowRetry = 4;
            bool Success = false;
            while ((!Success) && (AllowRetry > 0))
            {
                AllowRetry--;

                // The flag controls only the progress messages; the commands are sent either way.
                if (JobCtrl.ShowMessage)
                {
                    TerminalCtrl.LineFeedTerminal();
                    SendMessage("Waking Up Device...");
                }
                // Any reply to the carriage returns within the configured waits counts as awake;
                // for models outside the lists below this is the only check.
                Success = TerminalCtrl.TalkToLogger(CommStr,
                    JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                    JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                    PortRecordingType.ByteCircularArray);

                // For E-SEQ-FRM or E-FRM-DC, verify 7500
                if (Success)
                {
                    // These two models must answer '#' with text containing 7500 before the
                    // sequence goes on to the model query.
                    if (umType == UnitModelType.SequentialFRM || umType == UnitModelType.EFrmDC)
                    {
                        if (JobCtrl.ShowMessage) SendMessage("Verifying 7500...");
                        Success = TerminalCtrl.TalkToLogger("#" + CtrlString.CR, "7500",
                             JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                             JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                             PortRecordingType.ByteCircularArray);
                    }
                }

                if (Success)
                {
                    // The ESC RV model query is sent only for the six listed models; the reply is
                    // read up to a carriage return and parsed by GetUnitModelFromStrData.
                    switch (umType)
                    {
                        case UnitModelType.SequentialFRM:
                        case UnitModelType.EFrmDC:
                        case UnitModelType.SuperSASS2:
                        case UnitModelType.SASS2:
                        case UnitModelType.ToxicSampler:
                        case UnitModelType.IndiaSASS:
                            if (JobCtrl.ShowMessage) SendMessage("Verifying Model...", 2);
                            Success = TerminalCtrl.TalkToLogger(CtrlString.ESC + "RV" + CtrlString.CR, CtrlString.CR,
                                 JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                                 JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                                 PortRecordingType.ByteCircularArray);
                            // If the reply parses to one of the six models, that model replaces
                            // umType and is written into DataTag. An unrecognised reply keeps the
                            // configured model and does not fail the attempt.
                            if (Success)
                            {
                                UnitModelType umType_local = UnitModelType.NONE;
                                umType_local = UtilityExtensions.GetUnitModelFromStrData(TerminalCtrl.GetPortString());
                                switch (umType_local)
                                {
                                    case UnitModelType.SequentialFRM:
                                    case UnitModelType.EFrmDC:
                                    case UnitModelType.SuperSASS2:
                                    case UnitModelType.SASS2:
                                    case UnitModelType.ToxicSampler:
                                    case UnitModelType.IndiaSASS:
                                        JobCtrl.DataTag = umType_local;
                                        umType = umType_local;
                                        if (JobCtrl.ShowMessage) SendMessage(umType_local.ToModelName() + " Connected");
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }

                if (Success)
                {
                    // The ESC SS serial query goes to the same six models, using the model that
                    // may have been corrected above.
                    switch (umType)
                    {
                        case UnitModelType.SequentialFRM:
                        case UnitModelType.EFrmDC:
                        case UnitModelType.SuperSASS2:
                        case UnitModelType.SASS2:
                        case UnitModelType.ToxicSampler:
                        case UnitModelType.IndiaSASS:
                            if (JobCtrl.ShowMessage) SendMessage("Get Serial Number...");
                            Success = TerminalCtrl.TalkToLogger(CtrlString.ESC + "SS" + CtrlString.CR, CtrlString.CR,
                                 JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                                 JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                                 PortRecordingType.ByteCircularArray);
                            if (Success)
                            {
                                // Example: a reply of 'SS 12345' followed by a carriage return
                                // gives index 0. The text after the three-character prefix is
                                // '12345' plus the carriage return, and cutting at the carriage
                                // return leaves '12345'.
                                string TmpString = TerminalCtrl.GetPortString();
                                int SerialNumber_index = TmpString.IndexOf("SS ");
                                if (SerialNumber_index >= 0)
                                {
                                    TmpString = TmpString.Substring(SerialNumber_index + 3);
                                    int EOL_index = TmpString.IndexOf('\r');
                                    if (EOL_index >= 0) TmpString = TmpString.Substring(0, EOL_index);
                                }
               
                                // With no 'SS ' in the reply, the whole reply is kept as the
                                // serial; only an empty result fails the attempt. The serial is
                                // stored in both the job and the field so later jobs can copy it.
                                Success = !string.IsNullOrEmpty(TmpString);
                                if (Success)
                                {
                                    JobCtrl.SerialNumber = TmpString;
                                    SerialNumber = TmpString;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            return Success;
        }

        /// <summary>
        /// Sends the event filter, receives the event records over XMODEM into the event file, and
        /// then, for models with a datalog filter, repeats this for datalog records. Returns false
        /// on cancel, interrupt or the first failed step.
        /// </summary>
        protected override bool RetrieveData(ThreadJobControl JobCtrl)
        {
            //---------------------------------------
            if (IsCancelThreadWorkerPending || IsInterruptJobPending) return false;
            //---------------------------------------

            TerminalCtrl.TerminalReceiveData = false;

            // Copies the serial found by an earlier wake-up. It stays empty here if no wake-up
            // succeeded, and is then fetched below only for an unidentified unit.
            JobCtrl.SerialNumber = SerialNumber;
            // UnitCtrl is captured before DataTag can be replaced by a model value below, so the
            // retrieval option and dates are still read from it afterward.
            UnitNodeControl UnitCtrl = JobCtrl.DataTag as UnitNodeControl;
            UnitModelType umType = UnitCtrl.UnitModel;

            string EventFilter = string.Empty;
            string DatalogFilter = string.Empty;
            int RcvDataLength = 0;
            bool result = true;

            // An unset model is first assumed to be EFRM and then identified from the ESC RV
            // reply; only SequentialFRM, EFrmDC and PesticideSASS replies change that assumption.
            if (umType == UnitModelType.NONE)
            {
                result = false;
                if (JobCtrl.ShowMessage) SendMessage("Verifying...");

                JobCtrl.DataTag = UnitModelType.EFRM;
                umType = UnitModelType.EFRM;

                // This overload is given no expected reply text, unlike the ESC RV call in
                // WakeUpLogger.
                result = TerminalCtrl.TalkToLogger(CtrlString.ESC + "RV" + CtrlString.CR,
                     JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                     JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                     PortRecordingType.ByteCircularArray);

                if (result)
                {
                    UnitModelType umType_local = UnitModelType.NONE;
                    umType_local = UtilityExtensions.GetUnitModelFromStrData(TerminalCtrl.GetPortString());
                    switch (umType_local)
                    {
                        case UnitModelType.SequentialFRM:
                            JobCtrl.DataTag = UnitModelType.SequentialFRM;
                            umType = UnitModelType.SequentialFRM;
                            if (JobCtrl.ShowMessage) SendMessage("E-SEQ-FRM Connected");
                            break;
                        case UnitModelType.EFrmDC:
                            JobCtrl.DataTag = UnitModelType.EFrmDC;
                            umType = UnitModelType.EFrmDC;
                            if (JobCtrl.ShowMessage) SendMessage("E-FRM-DC Connected");
                            break;
                        case UnitModelType.PesticideSASS:
                            JobCtrl.DataTag = UnitModelType.PesticideSASS;
                            umType = UnitModelType.PesticideSASS;
                            if (JobCtrl.ShowMessage) SendMessage("P-SASS Connected");
                            break;
                        default:
                            break;
                    }
                }

                if (result)
                {
                    switch (umType)
                    {
                        case UnitModelType.EFRM:
                        case UnitModelType.SequentialFRM:
                        case UnitModelType.EFrmDC:
                            // The serial is fetched only when none is held yet. This query is
                            // plain SS, without the ESC prefix used in WakeUpLogger.
                            if (string.IsNullOrEmpty(SerialNumber))
                            {
                                if (JobCtrl.ShowMessage) SendMessage("Get Serial Number...");
                                result = TerminalCtrl.TalkToLogger("SS" + CtrlString.CR,
                                     JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                                     JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                                     PortRecordingType.ByteCircularArray);
                                if (result)
                                {
                                    string TmpString = TerminalCtrl.GetPortString();
                                    int SerialNumber_index = TmpString.IndexOf("SS ");
                                    if (SerialNumber_index >= 0)
                                    {
                                        // Example: 'SS A17' followed by a carriage return yields
                                        // 'A17'. Here the text is also trimmed whenever a carriage
                                        // return is found.
                                        if (TmpString.Length > 3)
                                        {
                                            TmpString = TmpString.Substring(SerialNumber_index + 3);
                                            int EOL_index = TmpString.IndexOf('\r');
                                            if (EOL_index >= 0) TmpString = TmpString.Substring(0, EOL_index).Trim();
                                        }
                                    }

                                    // With no 'SS ' in the reply, the whole reply is kept; only an
                                    // empty one fails.
                                    result = !string.IsNullOrEmpty(TmpString);
                                    if (result)
                                    {
                                        JobCtrl.SerialNumber = TmpString;
                                        SerialNumber = TmpString;
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }

            // Builds the command strings: EventFilter selects event records (XRF 4) and
            // DatalogFilter selects datalog records (XRF 1) for the models that have a datalog. An
            // empty DatalogFilter later skips the datalog stage.
            if (result)
            {
                switch (umType)
                {
                    case UnitModelType.SuperSASS2:
                    case UnitModelType.SASS2:
                    case UnitModelType.ToxicSampler:
                    case UnitModelType.IndiaSASS:
                        // All sends every record, From adds DateTimeFrom, and New adds
                        // LastEventStopTime, or behaves as All when no stop time was recorded
                        // (DateTime.MinValue). These four models take the date in
                        // UtilityFunc.ISO_DateTimeFormat.
                        switch (UnitCtrl.Option)
                        {
                            case UnitNodeControl.RetrievalOption.All:
                                EventFilter = CtrlString.ESC + "XRF 4";
                                DatalogFilter = CtrlString.ESC + "XRF 1";
                                break;
                            case UnitNodeControl.RetrievalOption.From:
                                EventFilter = CtrlString.ESC + "XRF 4 " + UnitCtrl.DateTimeFrom.ToString(UtilityFunc.ISO_DateTimeFormat);
                                DatalogFilter = CtrlString.ESC + "XRF 1 " + UnitCtrl.DateTimeFrom.ToString(UtilityFunc.ISO_DateTimeFormat);
                                break;
                            case UnitNodeControl.RetrievalOption.New:
                                if (UnitCtrl.LastEventStopTime == DateTime.MinValue)
                                {
                                    EventFilter = CtrlString.ESC + "XRF 4";
                                    DatalogFilter = CtrlString.ESC + "XRF 1";
                                }
                                else
                                {
                                    EventFilter = CtrlString.ESC + "XRF 4 " + UnitCtrl.LastEventStopTime.ToString(UtilityFunc.ISO_DateTimeFormat);
                                    DatalogFilter = CtrlString.ESC + "XRF 1 " + UnitCtrl.LastEventStopTime.ToString(UtilityFunc.ISO_DateTimeFormat);
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case UnitModelType.SequentialFRM:
                    case UnitModelType.EFrmDC:
                        // The options are chosen as above, but the date is formatted with
                        // UtilityFunc.DateTimeFormat_yyyyMMddHHmmss.
                        switch (UnitCtrl.Option)
                        {
                            case UnitNodeControl.RetrievalOption.All:
                                EventFilter = CtrlString.ESC + "XRF 4";
                                DatalogFilter = CtrlString.ESC + "XRF 1";
                                break;
                            case UnitNodeControl.RetrievalOption.From:
                                EventFilter = CtrlString.ESC + "XRF 4 " + UnitCtrl.DateTimeFrom.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss);
                                DatalogFilter = CtrlString.ESC + "XRF 1 " + UnitCtrl.DateTimeFrom.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss);
                                break;
                            case UnitNodeControl.RetrievalOption.New:
                                if (UnitCtrl.LastEventStopTime == DateTime.MinValue)
                                {
                                    EventFilter = CtrlString.ESC + "XRF 4";
                                    DatalogFilter = CtrlString.ESC + "XRF 1";
                                }
                                else
                                {
                                    EventFilter = CtrlString.ESC + "XRF 4 " + UnitCtrl.LastEventStopTime.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss);
                                    DatalogFilter = CtrlString.ESC + "XRF 1 " + UnitCtrl.LastEventStopTime.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss);
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    // Only EventFilter is set for these models, so the datalog stage below does
                    // nothing for them.
                    case UnitModelType.EFRM:
                    case UnitModelType.CarbonSASS:
                    case UnitModelType.PesticideSASS:
                        EventFilter = CtrlString.ESC + "{TFA"; // Event filter for E-FRM/Carbon/Pesticide SASS
                        break;
                    case UnitModelType.SASS:
                    case UnitModelType.SuperSASS:
                        // If a carriage return draws a '*' prompt, the unit is walked through its
                        // menus with keys sent without waiting. EventFilter then stays empty, so
                        // no filter command is sent before XmodemRx starts; otherwise ESC {TFA is
                        // used.
                        if (TerminalCtrl.TalkToLogger(CtrlString.CR, "*", JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                            JobCtrl.ConnectInfo.TimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray))
                        {
                            // Exit Diag Menu 
                            TerminalCtrl.TalkToLogger(CtrlString.CR, false, PortRecordingType.ByteCircularArray);
                            // Settings
                            TerminalCtrl.TalkToLogger("p", false, PortRecordingType.ByteCircularArray);
                            TerminalCtrl.TalkToLogger("0", false, PortRecordingType.ByteCircularArray);
                            TerminalCtrl.TalkToLogger(CtrlString.CR, false, PortRecordingType.ByteCircularArray);
                            TerminalCtrl.TalkToLogger(CtrlString.CR, false, PortRecordingType.ByteCircularArray);
                            // Exit Setting Menu
                            TerminalCtrl.TalkToLogger("b", false, PortRecordingType.ByteCircularArray);
                        }
                        else
                        {
                            EventFilter = CtrlString.ESC + "{TFA"; // Event filter for SASS/SuperSASS
                        }
                        break;
                    default:
                        EventFilter = CtrlString.ESC + "{TFA";
                        break;
                }
            }

            // Event
            if (result)
            {
                // The six newer models always show the event message. The others show the all-data
                // message when the job asks to retrieve everything.
                if (JobCtrl.ShowMessage)
                {
                    TerminalCtrl.LineFeedTerminal();
                    switch (umType)
                    {
                        case UnitModelType.SequentialFRM:
                        case UnitModelType.EFrmDC:
                        case UnitModelType.SuperSASS2:
                        case UnitModelType.SASS2:
                        case UnitModelType.ToxicSampler:
                        case UnitModelType.IndiaSASS:
                            SendMessage("Retrieving Event Records...");
                            break;
                        default:
                            if (JobCtrl.DataRetrievalJob.IsRetrieveAll)
                            {
                                SendMessage("Retrieving All Data...");
                            }
                            else
                            {
                                SendMessage("Retrieving Event Records...");
                            }
                            break;
                    }
                }
                // An empty EventFilter, as on the SASS/SuperSASS menu path, skips straight to the
                // transfer with result unchanged.
                if (!string.IsNullOrEmpty(EventFilter))
                {
                    switch (umType)
                    {
                        case UnitModelType.SuperSASS2:
                        case UnitModelType.SASS2:
                        case UnitModelType.ToxicSampler:
                        case UnitModelType.IndiaSASS:
                            // These four models must print the ' > ' prompt, with a first-byte
                            // wait of 120000 in place of the configured WaitFirstByte. Other
                            // models get the filter with no reply check and a 500 ms pause before
                            // XMODEM starts.
                            result = TerminalCtrl.TalkToLogger(EventFilter + CtrlString.CR, " > ",
                                120000, JobCtrl.ConnectInfo.TimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);
                            break;
                        default:
                            result = TerminalCtrl.TalkToLogger(EventFilter + CtrlString.CR, false, PortRecordingType.ByteCircularArray);
                            if (result) Thread.Sleep(500);
                            break;
                    }
                }
                if (result)
                {
                    // The transfer counts as done only when XmodemRx ends with EndXmodem and
                    // returns a buffer.
                    TerminalThreadXmodemReceiver001X.XmodemStatusType XmodemStatus = 0;
                    byte[] RcvDataBuffer = XmodemRx(JobCtrl, ref XmodemStatus);
                    result = ((XmodemStatus == TerminalThreadXmodemReceiver001X.XmodemStatusType.EndXmodem) && (RcvDataBuffer != null));
                    if (result)
                    {
                        // Sums at most the first 128 bytes. Each byte is 0 to 255, so the sum
                        // cannot overflow and is zero only when all of them are zero. Example: a
                        // buffer starting with 128 zero bytes sums to 0, so no event file is
                        // written and RcvDataLength stays 0.
                        int Checksum = 0;
                        for (int i = 0; (i < 128 && i < RcvDataBuffer.Length); i++) Checksum += RcvDataBuffer[i];
                        if (Checksum > 0) // skip when the first 128 bytes are blank
                        {
                            // A non-zero RcvDataLength is what lets the datalog stage run.
                            RcvDataLength = RcvDataBuffer.Length;
                            result = FileReadWriteUtility.WriteToFile(JobCtrl.DataRetrievalJob.RetrievedEventFileName, RcvDataBuffer);
                        }
                    }
                }
            }

            // Datalog
            if ((result) && (RcvDataLength > 0))
            {
                // The datalog stage runs only after an event file was written. Models not listed
                // below fall through with result unchanged.
                Thread.Sleep(1000); // Wait for logger to respond
                switch (umType)
                {
                    case UnitModelType.SuperSASS2:
                    case UnitModelType.SASS2:
                    case UnitModelType.ToxicSampler:
                    case UnitModelType.IndiaSASS:
                        if (result && (!string.IsNullOrWhiteSpace(DatalogFilter)))
                        {
                            // Datalog for the four prompt-based models uses the same ' > ' wait as
                            // the event filter and writes to RetrievedDataFileName. No blank-block
                            // check is applied to this buffer.
                            TerminalCtrl.TerminalReceiveData = false;
                            if (JobCtrl.ShowMessage) { TerminalCtrl.LineFeedTerminal(); SendMessage("Retrieving Datalog Records..."); }
                            result = TerminalCtrl.TalkToLogger(DatalogFilter + CtrlString.CR, " > ",
                                120000, JobCtrl.ConnectInfo.TimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);
                            if (result)
                            {
                                TerminalThreadXmodemReceiver001X.XmodemStatusType XmodemStatus = 0;
                                byte[] RcvDataBuffer = XmodemRx(JobCtrl, ref XmodemStatus);
                                result = ((XmodemStatus == TerminalThreadXmodemReceiver001X.XmodemStatusType.EndXmodem) && (RcvDataBuffer != null));
                                if (result)
                                {
                                    result = FileReadWriteUtility.WriteToFile(JobCtrl.DataRetrievalJob.RetrievedDataFileName, RcvDataBuffer);
                                }
                            }
                        }
                        break;
                    case UnitModelType.SequentialFRM:
                    case UnitModelType.EFrmDC:
                        if (result && (!string.IsNullOrWhiteSpace(DatalogFilter)))
                        {
                            TerminalCtrl.TerminalReceiveData = false;
                            if (JobCtrl.ShowMessage) { TerminalCtrl.LineFeedTerminal(); SendMessage("Retrieving Datalog Records..."); }
                            // For SequentialFRM and EFrmDC the filter is sent without waiting for
                            // a reply, followed by a 500 ms pause before XmodemRx.
                            result = TerminalCtrl.TalkToLogger(DatalogFilter + CtrlString.CR, false, PortRecordingType.ByteCircularArray);
                            if (result)
                            {
                                Thread.Sleep(500);
                                TerminalThreadXmodemReceiver001X.XmodemStatusType XmodemStatus = 0;
                                byte[] RcvDataBuffer = XmodemRx(JobCtrl, ref XmodemStatus);
                                result = ((XmodemStatus == TerminalThreadXmodemReceiver001X.XmodemStatusType.EndXmodem) && (RcvDataBuffer != null));
                                if (result)
                                {
                                    result = FileReadWriteUtility.WriteToFile(JobCtrl.DataRetrievalJob.RetrievedDataFileName, RcvDataBuffer);
                                }
                            }
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Sends a menu command, optionally followed by a date, and captures the unit's text reply
        /// into JobCtrl.DataRetrievalJob.RetrievedTextFileName; GetConfig, RetrieveAlarm and
        /// RetrieveDiagnostic all go through it.
        /// </summary>
        bool GetAuxFile(ThreadJobControl JobCtrl, string Cmd)
        {
            //---------------------------------------
            if (IsCancelThreadWorkerPending || IsInterruptJobPending) return false;
            //---------------------------------------

            TerminalCtrl.TerminalReceiveData = false;
            // Subscribed for the length of the capture so each data arrival reports the running
            // byte count; the finally block unsubscribes it even when an exception is thrown.
            TerminalCtrl.OnDataAvailable += new EventHandler(TerminalCtrl_OnDataAvailable);

            JobCtrl.SerialNumber = SerialNumber;

            bool result = false;
            FileStream outfile = null;
            try
            {
                // Allows up to four attempts and leaves the loop at the first one whose capture
                // and write both succeed.
                int AllowRetry = 4;
                while (AllowRetry > 0)
                {
                    AllowRetry--;

                    // Four carriage returns wake the unit; this call does not wait for a reply.
                    result = TerminalCtrl.TalkToLogger(CtrlString.CR + CtrlString.CR + CtrlString.CR + CtrlString.CR,
                        false, PortRecordingType.ByteCircularArray);

                    if (result)
                    {
                        // The command is sent, and its own echo must come back before the capture
                        // starts.
                        result = TerminalCtrl.TalkToLogger(Cmd, Cmd,
                            JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                            JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                            PortRecordingType.ByteCircularArray);
                    }

                    if (result)
                    {
                        // The reply to the final carriage return is recorded through outfile into
                        // a new temporary file.
                        string tempFileName = Path.GetTempFileName();

                        outfile = new FileStream(tempFileName, FileMode.Create, FileAccess.Write);

                        result = TerminalCtrl.TalkToLogger(CtrlString.CR,
                            JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte, 
                            JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                            outfile);

                        // Closed and cleared before reading so File.ReadAllBytes can open the file
                        // and the finally block does not close it twice.
                        outfile.Close();
                        outfile.Dispose();
                        outfile = null;

                        if (result)
                        {
                            // The captured bytes are decoded as UTF-8 and written out as text,
                            // replacing any existing file of that name.
                            byte[] data = File.ReadAllBytes(tempFileName);
                            string res = Encoding.UTF8.GetString(data);

                            File.WriteAllText(JobCtrl.DataRetrievalJob.RetrievedTextFileName, res, Encoding.UTF8);                          
                        }
                    }

                    if (result) break;

                }
            }
            catch
            {
                // Any exception, for example from the temporary or output file, ends all attempts
                // with false.
                result = false;
            }
            finally
            {
                if (outfile != null)
                {
                    outfile.Close();
                    outfile.Dispose();
                    outfile = null;
                }

                TerminalCtrl.OnDataAvailable -= new EventHandler(TerminalCtrl_OnDataAvailable);
            }

            return result;
        }

        /// <summary>
        /// Runs on each OnDataAvailable event and writes a new terminal line: the current prefix
        /// followed by TotalReceivedDataLength formatted with UtilityFunc.ZeroDecimalFormat.
        /// </summary>
        void TerminalCtrl_OnDataAvailable(object sender, EventArgs e)
        {
            SendMessage(AuxRetrievalMessage + TerminalCtrl.TotalReceivedDataLength.ToString(UtilityFunc.ZeroDecimalFormat));
        }

        /// <summary>
        /// Sends command 1 with no date. The message is shown once before the byte counts start.
        /// </summary>
        protected override bool GetConfig(ThreadJobControl JobCtrl)
        {
            AuxRetrievalMessage = "Retrieving Setting Data...(Bytes) ";
            SendMessage(AuxRetrievalMessage);
            return GetAuxFile(JobCtrl, "1");
        }

        /// <summary>
        /// Sends command 7 with the same date-suffix rules as RetrieveDiagnostic. It shows no
        /// starting message, so its first line appears with the first byte count.
        /// </summary>
        protected override bool RetrieveAlarm(ThreadJobControl JobCtrl)
        {
            AuxRetrievalMessage = "Retrieving Alarm Data...(Bytes) ";

            string Cmd = "7";
            UnitNodeControl UnitCtrl = JobCtrl.DataTag as UnitNodeControl;
            // Example: Option From appends a space and DateTimeFrom, giving '7 ' plus the
            // formatted date. Option New with LastEventStopTime at DateTime.MinValue sends plain
            // '7', the same as All.
            switch (UnitCtrl.Option)
            {
                case UnitNodeControl.RetrievalOption.From:
                    Cmd += (" " + UnitCtrl.DateTimeFrom.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss));
                    break;
                case UnitNodeControl.RetrievalOption.New:
                    if (UnitCtrl.LastEventStopTime != DateTime.MinValue) Cmd += (" " +
                        UnitCtrl.LastEventStopTime.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss));
                    break;
                case UnitNodeControl.RetrievalOption.All:
                    break;
                default:
                    break;
            }

            return GetAuxFile(JobCtrl, Cmd);
        }

        /// <summary>
        /// Registered job that captures diagnostic text: command 0 plus an optional date, sent
        /// through GetAuxFile. It is virtual so a subclass can replace it.
        /// </summary>
        protected virtual bool RetrieveDiagnostic(ThreadJobControl JobCtrl)
        {
            AuxRetrievalMessage = "Retrieving Diagnostic Data...(Bytes) ";
            SendMessage(AuxRetrievalMessage);

            string Cmd = "0";
            UnitNodeControl UnitCtrl = JobCtrl.DataTag as UnitNodeControl;
            switch (UnitCtrl.Option)
            {
                case UnitNodeControl.RetrievalOption.From:
                    Cmd += (" " + UnitCtrl.DateTimeFrom.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss));
                    break;
                case UnitNodeControl.RetrievalOption.New:
                    if (UnitCtrl.LastEventStopTime != DateTime.MinValue) Cmd += (" " +
                        UnitCtrl.LastEventStopTime.ToString(UtilityFunc.DateTimeFormat_yyyyMMddHHmmss));
                    break;
                case UnitNodeControl.RetrievalOption.All:
                    break;
                default:
                    break;
            }

            return GetAuxFile(JobCtrl, Cmd);
        }

        /// <summary>
        /// Checks that the unit is an E-SEQ-FRM or E-FRM-DC, then relays data between the port and
        /// the remote-control interface until the session reports STOPPED. Returns false when
        /// DataTag is not an InterfaceRemoteControl or the check fails.
        /// </summary>
        bool RemoteControl(ThreadJobControl JobCtrl)
        {
            if (!(JobCtrl.DataTag is InterfaceRemoteControl)) return false; // Return False to stop

            RemoteCtrl = JobCtrl.DataTag as InterfaceRemoteControl;

            // Only allow E-SEQ-FRM and E-FRM-DC
            bool result = true;
            // Retries only when the 7500 or model query gets no reply. A reply naming any other
            // model ends the loop at once with the unsupported message, and four missed replies
            // leave result false.
            int AllowRetry = 4;
            while (AllowRetry > 0)
            {
                AllowRetry--;

                ReportMessage(ThreadJobType.RemoteControl, "Verifying 7500");
                // Here the 7500 check sends ESC # instead of the plain # used in WakeUpLogger.
                result = TerminalCtrl.TalkToLogger(CtrlString.ESC + "#" + CtrlString.CR, "7500",
                     JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                     JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                     PortRecordingType.ByteCircularArray);

                if (result)
                {
                    ReportMessage(ThreadJobType.RemoteControl, "Verifying Model");
                    result = TerminalCtrl.TalkToLogger(CtrlString.ESC + "RV" + CtrlString.CR, CtrlString.CR,
                     JobCtrl.ConnectInfo.TimeInfo.WaitFirstByte,
                     JobCtrl.ConnectInfo.TimeInfo.WaitNextByte,
                     PortRecordingType.ByteCircularArray);
                    if (result)
                    {
                        string ModelString = TerminalCtrl.GetPortString();
                        // Matching is a plain substring test on the raw ESC RV reply.
                        result = (ModelString.IndexOf("E-SEQ-FRM") >= 0) || (ModelString.IndexOf("E-FRM-DC") >= 0);
                        if (result)
                        {
                            break;
                        }
                        else
                        {
                            ReportMessage(ThreadJobType.RemoteControl, "Model Not Supported\nRemote Control Window will close.");
                            result = false;
                            break;
                        }
                    }
                }
            }

            if (!result) return false;

            try
            {
                ReportMessage(ThreadJobType.RemoteControl, string.Empty);
                // Stops the terminal from displaying received data during the session; the finally
                // block turns it back on.
                TerminalCtrl.TerminalReceiveData = false;
                // Port recording is switched off (Byte stores nothing), so session traffic goes
                // only to the remote window through OnDataReceived.
                TerminalCtrl.SetRecordingType(PortRecordingType.Byte);

                // Each handler is removed before it is added so a repeated session on the same
                // objects does not attach it twice. Removing a fresh delegate works because
                // delegates compare equal by target and method.
                RemoteCtrl.OnRemoteStatus -= new EventHandler<RemoteControlStatusEventArgs>(RemoteCtrl_OnRemoteStatus);
                RemoteCtrl.OnRemoteStatus += new EventHandler<RemoteControlStatusEventArgs>(RemoteCtrl_OnRemoteStatus);
                RemoteCtrl.OnRemoteCmd -= new EventHandler<RemtoeControlCommandEventArgs>(RemoteCtrl_OnRemoteCmd);
                RemoteCtrl.OnRemoteCmd += new EventHandler<RemtoeControlCommandEventArgs>(RemoteCtrl_OnRemoteCmd);

                TerminalCtrl.OnDataReceived -= new EventHandler<PortDataEventArg>(TerminalCtrl_OnDataReceived);
                TerminalCtrl.OnDataReceived += new EventHandler<PortDataEventArg>(TerminalCtrl_OnDataReceived);

                // All three handlers are attached before StartRemoteCtrl is called.
                RemoteCtrl.StartRemoteCtrl();

                // Busy-waits, yielding with Thread.Sleep(0), until the remote side reports
                // STOPPED. A closed port leaves the loop at once, while an interrupt or cancel
                // only asks the remote side to stop and keeps waiting, calling StopRemoteCtrl
                // again on each pass.
                while (RemoteCtrl.DeviceStatus != RemoteControlStatus.STOPPED)
                {
                    Thread.Sleep(0);
                    if (!TerminalCtrl.PortStatus) break;

                    if (this.IsInterruptJobPending)
                    {
                        RemoteCtrl.StopRemoteCtrl();
                    }
                    else if (this.IsCancelThreadWorkerPending)
                    {
                        RemoteCtrl.StopRemoteCtrl();
                    }
                }
            }
            catch
            {
                // An exception ends the session with false, and the finally block still detaches
                // every handler.
                result = false;
            }
            finally
            {
                // Detaches the three handlers attached above, so no further port data is pushed to
                // RemoteCtrl after the job returns.
                RemoteCtrl.OnRemoteStatus -= new EventHandler<RemoteControlStatusEventArgs>(RemoteCtrl_OnRemoteStatus);
                RemoteCtrl.OnRemoteCmd -= new EventHandler<RemtoeControlCommandEventArgs>(RemoteCtrl_OnRemoteCmd);

                TerminalCtrl.OnDataReceived -= new EventHandler<PortDataEventArg>(TerminalCtrl_OnDataReceived);

                // Restores terminal display of received data. Port recording stays set to Byte,
                // which stores nothing.
                TerminalCtrl.TerminalReceiveData = true;
            }

            // Also true when the loop ended because the port closed.
            return result;
        }

        /// <summary>
        /// Writes each command from the remote window straight to the port, as a single character
        /// or as a string; other data types are ignored.
        /// </summary>
        void RemoteCtrl_OnRemoteCmd(object sender, RemtoeControlCommandEventArgs e)
        {
            switch (e.Type)
            {
                case RemtoeControlCommandEventArgs.DataType.Char:
                    TerminalCtrl.WriteToPort(e.CharData);
                    break;
                case RemtoeControlCommandEventArgs.DataType.String:
                    TerminalCtrl.WriteToPort(e.StrData);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the status enum name and a line feed to the terminal.
        /// </summary>
        void RemoteCtrl_OnRemoteStatus(object sender, RemoteControlStatusEventArgs e)
        {
            string status = e.Status.ToString();
            TerminalCtrl.SendToTerminal(status + CtrlString.LF);
        }

        /// <summary>
        /// Byte data takes precedence: when both fields are set, only ByteData is forwarded,
        /// starting at StartIdx for Count bytes. An event carrying neither is dropped.
        /// </summary>
        void TerminalCtrl_OnDataReceived(object sender, PortDataEventArg e)
        {
            if (e.ByteData != null)
            {
                RemoteCtrl.PushToRemoteCtrl(e.ByteData, e.StartIdx, e.Count);
            }
            else if (e.StringData != null)
            {
                RemoteCtrl.PushToRemoteCtrl(e.StringData);
            }
        }
    }
}
