/*
 * Static, process-wide log that appends timestamped lines to one text file per calendar day in
 * DirectoryFunc.DefaultDiagnosticFolder. Each write method first calls CheckFile. Under
 * MutexFileOP, CheckFile opens a writer when none is open or when the date has moved past
 * FileDateTag, and raises OnNewFile after switching files. The write method then takes the mutex
 * again for its own write. Exceptions from opening and writing are caught and passed to
 * ProcException. A failed open leaves DiagnosticFile null, writes do nothing, and the next call
 * tries again. DiagnosticFileNamePair and DiagnosticFileEventArgs carry the two file names to
 * OnNewFile handlers.
 */
using System;
using System.IO;
using System.Threading;

namespace ClassLibraryBase
{
    /// <summary>
    /// Old and new log file paths handed to OnNewFile handlers when the daily file changes;
    /// OldFileName is the file that was just closed.
    /// </summary>
    public class DiagnosticFileNamePair
    {
        public string OldFileName = string.Empty;
        public string NewFileName = string.Empty;

        public DiagnosticFileNamePair(string OldFileName, string NewFileName)
        {
            this.OldFileName = OldFileName;
            this.NewFileName = NewFileName;
        }
    }

    /// <summary>
    /// Event argument type that passes a DiagnosticFileNamePair on to the GenericEventArgs base.
    /// </summary>
    public class DiagnosticFileEventArgs : GenericEventArgs<DiagnosticFileNamePair>
    {
        public DiagnosticFileEventArgs(DiagnosticFileNamePair FileNamePair)
            : base(FileNamePair)
        {
        }
    }

    public sealed class DiagnosticLog
    {
        private static StreamWriter DiagnosticFile = null;
        /// <summary>
        /// Date of the day whose file is open; CheckFile compares each message's date with it to
        /// decide on a rollover. It starts as today, but DiagnosticFile is null then, so the first
        /// write still opens a file.
        /// </summary>
        private static DateTime FileDateTag = DateTime.Now.Date;
        /// <summary>
        /// Full path of the current file. It stays empty until the first open, and that keeps
        /// OnNewFile from firing on the first open.
        /// </summary>
        private static string DiagnosticFileName = string.Empty;
        /// <summary>
        /// Timestamp captured by the latest CheckFile call. WriteLine prints this value instead of
        /// reading the clock again, so the time written matches the date used to pick the file.
        /// </summary>
        private static DateTime MessageDateTime;
        /// <summary>
        /// We use a mutex to prevent race condition issues.
        /// </summary>
        private static Mutex MutexFileOP = new Mutex();

        /// <summary>
        /// Raised with a null sender while the mutex is held, only after switching to a different
        /// file while the old one still exists.
        /// </summary>
        public static event EventHandler<DiagnosticFileEventArgs> OnNewFile;

        /// <summary>
        /// Private; the class is used only through its static members.
        /// </summary>
        private DiagnosticLog()
        {
        }

