/*
 * Listens for framed socket messages and reports each decoded message through the
 * BackgroundWorker. DoThreadJob starts byte recording on the terminal and polls it every 100 ms
 * while QueueEnabled is true. It gathers bytes between STX and EOT and decodes them with
 * SocketDataCoding.DecodeMessage. Each message that passes the checksum is raised with
 * ReportProgress at percentage 0.
 */
using System.ComponentModel;
using System.Threading;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{

    public class ThreadSocketServerQueueJobControl
    {
        /// <summary>
        ///   Controlled thread priority
        ///     if Process in High, this route will stop the current and important processing that uses High Priority as well!
        /// </summary>
        private TimeInfo Smart24SocketTimeInfo = new TimeInfo(null);

        public ThreadSocketServerQueueJobControl()
        {
            Smart24SocketTimeInfo.SendCharWait = 0;
        }
        

        public void DoThreadJob(BackgroundWorker Worker, ThreadSocketServerQueueJobInfo ControlInfo, DoWorkEventArgs e)
        {
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
            ControlInfo.TerminalCtrl.SendOutCharWait = Smart24SocketTimeInfo.SendCharWait;

            // Ch, Package and Collecting are kept outside the loop, so a frame split across two
            // polls is still joined into one package.
            byte Ch = 0x00;
            string Package = string.Empty;
            bool Collecting = false;
            // Recording starts before the loop and stops after it, so bytes arriving between polls
            // build up in the circular array.
            ControlInfo.TerminalCtrl.StartRecording(PortRecordingType.ByteCircularArray);
            while (!Worker.CancellationPending)
            {
                // While QueueEnabled is false no bytes are fetched, but the thread still sleeps
                // and checks cancellation.
                if (ControlInfo.QueueEnabled)
                {
                    byte[] RecBytes = ControlInfo.TerminalCtrl.GetPortByteArray();
                    if (RecBytes!=null)
                    {
                        for (int i = 0; i < RecBytes.Length; i++)
                        {
                            Ch = RecBytes[i];
                            switch (Ch)
                            {
                                // The STX byte itself is not stored, and any unfinished package is
                                // discarded, so a new STX always starts a fresh frame.
                                case 0x02: // STX
                                    Collecting = true;
                                    Package = string.Empty;
                                    break;
                                case 0x04: // EOT
                                    Collecting = false;
                                    string Msg;
                                    // A frame with a bad or missing checksum is dropped without
                                    // notice.
                                    if (!SocketDataCoding.DecodeMessage(Package, out Msg))
                                        break;                                    
                                    Worker.ReportProgress(0, Msg);
                                    break;
                                // Bytes outside a frame are ignored, including the CR that
                                // EncodeMessage places after EOT. Inside a frame each byte is
                                // taken as the character with the same code.
                                default:
                                    if (Collecting)
                                        Package += ((char)Ch).ToString();                                    
                                    break;
                            }
                        }
                    }
                }                
                Thread.Sleep(100);
            }
            ControlInfo.TerminalCtrl.StopRecording();            
        }        
    }
}
