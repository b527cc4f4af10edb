/*
 * Buffers bytes pushed in from a port and hands them back to readers on other threads.
 * PushToPortStream is the writer. Each byte goes either to the delimiter splitter, which turns
 * text between delimiter bytes into UTF-8 strings on a queue, or to the sink chosen by
 * RecordingType: a 4096-byte circular array, a memory stream or a caller's file stream.
 * GetPortByteArray and GetPortString drain the array or stream, and PopFromDelimitedDataList
 * drains the queue. MutexData guards the byte sinks, pointers and flags, while MutexDelimiter
 * guards the queue and its counter. InitPortStream resets everything, and the constructors call it
 * with the circular array once the buffers are allocated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public class PortDataControl : Component
    {
        #region --- Memory Allocation  ---
        /// <summary>
        /// Initial capacity only; the memory stream grows past it as bytes are written.
        /// </summary>
        private static int ByteMemroyStreamSize     = 4096;   // 4K Bytes
        /// <summary>
        /// Also the wrap point of both ring pointers, which return to 0 on reaching it.
        /// </summary>
        private static int ByteCircularArraySize    = 4096;   // 4K Bytes
        /// <summary>
        /// Initial capacity of the stream that collects the bytes of the record currently being
        /// built.
        /// </summary>
        private static int DelimitedDataStreamSize  = 512;
        #endregion  // Memory Allocation 

        #region --- Delegate ---
        private delegate void DelegateGetByteArray();
        #endregion // Delegate

        #region --- Class Memebers ---
        /// <summary>
        /// Taken by the writer, the reader and both InitPortStream overloads, so pointers, sinks
        /// and NewDataReceived are never changed by two of them at once.
        /// </summary>
        private     Mutex MutexData     = new Mutex(false);

        /// <summary>
        /// Set only when AllocateBufferMemory succeeds; while false, PushToPortStream ignores all
        /// input.
        /// </summary>
        private     bool                BufferMemoryLocated = false;

        private     FileStream          ByteFileStream;
        private     MemoryStream        ByteMemroyStream;
        private     byte[]              ByteCircularArray;

        /// <summary>
        /// Ring indices into ByteCircularArray: the writer advances DataPtrWrite, the reader
        /// catches DataPtrRead up to it, and equal values mean nothing is unread.
        /// </summary>
        private     int                 DataPtrWrite        = 0;
        private     int                 DataPtrRead         = 0;

        public  string      ErrMsg { get; private set; }
        private string      ResponseString      = string.Empty;
        /// <summary>
        /// Raised by each locked PushToPortStream pass and cleared by a read or a reset;
        /// PushToPortStream returns it.
        /// </summary>
        private bool        NewDataReceived     = false;

        public  int         TotalReceivedDataLength { get; private set; }

        /// <summary>
        /// Starts signalled; ResetForInitPortStream clears it and either InitPortStream overload
        /// sets it again, so WaitOneForInitPortStream blocks only across a pending reset.
        /// </summary>
        private ManualResetEvent InitDone = new ManualResetEvent(true);

        private IContainer  components;
        #endregion // Class Members


        private Mutex           MutexDelimiter          = new Mutex();

        private MemoryStream    DelimitedDataMemoryStream;
        /// <summary>
        /// Complete delimited records waiting for PopFromDelimitedDataList, oldest first.
        /// </summary>
        private Queue<string>   DelimitedStringQueue    = new Queue<string>();

        /// <summary>
        /// Default delimiters are carriage return and line feed, and either one ends a record on
        /// its own.
        /// </summary>
        private byte            _DelimiterByte1         = 0x0d;
        private byte            _DelimiterByte2         = 0x0a;
        private int             _AccumulatedDelimitedDataCount;

        /// <summary>
        /// Four times the WaitResponse length; the search text is trimmed to this many trailing
        /// characters after each push.
        /// </summary>
        private int             MaxWaitResponseBufferLength = 0;
        private bool            UseWaitResponse             = false;

        private string          WaitResponseBuffer          = string.Empty;

        /// <summary>
        /// Created lazily by GetPortByteArray and reused; ResponseByteArray carries the result back
        /// from the worker.
        /// </summary>
        private DelegateGetByteArray    GetData;
        private byte[]          ResponseByteArray;

        private string          _WaitResponse           = string.Empty;
        /// <summary>
        /// Lets GetPortByteArray block until ExecGetByteArray has filled ResponseByteArray.
        /// </summary>
        private ManualResetEvent GetByteArrayDone       = new ManualResetEvent(true);

        public PortDataControl()
        {
            InitializeComponent();

            AllocateBufferMemory();

            // The circular array is the default sink, so a new control records bytes without
            // further setup.
            if (AllocateBufferMemory())
                InitPortStream(PortRecordingType.ByteCircularArray);
        }

        public PortDataControl(IContainer container)
        {
            // Registering with the container lets the container dispose this component along with
            // its owner.
            container.Add(this);

            InitializeComponent();

            if (AllocateBufferMemory())
                InitPortStream(PortRecordingType.ByteCircularArray);
        }

        /// <summary>
        /// Allocates all three buffers and records the outcome in BufferMemoryLocated; on failure
        /// the exception is shown and false is returned.
        /// </summary>
        private bool AllocateBufferMemory()
        {
            try
            {
                ByteCircularArray       = new byte[ByteCircularArraySize];
                ByteMemroyStream        = new MemoryStream(ByteMemroyStreamSize);

                DelimitedDataMemoryStream   = new MemoryStream(DelimitedDataStreamSize);

                BufferMemoryLocated         = true;

            }
            catch (Exception ex)
            {
                BufferMemoryLocated     = false;
                AccessoryLibrary.ShowException(ex);
            }
            return BufferMemoryLocated;
        }

        public PortRecordingType    RecordingType  { get; private set; }

        /// <summary>
        /// Runs on the delegate's worker thread. Copies the unread bytes into ResponseByteArray,
        /// leaving it null when there are none. GetByteArrayDone is signalled in finally, so the
        /// waiting caller is released even when the copy throws.
        /// </summary>
        private void ExecGetByteArray()
        {
            ResponseByteArray   = null;
            if (MutexData.WaitOne())
            {
                try
                {
                    switch (RecordingType)
                    {
                        case PortRecordingType.ByteCircularArray:
                            {
                                int i;
                                // Equal pointers mean no unread bytes, so ResponseByteArray stays
                                // null.
                                if (DataPtrRead != DataPtrWrite)
                                {
                                    // Unwrapped case: the unread bytes are the contiguous run from
                                    // DataPtrRead up to DataPtrWrite.
                                    if (DataPtrRead < DataPtrWrite)
                                    {
                                        i = DataPtrWrite - DataPtrRead;

                                        ResponseByteArray = new byte[i];
                                        i = 0;
                                        while (DataPtrRead < DataPtrWrite)
                                        {
                                            ResponseByteArray[i++] = ByteCircularArray[DataPtrRead++];
                                        }
                                    }
                                    else
                                    {
                                        // Wrapped case: take the tail from DataPtrRead to the end,
                                        // then the head from 0 to DataPtrWrite. Example: read at
                                        // 4000 and write at 100 give 96 + 100 = 196 bytes, and
                                        // DataPtrRead ends at 100.
                                        int count = ByteCircularArraySize - DataPtrRead;
                                        ResponseByteArray = new byte[count + DataPtrWrite];

                                        int j = 0;
                                        while (DataPtrRead < ByteCircularArraySize)
                                        {
                                            ResponseByteArray[j++] = ByteCircularArray[DataPtrRead++];
                                        }
                                        DataPtrRead = 0;
                                        while (DataPtrRead < DataPtrWrite)
                                        {
                                            ResponseByteArray[j++] = ByteCircularArray[DataPtrRead++];
                                        }
                                    }
                                }
                            }
                            break;

                        case PortRecordingType.ByteMemoryStream:
                            // Returns the whole stream from position 0 without clearing it, so
                            // each read repeats everything written since the last InitPortStream.
                            // The read leaves Position at the end, where the next WriteByte
                            // appends.
                            if (ByteMemroyStream.Length > 0)
                            {
                                ResponseByteArray     = new byte[ByteMemroyStream.Length];
                                ByteMemroyStream.Position = 0;
                                ByteMemroyStream.Read(ResponseByteArray, 0, ResponseByteArray.Length);
                            }
                            break;
                    }
                    // Marks the data as consumed until the next push.
                    NewDataReceived     = false;
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    MutexData.ReleaseMutex();
                    GetByteArrayDone.Set();
                }
            }
        }
        /// <summary>
        /// Runs ExecGetByteArray asynchronously but blocks until it finishes, so callers see a
        /// synchronous call that returns null when nothing is unread.
        /// </summary>
        public byte[] GetPortByteArray()
        {
            if (GetData == null)
                GetData = new DelegateGetByteArray(ExecGetByteArray);

            // The event must be reset before the worker starts, or WaitOne could pass on the
            // signal left by the previous read.
            GetByteArrayDone.Reset();
            GetData.BeginInvoke(null, null);
            GetByteArrayDone.WaitOne();

            return ResponseByteArray;
        }

        /// <summary>
        /// Decodes the drained bytes as UTF-8 and caches the text in ResponseString; no data gives
        /// an empty string rather than null.
        /// </summary>
        public string GetPortString()
        {
            GetPortByteArray();
            if (ResponseByteArray == null || ResponseByteArray.Length == 0)
                ResponseString  = string.Empty;
            else
                ResponseString  = Encoding.UTF8.GetString(ResponseByteArray);

            return ResponseString;
        }

        /// <summary>
        /// Call this before handing a reset to another thread, then use WaitOneForInitPortStream to
        /// block until InitPortStream has finished.
        /// </summary>
        public void ResetForInitPortStream()
        {
            InitDone.Reset();
        }

        public void WaitOneForInitPortStream()
        {
            InitDone.WaitOne();
        }

        /// <summary>
        /// Switches recording to the given file stream and clears the counters, pointers, memory
        /// stream, wait-response state and delimited queue. The stream stays the caller's; nothing
        /// here flushes or closes it.
        /// </summary>
        public void InitPortStream(FileStream ByteFileStream)
        {
            if (MutexData.WaitOne())
            {
                try
                {
                    this.ByteFileStream  = ByteFileStream;
                    this.RecordingType   = PortRecordingType.ByteFileStream;
                    DataPtrWrite         = 0;
                    DataPtrRead          = 0;
                    NewDataReceived      = false;

                    TotalReceivedDataLength = 0;

                    ByteMemroyStream.SetLength(0);


                    ResponseString       = string.Empty;

                    ErrMsg               = string.Empty;

                    WaitResponse         = string.Empty;

                    ClearDelimitedDataList();


                }
                catch(Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    MutexData.ReleaseMutex();
                }
            }
            // Set after the mutex is released, even when the reset threw inside the try, so
            // waiters are not left blocked.
            InitDone.Set();
        }

        /// <summary>
        /// Same reset as the file overload, but it selects the given sink and drops any file stream
        /// reference.
        /// </summary>
        public void InitPortStream(PortRecordingType RecordingType)
        {
            if (MutexData.WaitOne())
            {
                try
                {
                    this.ByteFileStream  = null;
                    this.RecordingType   = RecordingType;
                    DataPtrWrite         = 0;
                    DataPtrRead          = 0;
                    NewDataReceived      = false;

                    TotalReceivedDataLength = 0;

                    ByteMemroyStream.SetLength(0);

                    ResponseString       = string.Empty;

                    WaitResponse         = string.Empty;

                    ErrMsg               = string.Empty;

                    ClearDelimitedDataList();

                }
                catch(Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    MutexData.ReleaseMutex();
                }
            }
            InitDone.Set();
        }
        /// <summary>
        /// Snapshot of the number of queued records, taken under MutexDelimiter; returns 0 if the
        /// read fails.
        /// </summary>
        public int  DelimitedDataListCount
        {
            get
            {
                int     Count   = 0;

                if (MutexDelimiter.WaitOne())
                {
                    try
                    {
                        Count = DelimitedStringQueue.Count;
                    }
                    catch(Exception ex)
                    {
                        AccessoryLibrary.ShowException(ex);
                    }
                    finally
                    {
                        MutexDelimiter.ReleaseMutex();
                    }
                }
                return Count;
            }
        }

        /// <summary>
        /// Convert.ToByte on a char throws OverflowException above 255, so only single-byte
        /// delimiters can be set. Matching is done on raw bytes before UTF-8 decoding.
        /// </summary>
        public char Delimiter1
        {
            get { return Convert.ToChar(_DelimiterByte1); }
            set { _DelimiterByte1 = Convert.ToByte(value); }
        }
        public char Delimiter2
        {
            get { return Convert.ToChar(_DelimiterByte2); }
            set { _DelimiterByte2 = Convert.ToByte(value); }
        }
        /// <summary>
        /// When true, PushToPortStream feeds every byte to the record splitter instead of the
        /// RecordingType sink, and TotalReceivedDataLength does not grow.
        /// </summary>
        public bool UseDelimiter { get; set; }

        /// <summary>
        /// Count of records ever queued. Pops and ClearDelimitedDataList do not reduce it, and it
        /// wraps back to 0 on reaching int.MaxValue.
        /// </summary>
        public int AccumulatedDelimitedDataCount
        {
            get
            {
                int    _Count = 0;
                if(MutexDelimiter.WaitOne())
                {
                    try
                    {
                        _Count  = _AccumulatedDelimitedDataCount;
                    }
                    finally
                    {
                        MutexDelimiter.ReleaseMutex();
                    }
                }
                return _Count;
            } 
        }

        /// <summary>
        /// Discards a partial record and all queued records; both InitPortStream overloads call it
        /// while holding MutexData.
        /// </summary>
        private void ClearDelimitedDataList()
        {
            if(MutexDelimiter.WaitOne())
            {
                try
                {
                    DelimitedDataMemoryStream.SetLength(0);
                    DelimitedStringQueue.Clear();
                }
                catch(Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    MutexDelimiter.ReleaseMutex();
                }

            }
        }
        /// <summary>
        /// Empty strings are dropped, so a CR LF pair yields one record: CR flushes the collected
        /// text and LF then flushes nothing.
        /// </summary>
        private void PushToDelimitedDataList(string Data)
        {
            if(Data.Length > 0)
            {
                if (MutexDelimiter.WaitOne())
                {
                    try
                    {
                        DelimitedStringQueue.Enqueue(Data);
                        _AccumulatedDelimitedDataCount++;
                        // Wrapping at int.MaxValue keeps the counter from going negative.
                        if (_AccumulatedDelimitedDataCount == int.MaxValue)
                            _AccumulatedDelimitedDataCount = 0;

                    }
                    catch (Exception ex)
                    {
                        AccessoryLibrary.ShowException(ex);
                    }
                    finally
                    {
                        MutexDelimiter.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the oldest record, or null when the queue is empty.
        /// </summary>
        public string PopFromDelimitedDataList()
        {
            string Data = null;
            if (MutexDelimiter.WaitOne())
            {
                try
                {
                    if (DelimitedStringQueue.Count > 0)
                    {
                        Data = DelimitedStringQueue.Dequeue();
                    }
                }
                catch (Exception ex)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                finally
                {
                    MutexDelimiter.ReleaseMutex();
                }
            }
            return Data;
        }

        #region --- Wait Response ---
        /// <summary>
        /// Setting restarts the search: it clears WaitResponseFound and the buffer and sets the
        /// buffer limit to four times the text length. Example: "OK" gives a limit of 8, and an
        /// empty string turns matching off.
        /// </summary>
        public string WaitResponse
        {
            get { return _WaitResponse; }
            set
            {
                _WaitResponse = value;
                WaitResponseFound = false;
                WaitResponseBuffer = string.Empty;
                MaxWaitResponseBufferLength = value.Length << 2;
                UseWaitResponse = MaxWaitResponseBufferLength > 0;
            }
        }

        public bool WaitResponseFound { get; private set; }
        #endregion // Wait Response
        /// <summary>
        /// Processes Data[Index .. Index+Count) byte by byte under MutexData. With DiscardNull set,
        /// 0x00 bytes are skipped completely. DelimiterFound reports whether this call closed at
        /// least one record. The return value is NewDataReceived, which stays true until the next
        /// read or reset.
        /// </summary>
        public bool PushToPortStream(byte[] Data, int Index, int Count, bool DiscardNull, ref bool DelimiterFound)
        {
            DelimiterFound  = false;
            if (BufferMemoryLocated)
            {
                if (MutexData.WaitOne())
                {
                    try
                    {
                        int EndIndex    = Index + Count;
                        for (int Cnt = Index; Cnt < EndIndex; Cnt++)
                        {
                            byte bValue = Data[Cnt];
                            if (DiscardNull == false || bValue != 0x00)
                            {
                                // Each byte is appended as one char, so matching works on bytes
                                // mapped to chars, not on decoded UTF-8.
                                if (UseWaitResponse && WaitResponseFound == false)
                                    WaitResponseBuffer += Convert.ToChar(bValue).ToString();

                                if (UseDelimiter == true)
                                {
                                    // The delimiter byte itself is not stored; the collected bytes
                                    // become one UTF-8 record, and the collector is emptied for
                                    // the next one.
                                    if (bValue == _DelimiterByte1 || bValue == _DelimiterByte2)
                                    {
                                        DelimiterFound  = true;
                                        byte[]  bArray  = new byte[DelimitedDataMemoryStream.Length];

                                        DelimitedDataMemoryStream.Position  = 0;
                                        DelimitedDataMemoryStream.Read(bArray, 0, bArray.Length);

                                        string   sData = Encoding.UTF8.GetString(bArray);

                                        PushToDelimitedDataList(sData);
                                        DelimitedDataMemoryStream.SetLength(0);
                                    }
                                    else
                                        DelimitedDataMemoryStream.WriteByte(bValue);
                                }
                                else
                                {
                                    switch (RecordingType)
                                    {
                                        case PortRecordingType.ByteFileStream:
                                            ByteFileStream.WriteByte(bValue);
                                            TotalReceivedDataLength++;
                                            break;

                                        case PortRecordingType.ByteCircularArray:
                                            // Advance then wrap: a write at index 4095 sets
                                            // DataPtrWrite back to 0. DataPtrRead is not moved
                                            // here, so unread bytes are overwritten once the
                                            // writer laps the reader.
                                            ByteCircularArray[DataPtrWrite++]   = bValue;
                                            TotalReceivedDataLength++;
                                            if (DataPtrWrite == ByteCircularArraySize)
                                                DataPtrWrite = 0;
                                            break;

                                        case PortRecordingType.ByteMemoryStream:
                                            ByteMemroyStream.WriteByte(bValue);
                                            TotalReceivedDataLength++;
                                            break;

                                    }
                                }
                            }
                        }
                        // Searched once per call, after all bytes are added, ignoring case. A
                        // match split across calls is still found while both parts stay in the
                        // trimmed buffer. Example: with "OK", buffer "xxxxxxxO" plus a pushed "K"
                        // gives "xxxxxxxOK", which matches and is then trimmed to its last 8
                        // characters.
                        if(UseWaitResponse && WaitResponseFound == false)
                        {
                            WaitResponseFound   = WaitResponseBuffer.IndexOf(WaitResponse, StringComparison.OrdinalIgnoreCase) >= 0 ? true : false;
                            int     Len     = WaitResponseBuffer.Length;
                            if(Len > MaxWaitResponseBufferLength)
                                WaitResponseBuffer  = WaitResponseBuffer.Substring(Len - MaxWaitResponseBufferLength);
                        }

                        // Set even when every byte was discarded as null or went to the record
                        // splitter.
                        NewDataReceived = true;

                    }
                    catch (Exception ex)
                    {
                        AccessoryLibrary.ShowException(ex);
                    }
                    finally
                    {
                        MutexData.ReleaseMutex();
                    }
                }
            }
            return NewDataReceived;
        }

        /// <summary>
        /// Disposes the designer container created by InitializeComponent, then the base component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