        /// <summary>
        /// Simple exception processing
        /// </summary>
        /// <param name="e"></param>
        private static void ProcException(Exception e)
        {
        }
        public static string GetFullFileName(string FileName)
        {
            // Only the name part is kept, e.g. C:\Temp\run.log becomes run.log inside the
            // diagnostic folder.
            FileName = Path.GetFileName(FileName);
            FileName = Path.Combine(DirectoryFunc.DefaultDiagnosticFolder, FileName);
            return FileName;
        }
        /// <summary>
        /// Close the current file and delete old history files
        /// </summary>
        public static void CloseAndClearOldHistoryFiles()
        {
            // Afterwards DiagnosticFile is null, so the next write reopens the day's file through
            // CheckFile.
            CloseFile();

            // Cutoff is midnight 300 days before today. Any file in the folder last written before
            // it is deleted, not only Diagnostic_ files.
            DateTime HistoryFileDate = DateTime.Now.Date.AddDays(-300);

            string[] FileArray = Directory.GetFiles(DirectoryFunc.DefaultDiagnosticFolder);
            foreach(string FileName in FileArray)
            {
                if(File.GetLastWriteTime(FileName) < HistoryFileDate)
                    try
                    {
                        // A failure on one file is ignored and the loop goes on with the rest.
                        File.Delete(FileName);
                    }
                    catch
                    {
                    }
            }
        }
        /// <summary>
        /// Building a daily filename
        /// </summary>
        /// <param name="FileDate"></param>
        /// <returns></returns>
        private static string GetDiagnosticFileName(DateTime FileDate)
        {
            // OpenFile passes only FileDateTag, a date without time, so there is one name per
            // calendar day, formatted with AccessoryLibrary's tag format and culture.
            string _FileName = "Diagnostic_" + FileDate.ToString(AccessoryLibrary.FormatDiagnosticFileNameTimeTag, AccessoryLibrary.CultureInfoCtrl) + ".TXT";
            _FileName = Path.Combine(DirectoryFunc.DefaultDiagnosticFolder, _FileName);
            return _FileName;
        }
        /// <summary>
        /// Open File
        /// </summary>
        private static void OpenFile()
        {
            // Closes any previous writer first, so at most one StreamWriter is held at a time.
            CloseFile();

            try
            {
                FileDateTag = DateTime.Now.Date;

                // Reading DefaultDiagnosticFolder already tries to create the folder; this fails
                // only if the folder still cannot be created, and then writes are skipped.
                if(DirectoryFunc.CheckFolderExists(DirectoryFunc.DefaultDiagnosticFolder))
                {
                    DiagnosticFileName = GetDiagnosticFileName(FileDateTag);
                    // The true argument appends, so reopening the same day's file, for example
                    // after CloseAndClearOldHistoryFiles, adds to it instead of overwriting.
                    DiagnosticFile = new StreamWriter(DiagnosticFileName, true);
                }
                else
                    DiagnosticFile = null;
            }
            catch(Exception _E)
            {
                ProcException(_E);
                // Leaves DiagnosticFile null, so CheckFile reports failure and retries the open on
                // its next call.
                CloseFile();
            }
        }
        /// <summary>
        /// Close File
        /// </summary>
        private static void CloseFile()
        {
            if(DiagnosticFile != null)
            {
                DiagnosticFile.Close();
                DiagnosticFile.Dispose();
                // A null field is what CheckFile reads as no file open.
                DiagnosticFile = null;
            }
        }
        /// <summary>
        /// Check date change
        /// </summary>
        /// <returns></returns>
        private static bool CheckFile()
        {
            // WaitOne without a timeout blocks until the mutex is free. Mutex is reentrant for its
            // owning thread, so an OnNewFile handler that logs on the same thread does not
            // deadlock.
            if(MutexFileOP.WaitOne())
                try
                {
                    MessageDateTime = DateTime.Now;
                    // Example: after a day of logging, a message at 00:00:05 has a new date, so a
                    // new file named for that date is opened.
                    if(DiagnosticFile == null || MessageDateTime.Date != FileDateTag)
                    {
                        // Captured before OpenFile overwrites DiagnosticFileName.
                        string OldFileName = DiagnosticFileName;
                        OpenFile();
                        // No event on the first open (empty old name), when the same file is
                        // reopened, or when the old file no longer exists.
                        if(OnNewFile != null
                        && string.IsNullOrEmpty(OldFileName) == false
                        && string.Compare(OldFileName, DiagnosticFileName) != 0
                        && File.Exists(OldFileName))
                        {
                            OnNewFile(null, new DiagnosticFileEventArgs(new DiagnosticFileNamePair(OldFileName, DiagnosticFileName)));
                        }
                    }
                }
                finally
                {
                    MutexFileOP.ReleaseMutex();
                }
            // True means a writer is open for the caller's own locked write; false makes the
            // caller skip writing.
            return DiagnosticFile != null;
        }
        /// <summary>
        /// Single line return
        /// </summary>
        public static void LineFeed()
        {
            if(CheckFile())
                if(MutexFileOP.WaitOne())
                {
                    try
                    {
                        DiagnosticFile.WriteLine();
                    }
                    catch(Exception _E)
                    {
                        ProcException(_E);
                    }
                    finally
                    {
                        MutexFileOP.ReleaseMutex();
                    }
                }
        }
        /// <summary>
        /// 劃一行
        /// </summary>
        public static void DrawLine()
        {
            // Default separator line of 129 dashes.
            DrawLine(129);
        }
        /// <summary>
        /// 劃一行
        /// </summary>
        public static void DrawLine(int Length)
        {
            if(CheckFile())
                if(MutexFileOP.WaitOne())
                {
                    try
                    {
                        // Length dashes, e.g. DrawLine(5) writes "-----". A negative Length makes
                        // PadRight throw, and the catch passes that to ProcException.
                        string _Line = string.Empty.PadRight(Length, '-');
                        DiagnosticFile.WriteLine(_Line);
                    }
                    catch(Exception _E)
                    {
                        ProcException(_E);
                    }
                    finally
                    {
                        MutexFileOP.ReleaseMutex();
                    }
                }
        }
        /// <summary>
        /// 寫入一行小標題
        /// </summary>
        /// <param name="Msg1"></param>
        /// <param name="Msg2"></param>
        public static void WriteTitle(string Msg1, string Msg2)
        {
            // Msg1 and Msg2 share one line, joined by the CSV separator; Msg2 is not escaped here,
            // unlike in WriteLine(Msg1, Msg2).
            WriteLine(Msg1 + AccessoryLibrary.CsvSeparator.ToString() + Msg2);
        }
        /// <summary>
        /// 寫入一行大標題
        /// </summary>
        /// <param name="Msg1"></param>
        public static void WriteTitle(string Msg1)
        {
            WriteLine(Msg1);
        }
        /// <summary>
        /// 寫入一行資料
        /// </summary>
        /// <param name="Msg1"></param>
        /// <param name="Msg2"></param>
        public static void WriteLine(string Msg1, string Msg2)
        {
            // Msg2 must not be null. CtrlString.CRLF is replaced before CR and LF, so that
            // sequence becomes one CRLF marker instead of separate CR and LF markers.
            if(Msg2.IndexOf(CtrlString.CRLF) >= 0)
                Msg2 = Msg2.Replace(CtrlString.CRLF, "<CRLF>");
            if(Msg2.IndexOf('\r') >= 0)
                Msg2 = Msg2.Replace(CtrlString.CR, "<CR>");
            if(Msg2.IndexOf('\n') >= 0)
                Msg2 = Msg2.Replace(CtrlString.LF, "<LF>");

            // Line body: Msg1, the CSV separator, a tab, then the escaped Msg2.
            WriteLine(Msg1 + AccessoryLibrary.CsvSeparator.ToString() + CtrlString.TAB + Msg2);
        }
        /// <summary>
        /// 寫入一行資料
        /// </summary>
        /// <param name="Msg1"></param>
        public static void WriteLine(string Msg1)
        {
            if(CheckFile())
                if(MutexFileOP.WaitOne())
                {
                    try
                    {
                        // Each line is MessageDateTime in FormatDiagnosticRecTimeTag, the CSV
                        // separator, then the message.
                        DiagnosticFile.WriteLine(MessageDateTime.ToString(AccessoryLibrary.FormatDiagnosticRecTimeTag) + AccessoryLibrary.CsvSeparator.ToString() + Msg1);
                    }
                    catch(Exception _E)
                    {
                        ProcException(_E);
                    }
                    finally
                    {
                        MutexFileOP.ReleaseMutex();
                    }
                }
        }

        /// <summary>
        /// Buffer writing operation
        /// </summary>
        public static void Flush()
        {
            if(CheckFile())
                if(MutexFileOP.WaitOne())
                {
                    try
                    {
                        // Pushes buffered text into the file; until this runs or the file is
                        // closed, written lines can remain in the StreamWriter buffer.
                        DiagnosticFile.Flush();
                    }
                    catch(Exception _E)
                    {
                        ProcException(_E);
                    }
                    finally
                    {
                        MutexFileOP.ReleaseMutex();
                    }
                }
        }
    }
}
