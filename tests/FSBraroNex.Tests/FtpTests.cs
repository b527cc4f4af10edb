using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClassLibraryBase;
using ClassLibraryGenericDevice;
using Xunit;

namespace FSBraroNex.Tests
{
    /// <summary>
    /// The FTP client against the FTP server that tests/ftp-server.sh starts on 127.0.0.1 (the
    /// FSB_FTP_* variables override its port, user, password and folder).
    /// </summary>
    public class FtpTests
    {
        static string Setting(string Name, string Default)
        {
            return Environment.GetEnvironmentVariable(Name) ?? Default;
        }

        /// <summary>
        /// The port is parsed once when the class loads; a value that is not a number makes
        /// int.Parse throw.
        /// </summary>
        static readonly int Port = int.Parse(Setting("FSB_FTP_PORT", "2121"));
        static readonly string User = Setting("FSB_FTP_USER", "fsbtest");
        static readonly string Password = Setting("FSB_FTP_PASSWORD", "fsbtest-pw");
        /// <summary>
        /// A local disk path: the tests read and check the server's files there directly.
        /// </summary>
        static readonly string ServerFolder = Setting("FSB_FTP_FOLDER", "/tmp/fsbraronex-ftp/home");

        /// <summary>
        /// Same polling as the messaging tests, but with up to 3000 rounds, about 30 seconds or
        /// more.
        /// </summary>
        static bool WaitFor(Func<bool> Condition)
        {
            for (int i = 0; i < 3000 && !Condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return Condition();
        }

        /// <summary>The queue client window with the server settings filled in; every job outcome goes to Reports.</summary>
        static FormFtpQueueClient ShowClient(List<string> Reports)
        {
            ProgramStart.Ensure();
            AccessoryLibrary.DefaultExceptionShowType = AccessoryLibrary.ShowExceptionType.None;
            FormFtpQueueClient Form = new FormFtpQueueClient();
            // Only job-ending reports are kept, as "job:status", for example "ListDir:JobDone".
            Form.OnFtpEvent += (Sender, e) =>
            {
                if (e.Argument.JobStatus == FtpJobStatusType.JobDone || e.Argument.JobStatus == FtpJobStatusType.JobFailed)
                    Reports.Add(e.Argument.JobNow + ":" + e.Argument.JobStatus);
            };
            Form.Show();
            NetWorkNodeInfo Server = new NetWorkNodeInfo();
            Server.ConnectionInfo.NetWorkInfo.IpAddress = "127.0.0.1";
            Server.ConnectionInfo.NetWorkInfo.IpPort = Port;
            Server.ConnectionInfo.NetWorkInfo.UserName = User;
            Server.ConnectionInfo.NetWorkInfo.PassWord = Password;
            Form.SetUpFtp(Server);
            return Form;
        }

        static void CloseClient(Form Form)
        {
            // Closes the window while pumping messages until it is disposed, giving up after
            // WaitFor's time limit.
            WaitFor(() => { if (!Form.IsDisposed) Form.Close(); return Form.IsDisposed; });
        }

        static void SetText(Form Form, string Box, string Text)
        {
            // Searches child controls at every depth; a name that is not found throws on [0].
            Form.Controls.Find(Box, true)[0].Text = Text;
        }

        /// <summary>Clicks a button of the window and waits for the report that ends what it started.</summary>
        static void Click(Form Form, List<string> Reports, string Button, string Ending)
        {
            // Earlier reports are cleared, so an ending left from a previous click cannot satisfy
            // this wait.
            Reports.Clear();
            ((VistaButton)Form.Controls.Find(Button, true)[0]).TriggerButtonClick();
            // On a timeout, the assertion message lists the reports that did arrive.
            Assert.True(WaitFor(() => Reports.Contains(Ending)), Button + " gave: " + string.Join(", ", Reports));
        }

        [Fact]
        public void FtpClient_ConnectsUploadsListsDownloadsRenamesAndDeletes_OnTheServer()
        {
            // A random 8-hex-digit name keeps runs from clashing with files left by earlier ones.
            string Name = "fsb-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string Local = Path.Combine(Path.GetTempPath(), Name + ".txt");
            string Back = Path.Combine(Path.GetTempPath(), Name + "-back.txt");
            // 3000 random bytes from a fixed seed of 7 give binary data, so a transfer that
            // changed any byte would fail the compare.
            byte[] Data = new byte[3000];
            new Random(7).NextBytes(Data);
            File.WriteAllBytes(Local, Data);
            List<string> Reports = new List<string>();
            List<string> Listing = new List<string>();
            FormFtpQueueClient Form = ShowClient(Reports);
            // Each listing replaces Listing, so it always holds the latest listing.
            Form.OnFtpDirListEvent += (Sender, e) => Listing = e.Argument.FileList;
            try
            {
                // Connect chains log-in, change to the server's root folder and a listing.
                Click(Form, Reports, "VistaButtonFtpConnect", "ListDir:JobDone");
                Assert.Contains("Login:JobDone", Reports);

                SetText(Form, "MaskedTextBoxServerFileName", Name + ".txt");
                SetText(Form, "MaskedTextBoxLocalFileName", Local);
                Click(Form, Reports, "VistaButtonFtpUpload", "ListDir:JobDone");
                // Upload, rename and delete all end with a fresh listing, which is why their waits
                // end on ListDir:JobDone.
                Assert.Equal(Data, File.ReadAllBytes(Path.Combine(ServerFolder, Name + ".txt")));
                Assert.Contains(Name + ".txt", Listing);

                SetText(Form, "MaskedTextBoxLocalFileName", Back);
                Click(Form, Reports, "VistaButtonFtpDownload", "DownLoadFile:JobDone");
                Assert.Equal(Data, File.ReadAllBytes(Back));

                // The local file box holds the new server name for a rename.
                SetText(Form, "MaskedTextBoxLocalFileName", Name + "-renamed.txt");
                Click(Form, Reports, "VistaButtonRenFile", "ListDir:JobDone");
                Assert.False(File.Exists(Path.Combine(ServerFolder, Name + ".txt")));
                Assert.Equal(Data, File.ReadAllBytes(Path.Combine(ServerFolder, Name + "-renamed.txt")));
                // Of the names starting with this run's prefix, only the renamed file is left.
                Assert.Equal(new[] { Name + "-renamed.txt" }, Listing.FindAll(f => f.StartsWith(Name)));

                SetText(Form, "MaskedTextBoxServerFileName", Name + "-renamed.txt");
                Click(Form, Reports, "VistaButtonFtpDelete", "ListDir:JobDone");
                Assert.False(File.Exists(Path.Combine(ServerFolder, Name + "-renamed.txt")));
                Assert.DoesNotContain(Name + "-renamed.txt", Listing);
            }
            finally
            {
                CloseClient(Form);
                File.Delete(Local);
                File.Delete(Back);
            }
        }

        [Fact]
        public void FtpQueue_WrongPassword_EndsTheUploadJobFailed()
        {
            // Uses a fixed file name, since a refused login means nothing is written on the
            // server.
            string Local = Path.Combine(Path.GetTempPath(), "fsb-queued.txt");
            File.WriteAllText(Local, "queued");
            List<string> Reports = new List<string>();
            FormFtpQueueClient Form = ShowClient(Reports);
            FtpQueueJob Ended = null;
            Form.OnFtpQueueJobEnd += (Sender, e) => Ended = e.Argument;
            try
            {
                // The job has one retry and targets the root folder "/".
                FtpQueueJob Job = new FtpQueueJob { Job = FtpJobType.UpLoadFile, Retry = 1, ServerFolder = "/",
                    ServerFileName = "fsb-queued.txt", LocalFileName = Local, JobNumber = JobSerialControl.GetNewJobID() };
                Job.ConnectionInfo.NetWorkInfo.IpAddress = "127.0.0.1";
                Job.ConnectionInfo.NetWorkInfo.IpPort = Port;
                Job.ConnectionInfo.NetWorkInfo.UserName = User;
                Job.ConnectionInfo.NetWorkInfo.PassWord = Password + "-wrong";
                Form.AddFtpJob(Job);
                // Waits for the queue's end-of-job event, not for a button report.
                Assert.True(WaitFor(() => Ended != null), string.Join(", ", Reports));

                // The server was reached; only the login was refused.
                Assert.Contains("Connect:JobDone", Reports);
                Assert.Contains("Login:JobFailed", Reports);
                Assert.Equal(FtpJobStatusType.JobFailed, Ended.JobStatus);
                // LookUpJobStatus still returns the job's final status by its number after the job
                // has ended.
                Assert.Equal(FtpJobStatusType.JobFailed, Form.LookUpJobStatus(Job.JobNumber));
                Assert.False(File.Exists(Path.Combine(ServerFolder, "fsb-queued.txt")));
            }
            finally
            {
                CloseClient(Form);
                File.Delete(Local);
            }
        }
    }
}
