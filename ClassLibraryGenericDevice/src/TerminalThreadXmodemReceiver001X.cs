/*
 * Receives a block dump from a logger over the serial terminal using XMODEM with CRC. XmodemRx
 * drives the exchange: it first sends "C", then on each pass replies ACK, NAK or an end string
 * chosen from the previous packet's result. ProcessPacketStateBase parses port bytes into one
 * 128-byte block plus two CRC bytes and reports an outcome. Accepted blocks build up in a per-call
 * XmodemPacketControl stream, which is returned and saved as a diagnostic dump when the loop
 * finishes without aborting. Port loss, cancel, interrupt or a failed send aborts the transfer,
 * and the finally block sends the end string and restores the terminal settings.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public class TerminalThreadXmodemReceiver001X : TerminalThreadBase0010
    {

        /// <summary>
        /// The standard XMODEM SOH and EOT control byte values, compared against raw received
        /// bytes.
        /// </summary>
        const int StartOfHeaderByte = 1;
        const int EndOfTransmissionByte = 4;

        public TerminalThreadXmodemReceiver001X(object ParentCtrl) : 
            base(ParentCtrl)
        {
        }

        void ShowXmodemMessage(string Msg1, string Msg2)
        {
            // Indents transfer messages two tabs deep so they stand apart from ordinary terminal
            // output.
            TerminalCtrl.SendToTerminal(CtrlString.TAB + CtrlString.TAB + Msg1 + CtrlString.TAB + Msg2 + CtrlString.LF);
        }

        void ShowXmodemMessage(string Msg1)
        {
            TerminalCtrl.SendToTerminal(CtrlString.TAB + CtrlString.TAB + Msg1 + CtrlString.LF);
        }


        /// <summary>
        /// Handles one packet attempt, starting from WaitPacket each call with fresh local sequence
        /// and byte counters. It returns as soon as a packet is complete, broken or a control event
        /// happens. Any bytes left in the current chunk after a return are not kept.
        /// </summary>
        XmodemStatusType ProcessPacketStateBase(ThreadJobControl JobCtrl, XmodemPacketControl XmodemPacketCtrl)
        {

            XmodemStep XmodemStatus = XmodemStep.WaitPacket;
            int rxRawData = 0;
            int CRCcount = 0;


            // The timeout measures silence rather than total time, because the stopwatch is
            // restarted after every non-null chunk below.
            while (XmodemPacketCtrl.StopWatchPacket.ElapsedMilliseconds < AccessoryLibrary.DefaultXmodemTimeOutInMilliSecond)
            {

                // Port, cancel and interrupt checks run before each read, so a stop request is
                // noticed within one read cycle.
                if (!TerminalCtrl.PortStatus)
                {
                    return XmodemStatusType.Disconnected;
                }

                if (IsCancelThreadWorkerPending)
                {
                    return XmodemStatusType.Cancelled;
                }


                if (IsInterruptJobPending)
                {
                    return XmodemStatusType.Cancelled;
                }

                // A null chunk leaves the stopwatch running, so only an idle port moves toward
                // TimeOut.
                byte[] Buff = TerminalCtrl.GetPortByteArray();

                if (Buff != null)
                {

                    byte[] ByteRead = Buff;

                    foreach (byte BHere in ByteRead)
                    {

                        switch (XmodemStatus)
                        {

                            // While waiting for a header, bytes other than SOH or EOT are skipped.
                            case XmodemStep.WaitPacket:
                                switch ((int)BHere)
                                {
                                    case StartOfHeaderByte:
                                        XmodemPacketCtrl.FirstEOTfound = false;
                                        XmodemStatus = XmodemStep.WaitSeq;
                                        break;
                                    // A first EOT is reported as EOT so the caller NAKs it. An EOT
                                    // that arrives with FirstEOTfound still set ends the transfer.
                                    // Any SOH clears the flag.
                                    case EndOfTransmissionByte:
                                        if(XmodemPacketCtrl.FirstEOTfound)
                                        {
                                            return XmodemStatusType.EndXmodem;
                                        }
                                        else
                                        {
                                            XmodemPacketCtrl.FirstEOTfound = true;
                                            return XmodemStatusType.EOT;
                                        }
                                }
                                break;

                            // A repeated sequence number is a duplicate. Otherwise it must be
                            // LastSequence + 1, except for the wrap from 255 to 0, which the
                            // middle test lets through. For example, Last=7 and rx=9 gives
                            // OutOfSequence, while Last=255 and rx=0 is accepted. LastSequence
                            // starts at 0, so the first block must carry 1.
                            case XmodemStep.WaitSeq:
                                rxRawData = BHere;
                                if ((rxRawData) == XmodemPacketCtrl.LastSequence)
                                {
                                    XmodemPacketCtrl.FirstEOTfound = false;
                                    return XmodemStatusType.DuplicatePacket;
                                }
                                else if ((rxRawData != 0) || (XmodemPacketCtrl.LastSequence != 255))
                                {

                                    if ((rxRawData) != (XmodemPacketCtrl.LastSequence + 1))
                                    {
                                        XmodemPacketCtrl.FirstEOTfound = false;
                                        return XmodemStatusType.OutOfSequence;
                                    }
                                }

                                XmodemStatus = XmodemStep.WaitSeqComp;
                                break;

                            case XmodemStep.WaitSeqComp:
                                // The complement byte must give back the sequence number, for
                                // example sequence 1 paired with 254.
                                if (DortevikCRC.OnesComplement(BHere) == rxRawData)
                                {
                                    XmodemStatus = XmodemStep.WaitData;
                                    CRCcount = 0;
                                }
                                else
                                {
                                    return XmodemStatusType.BadPacket;
                                }
                                break;

                            case XmodemStep.WaitData:
                                // CRCcount counts stored bytes here, 128 data bytes followed by
                                // the two CRC bytes.
                                XmodemPacketCtrl.DataBufferPacket[CRCcount++] = BHere;
                                if (CRCcount == 130)
                                {
                                    // The block is accepted only when the CRC over all 130 bytes,
                                    // data plus its trailing CRC, comes out zero.
                                    if (DortevikCRC.CRC16CCITT(XmodemPacketCtrl.DataBufferPacket, 0, 130) == 0)
                                    {
                                        // Only the 128 data bytes go to the stream. LastSequence
                                        // moves only after a good CRC, so a resent block after a
                                        // CRC error is not taken as a duplicate.
                                        XmodemPacketCtrl.XmodemMemoryStream.Write(XmodemPacketCtrl.DataBufferPacket, 0, 128);
                                        XmodemPacketCtrl.XmodemMemoryStream.Flush();
                                        XmodemPacketCtrl.LastSequence = rxRawData;
                                        return XmodemStatusType.PacketOK;
                                    }
                                    else
                                    {
                                        return XmodemStatusType.CRCerror;
                                    }
                                }
                                break;
                        }

                    }
                    XmodemPacketCtrl.StopWatchPacket.Restart();
                }
            }

            // Reached only after the full timeout passes with no complete outcome.
            return XmodemStatusType.TimeOut;

        }


        /// <summary>
        /// Uses the library's default end string.
        /// </summary>
        protected byte[] XmodemRx(ThreadJobControl JobCtrl, ref XmodemStatusType XmodemDataStatus)
        {
            return XmodemRx(JobCtrl, string.Empty, ref XmodemDataStatus);
        }

        protected byte[] XmodemRx(ThreadJobControl JobCtrl, string EndXmodemString, ref XmodemStatusType XmodemDataStatus)
        {
            // An empty or null end string falls back to the library default.
            if (string.IsNullOrEmpty(EndXmodemString))
            {
                EndXmodemString = AccessoryLibrary.EndXmodemString;
            }

            Stopwatch TotalElapsedTimer = new Stopwatch();
            TotalElapsedTimer.Reset();
            TotalElapsedTimer.Start();

            byte[] DataSetRetrieved = null;

            XmodemPacketControl XmodemPacketCtrl = new XmodemPacketControl();
            // At the Xmodem debug level, outgoing data is displayed and the per-packet debug
            // messages are suppressed.
            XmodemPacketCtrl.DebugXmodem = (JobCtrl.DebugInfoLevel == ThreadJobControl.DebugLevel.Xmodem);
            // Saved here so the finally block can put it back, because the transfer switches it
            // off.
            bool TerminalReceiveDataStatus = TerminalCtrl.TerminalReceiveData;

            try
            {

                JobCtrl.DataRetrievalJob.PacketCount = 0;

                TerminalCtrl.TerminalReceiveData = false;

                TerminalCtrl.SetDisplayOutGoingData(XmodemPacketCtrl.DebugXmodem);

                if (JobCtrl.ShowMessage)
                {
                    TerminalCtrl.SendToTerminal(CtrlString.TAB + "Start Xmodem Transfer...." + CtrlString.LF);
                }

                // The first reply is "C", which asks the sender to use CRC mode. Later passes
                // replace it with the reply for the last outcome.
                string SendCharToLogger = "C";

                bool XmodemAbord = false;
                bool XmodemEnd = false;
                bool TestEOT = false;

                // Every pass uses one try. Outcomes that show progress reset the count to
                // XmodemMaxRetry; the default branch does not. With the value 4, four CRC errors
                // in a row run the count 3, 2, 1, 0 and leave the loop without aborting, so the
                // blocks received so far are still returned.
                int XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;

                while (XmodemTryCount > 0)
                {

                    XmodemTryCount--;

                    if (!TerminalCtrl.PortStatus)
                    {
                        TerminalCtrl.StopRecording();
                        XmodemAbord = true;
                        break;
                    }

                    if (IsCancelThreadWorkerPending)
                    {
                        TerminalCtrl.StopRecording();
                        XmodemAbord = true;
                        break;
                    }

                    if (IsInterruptJobPending)
                    {
                        TerminalCtrl.StopRecording();
                        XmodemAbord = true;
                        break;
                    }

                    // Each pass first sends the reply chosen on the previous pass. A failed send
                    // aborts the transfer.
                    if (!TerminalCtrl.TalkToLogger(SendCharToLogger, true, PortRecordingType.ByteCircularArray))
                    {
                        TerminalCtrl.StopRecording();
                        XmodemAbord = true;
                        break;
                    }

                    // Checked after the send, so the final ACK or end string reaches the sender
                    // before the loop stops.
                    if (XmodemEnd)
                    {
                        TerminalCtrl.StopRecording();
                        break;
                    }

                    XmodemPacketCtrl.StopWatchPacket.Reset();
                    XmodemPacketCtrl.StopWatchPacket.Start();

                    // Blocks until one packet outcome is known or the per-packet timeout passes.
                    XmodemDataStatus = ProcessPacketStateBase(JobCtrl, XmodemPacketCtrl);

                    XmodemPacketCtrl.StopWatchPacket.Stop();

                    // Recording stops after every packet and is started again by the next send.
                    TerminalCtrl.StopRecording();

                    if (TestEOT)
                    {
                        TestEOT = false;
                        if ((!XmodemPacketCtrl.DebugXmodem) && (JobCtrl.ShowMessage))
                        {
                            ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(), XmodemDataStatus.ToString());
                            ShowXmodemMessage("LastSeq:" + XmodemPacketCtrl.LastSequence.ToString());
                            TerminalCtrl.LineFeedTerminal();
                        }
                    }

                    switch (XmodemDataStatus)
                    {
                        // PacketCount counts only accepted blocks, and the progress messages show
                        // it plus one as the packet in hand.
                        case XmodemStatusType.PacketOK:

                            JobCtrl.DataRetrievalJob.PacketCount++;

                            string StatusMessage = XmodemPacketCtrl.XmodemMemoryStream.Length.ToString("###,###,###,###,###,###,###") + " Byte(s) Received";

                            if (JobCtrl.DataRetrievalJob.ExpectedDumpLength > 0)
                            {
                                // ExpectedDumpLength is used as an expected packet count, and the
                                // result is clamped to 1..100. For example, 25 of 200 gives 12
                                // (12.5 truncated), and 1 of 500 gives 1 instead of 0.
                                int ProgressValue = Math.Min(100, Math.Max(1, (int)((double)JobCtrl.DataRetrievalJob.PacketCount * 100 / JobCtrl.DataRetrievalJob.ExpectedDumpLength)));
                                ReportProgress(ProgressValue, new ThreadResultControl(ThreadJobType.RetrieveData, StatusMessage));
                            }
                            else
                            {
                                ReportProgress(0, new ThreadResultControl(ThreadJobType.RetrieveData, StatusMessage));
                            }

                            SendCharToLogger = CtrlString.ACK;
                            XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;
                            break;

                        // A duplicate is ACKed but not stored. This lets a sender that missed the
                        // earlier ACK move on.
                        case XmodemStatusType.DuplicatePacket:
                            SendCharToLogger = CtrlString.ACK;
                            XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;
                            break;

                        // The first EOT is NAKed so the sender repeats it and confirms the end.
                        case XmodemStatusType.EOT:
                            if (JobCtrl.ShowMessage)
                            {
                                ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(), XmodemDataStatus.ToString());
                            }
                            SendCharToLogger = CtrlString.NAK;
                            XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;
                            break;

                        // The ACK for the second EOT is sent on the next pass, just before the
                        // loop exits.
                        case XmodemStatusType.EndXmodem:

                            if (JobCtrl.ShowMessage)
                            {
                                ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(), XmodemDataStatus.ToString());
                            }

                            SendCharToLogger = CtrlString.ACK;
                            XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;
                            XmodemEnd = true;
                            break;

                        // The end string is queued, but a pending cancel or interrupt can abort
                        // the next pass before it is sent. The finally block sends it in either
                        // case.
                        case XmodemStatusType.OutOfSequence:
                        case XmodemStatusType.Cancelled:
                            if (JobCtrl.ShowMessage)
                            {
                                ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(), XmodemDataStatus.ToString());
                            }
                            SendCharToLogger = EndXmodemString;
                            XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;
                            XmodemEnd = true;
                            break;

                        // The next pass finds the port down and aborts before sending anything.
                        case XmodemStatusType.Disconnected:
                            if (JobCtrl.ShowMessage)
                            {
                                ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(), XmodemDataStatus.ToString());
                                ShowXmodemMessage("LastSeq:" + XmodemPacketCtrl.LastSequence.ToString());
                            }
                            SendCharToLogger = EndXmodemString;
                            XmodemTryCount = XmodemPacketControl.XmodemMaxRetry;
                            XmodemEnd = true;
                            break;

                        // Covers TimeOut, BadPacket and CRCerror. These outcomes NAK for a resend
                        // and use up a try.
                        default:
                            if (JobCtrl.ShowMessage)
                            {
                                ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(),
                                                   TerminalCtrl.TotalReceivedDataLength.ToString("###,###,##0") + " Byte(s) Received");

                                ShowXmodemMessage("Packet: " + (JobCtrl.DataRetrievalJob.PacketCount + 1).ToString(),
                                   XmodemDataStatus.ToString() + ", Retry Left.." + XmodemTryCount.ToString());
                            }
                            SendCharToLogger = CtrlString.NAK;
                            break;
                    }

                }

                // On abort, DataSetRetrieved stays null, so blocks already received are not
                // returned.
                if (XmodemAbord)
                {
                    string ErrMsg = "Xmodem Abord";

                    if (JobCtrl.ShowMessage)
                    {
                        TerminalCtrl.SendToTerminal(CtrlString.TAB + ErrMsg + CtrlString.LF);
                    }

                    DiagnosticLog.WriteLine(ErrMsg);

                }
                else
                {
                    // Formats the elapsed time as minutes, seconds and milliseconds.
                    string ElapsedTime = "Xmodem End, Elapsed : " + TotalElapsedTimer.Elapsed.Minutes.ToString("00") + ":"
                                                               + TotalElapsedTimer.Elapsed.Seconds.ToString("00") + CtrlString.DOT
                                                               + TotalElapsedTimer.Elapsed.Milliseconds.ToString("000");

                    if (JobCtrl.ShowMessage)
                    {
                        TerminalCtrl.SendToTerminal(CtrlString.TAB + ElapsedTime + CtrlString.LF);
                    }

                    DiagnosticLog.WriteLine(ElapsedTime);

                    // Returns null when no block was accepted, and in that case no dump file is
                    // written.
                    DataSetRetrieved = XmodemPacketCtrl.GetXmodemData();

                    if (DataSetRetrieved != null)
                    {
                        // The dump goes under the diagnostic folder, in a subfolder named by
                        // station code when one is set.
                        string TempDirectory = DirectoryFunc.DefaultDiagnosticFolder;

                        if (!string.IsNullOrEmpty(JobCtrl.StationCode))
                        {
                            TempDirectory = System.IO.Path.Combine(TempDirectory, JobCtrl.StationCode);
                        }

                        string XmModemFile = System.IO.Path.Combine(TempDirectory, "XmodemDump.BIN");

                        FileReadWriteUtility.WriteToFile(XmModemFile, DataSetRetrieved);

                        DiagnosticLog.WriteLine("Xmodem Data Dump : " + XmModemFile);
                    }

                }



                return DataSetRetrieved;



            }
            catch (Exception ex)
            {
                // DataSetRetrieved is filled only near the end, so after an exception it is
                // usually still null.
                AccessoryLibrary.ShowException(ex);
                return DataSetRetrieved;
            }
            finally
            {
                // Runs on every exit path. It disposes the packet state, sends the end string once
                // more, restores the receive flag, hides outgoing data and resets progress to 0.
                TotalElapsedTimer.Stop();
                XmodemPacketCtrl.Dispose();

                TerminalCtrl.TalkToLogger(EndXmodemString, false, PortRecordingType.ByteCircularArray);
                TerminalCtrl.TerminalReceiveData = TerminalReceiveDataStatus;
                TerminalCtrl.SetDisplayOutGoingData(false);
                ReportProgress(0, new ThreadResultControl(ThreadJobType.RetrieveData, string.Empty));
            }

        }



        /// <summary>
        /// Holds the state for one transfer: sequence tracking, the EOT flag, the packet stopwatch,
        /// the block buffer and the accumulated data.
        /// </summary>
        internal class XmodemPacketControl : IDisposable
        {

            /// <summary>
            /// Static, so a change applies to every transfer in the process.
            /// </summary>
            public static int XmodemMaxRetry = 4;

            /// <summary>
            /// Starts at 0, and is updated only when a block passes its CRC check.
            /// </summary>
            public int LastSequence;

            public Stopwatch StopWatchPacket = new Stopwatch();

            public MemoryStream XmodemMemoryStream = new MemoryStream();

            public byte[] DataBufferPacket = new byte[130]; // 128 bytes xmodem block, 2 crc bytes

            /// <summary>
            /// Set by the first EOT, and cleared by SOH or by a sequence error.
            /// </summary>
            public bool FirstEOTfound;

            public bool DebugXmodem;

            public byte[] GetXmodemData()
            {
                // Reads from position 0, because writing left the position at the end of the
                // stream. Returns null when nothing was stored.
                if (XmodemMemoryStream.Length > 0)
                {
                    byte[] DataReceiveBytes = new byte[XmodemMemoryStream.Length];
                    XmodemMemoryStream.Seek(0, SeekOrigin.Begin);

                    XmodemMemoryStream.Read(DataReceiveBytes, 0, (int)XmodemMemoryStream.Length);

                    return DataReceiveBytes;
                }

                return null;

            }

            /// <summary>
            /// Releases the stream, so GetXmodemData must be called before this.
            /// </summary>
            public void Dispose()
            {
                XmodemMemoryStream.Dispose();
                StopWatchPacket.Stop();
            }
        }


        /// <summary>
        /// One packet attempt's outcome, which XmodemRx maps to the next reply to the sender.
        /// </summary>
        protected enum XmodemStatusType
        {
            None,
            ComplementError,
            DuplicatePacket,
            OutOfSequence,
            BadPacket,
            CRCerror,
            PacketOK,
            EOT,
            TimeOut,
            EndXmodem,
            Cancelled,
            Disconnected
        }


        /// <summary>
        /// Steps within one packet: header byte, sequence number, its complement, then data with
        /// CRC.
        /// </summary>
        enum XmodemStep
        {
            WaitPacket,
            WaitSeq,
            WaitSeqComp,
            WaitData
        }

    }
}
