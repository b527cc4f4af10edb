/*
 * Defines the job and result objects passed through a threaded job framework, plus two terminal
 * thread classes that run those jobs. A caller fills a job control with parameters. It then hands
 * the job to a terminal whose constructor has registered one handler per job type. The handler
 * returns true or false, and a result control carries the job type, its status and either the job
 * itself or only a message string. The job objects cover device retrieval (with an optional
 * ordered sequence of sub-jobs), e-mail, SMS and other messaging, mail transfer, and database
 * searches. The SMS terminal sends one text through AT commands and a hex-encoded PDU, restoring
 * the terminal's per-character delay when it is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using ClassLibraryBase;
using ClassLibraryGenericDataBase;

namespace ClassLibraryGenericDevice
{
    /// <summary>
    /// Two members decide the retrieval mode, the condition and the retrieve-all flag, and the
    /// setters keep them consistent, so the last setter called wins. Setting StartDateTime and then
    /// Count leaves Count, and setting Count and then IsRetrieveAll = true leaves All. A default
    /// instance has condition None and flag false. Because this is a struct, a copy taken out of a
    /// field is independent, so edits must go through the field itself, e.g.
    /// JobCtrl.DataRetrievalJob.Count = 10.
    /// </summary>
    public struct DataRetrievalInfo
    {
        public enum RetrieveConditionType
        {
            None,
            All,
            New,
            DateTime,
            Count
        }
        private object _JobCondition;
        private object _JobResultDataTag;
        private object _JobResultAuxDataTag;
        private RetrieveConditionType _RetrieveCondition;
        private bool _IsRetrieveAll;
        private DateTime _StartDateTime;
        private DateTime _EndDateTime;
        private int _Count;

        /// <summary>
        /// These public fields are not tied to the retrieval condition; assigning them changes no
        /// other member.
        /// </summary>
        public long MPTRstart;
        public long MPTRnew;
        public int PacketCount;
        public int ExpectedDumpLength;
        public string RetrievedEventFileName;
        public string RetrievedDataFileName;
        public string RetrievedTextFileName;

        public object JobCondition
        {
            get
            {
                return _JobCondition;
            }
            set
            {
                _JobCondition = value;
            }
        }

        public object JobResultDataTag
        {
            get
            {
                return _JobResultDataTag;
            }
            set
            {
                _JobResultDataTag = value;
            }
        }

        public object JobResultAuxDataTag
        {
            get
            {
                return _JobResultAuxDataTag;
            }
            set
            {
                _JobResultAuxDataTag = value;
            }
        }

        public bool IsRetrieveAll
        {
            get
            {
                return _IsRetrieveAll;
            }
            set
            {
                _IsRetrieveAll = value;
                // Clearing the flag selects New, not None. A job set up for a date range that then
                // gets IsRetrieveAll = false switches to New, although its stored dates remain.
                if (value)
                {
                    _RetrieveCondition = RetrieveConditionType.All;
                }
                else
                {
                    _RetrieveCondition = RetrieveConditionType.New;
                }
            }
        }
        public DateTime StartDateTime
        {
            get
            {
                return _StartDateTime;
            }
            set
            {
                _StartDateTime = value;
                // Both ends of the range switch the mode to DateTime, so the order in which they
                // are set does not matter. An end that was never set keeps DateTime.MinValue.
                _RetrieveCondition = RetrieveConditionType.DateTime;
                _IsRetrieveAll = false;
            }
        }
        public DateTime EndDateTime
        {
            get
            {
                return _EndDateTime;
            }
            set
            {
                _EndDateTime = value;
                _RetrieveCondition = RetrieveConditionType.DateTime;
                _IsRetrieveAll = false;
            }
        }
        public int Count
        {
            get
            {
                return _Count;
            }
            set
            {
                _Count = value;
                // The count is not checked; zero or a negative value is stored as given and the
                // mode still becomes Count.
                _RetrieveCondition = RetrieveConditionType.Count;
                _IsRetrieveAll = false;
            }
        }
        public RetrieveConditionType RetrieveCondition
        {
            get
            {
                return _RetrieveCondition;
            }
            set
            {
                _RetrieveCondition = value;
                // Assigning the condition directly sets the flag to true only for All. Choosing
                // DateTime or Count this way leaves the stored dates and count as they were.
                _IsRetrieveAll = value == RetrieveConditionType.All;
            }
        }
    }
    /// <summary>
    /// Holds a named, ordered list of ThreadJobControl objects. KeyJob and RequirePreviousJobDone
    /// are only stored here, and this class does not act on them.
    /// </summary>
    public class SequencialJobControl : IDisposable
    {
        private List<ThreadJobControl> _JobList = null;

        public string JobName = string.Empty;
        public ThreadJobControl KeyJob;
        public bool RequirePreviousJobDone;

        // --------------------------------------------------------------------------
        public SequencialJobControl()
        {
        }

        // --------------------------------------------------------------------------
        public SequencialJobControl(string JobName)
        {
            this.JobName = JobName;
        }

        /// <summary>
        /// The list is created on first read, so callers never see null. After Dispose the field is
        /// null again, and the next read creates a fresh empty list.
        /// </summary>
        public List<ThreadJobControl> JobList
        {
            get
            {
                if (_JobList == null)
                {
                    _JobList = new List<ThreadJobControl>();
                }
                return _JobList;
            }
        }
        // --------------------------------------------------------------------------
        public void AddJob(ThreadJobControl JobCtrl)
        {
            JobList.Add(JobCtrl);
        }
        // --------------------------------------------------------------------------
        public void Dispose()
        {
            // KeyJob is only released here, not disposed; if the same object is also in the list,
            // it is disposed by the loop below.
            KeyJob = null;

            if (_JobList != null)
            {
                // Each job's Dispose in turn disposes its own SequentialJob, so nested sequences
                // are torn down recursively, depth first, in list order.
                for (int i = 0; i < _JobList.Count; i++)
                {
                    _JobList[i].Dispose();
                }
                _JobList.Clear();
                _JobList = null;
            }
        }
    }
    // --------------------------------------------------------------------------
    public class ThreadJobControl : GenericThreadJobControl0000<ThreadJobType>, IDisposable
    {
        public enum DebugLevel
        {
            None,
            Xmodem
        }
        public CmdProtocol CmdMode;
        public string StationCode = string.Empty;
        public string SerialNumber = string.Empty;
        public string ProductName = string.Empty;
        public string PartNumber = string.Empty;
        public string FirmwareVersion = string.Empty;

        public DebugLevel DebugInfoLevel;
        /// <summary>
        /// As a struct field this is never null and can be edited in place through the job, unlike
        /// a copy read into a local.
        /// </summary>
        public DataRetrievalInfo DataRetrievalJob;
        public FileIoInfo FileIoJob;
        public FileIoInfo OutPutFile;
        public FileIoInfo OutPutFile2;

        private SequencialJobControl _SequentialJob;
        /// <summary>
        /// Each job starts with its own connection info of type DIRECT; callers replace or edit it
        /// per job.
        /// </summary>
        public ConnectInfoType ConnectInfo = new ConnectInfoType(ConnectType.DIRECT);

        // --------------------------------------------------------------------------
        public ThreadJobControl(ThreadJobType JobToDo)
            : base(JobToDo)
        {
            // String fields of the struct default to null; these two start as empty strings, while
            // RetrievedEventFileName stays null until assigned.
            DataRetrievalJob.RetrievedDataFileName = string.Empty;
            DataRetrievalJob.RetrievedTextFileName = string.Empty;
            // The default job name is the enum member name, so a RetrieveData job is named
            // "RetrieveData".
            JobName = JobToDo.ToString();
        }
        // --------------------------------------------------------------------------
        public ThreadJobControl(ThreadJobType JobToDo, string JobName)
            : base(JobToDo)
        {
            DataRetrievalJob.RetrievedDataFileName = string.Empty;
            DataRetrievalJob.RetrievedTextFileName = string.Empty;
            this.JobName = JobName;
        }
        // --------------------------------------------------------------------------
        public void Dispose()
        {
            // This goes through the lazy getter, so a job that never used a sequence creates an
            // empty one just to dispose it. With a sequence, every nested job is disposed as well.
            SequentialJob.Dispose();
        }
        // --------------------------------------------------------------------------
        public SequencialJobControl SequentialJob
        {
            get
            {
                if (_SequentialJob == null)
                {
                    _SequentialJob = new SequencialJobControl();
                }
                return _SequentialJob;
            }
        }
    }
    // --------------------------------------------------------------------------
    public class ThreadResultControl : GenericThreadResultControl0000<ThreadJobType, ThreadJobControl>
    {
        /// <summary>
        /// The status form keeps the job object, so a consumer can read back fields such as the
        /// retrieved file names.
        /// </summary>
        public ThreadResultControl(ThreadJobType JobToDo, ThreadJobStatusType JobStatus,
                                   ThreadJobControl JobCtrl)
            : base(JobToDo, JobStatus, JobCtrl)
        {

        }
        // --------------------------------------------------------------------------
        public ThreadResultControl(ThreadJobType JobToDo, string MsgString)
            : base(JobToDo, MsgString)
        {
            // The message-only form carries no job; consumers must check JobCtrl for null before
            // reading job fields.
            this.JobCtrl = null;            
        }

    }
    // --------------------------------------------------------------------------
    public class TerminalThreadArgumentControl
    {
        public TerminalControl TerminalCtrl;
    }

    // --------------------------------------------------------------------------
    // Display
    // --------------------------------------------------------------------------
    public class MsgDisplayThreadArgumentControl
    {
        public TextBoxBase DisplayCtrl;
    }
    /// <summary>
    /// SMTP account info
    /// </summary>
    public class SenderInfo
    {
        /// <summary>
        /// The member names are the XML element names, used both for parsing and for writing, so
        /// renaming a member changes the stored format. None is what a failed parse yields. End has
        /// no case in PopFromXML, so an element with that name is ignored.
        /// </summary>
        private enum XmlTag
        {
            None,
            SmtpServerAddress,
            SmtpServerPort,
            SmtpUserName,
            SmtpPassword,
            SmtpUseSSL,
            From,
            End
        }

        /// <summary>
        /// These defaults survive loading for any element that is missing, because PopFromXML only
        /// assigns values whose element it finds.
        /// </summary>
        public SenderInfo()
        {
            SmtpServerAddress = "smtp.gmail.com";
            SmtpServerPort = 587;
            UserName = string.Empty;
            Password = string.Empty;
            UseSSL = true;
            From = string.Empty;
        }

        public string SmtpServerAddress
        {
            get;
            set;
        }

        public int SmtpServerPort
        {
            get;
            set;
        }

        public string UserName
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public bool UseSSL
        {
            get;
            set;
        }

        public string From
        {
            get;
            set;
        }

        public void PopFromXML(XmlControlBase XmlCtrl, XmlNode SmtpNode)
        {
            // Children are read in document order, so if an element appears twice, the later one
            // overwrites the earlier one.
            for (XmlNode Child = SmtpNode.FirstChild; Child != null; Child = Child.NextSibling)
            {
                XmlTag ItemType = XmlTag.None;
                // This TryParse overload is case-sensitive. On a name that matches no member, it
                // sets ItemType to the default None, so unknown elements, text and comment nodes
                // fall through the switch with no effect.
                Enum.TryParse(Child.Name, out ItemType);
                switch (ItemType)
                {
                    case XmlTag.SmtpServerAddress:
                        {
                            // The current value goes in as the second argument, so its type
                            // (string, int or bool) determines which typed form of GetItemValue is
                            // used.
                            SmtpServerAddress = XmlControlBase.GetItemValue(Child, SmtpServerAddress);
                        }
                        break;
                    case XmlTag.SmtpServerPort:
                        {
                            SmtpServerPort = XmlControlBase.GetItemValue(Child, SmtpServerPort);
                        }
                        break;
                    case XmlTag.SmtpUserName:
                        {
                            UserName = XmlControlBase.GetItemValue(Child, UserName);
                        }
                        break;
                    case XmlTag.SmtpPassword:
                        {
                            Password = XmlControlBase.GetItemValue(Child, Password);
                        }
                        break;
                    case XmlTag.SmtpUseSSL:
                        {
                            UseSSL = XmlControlBase.GetItemValue(Child, UseSSL);
                        }
                        break;
                    case XmlTag.From:
                        {
                            From = XmlControlBase.GetItemValue(Child, From);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes all six values under the same element names PopFromXML parses, so a push followed
        /// by a pop restores them. The UserName property is stored under the SmtpUserName element.
        /// </summary>
        public void PushToXML(XmlControlBase XmlCtrl, XmlNode SmtpNode)
        {

            XmlCtrl.UpdateXmlElement(SmtpNode, XmlTag.SmtpServerAddress, SmtpServerAddress);
            XmlCtrl.UpdateXmlElement(SmtpNode, XmlTag.SmtpServerPort, SmtpServerPort);
            XmlCtrl.UpdateXmlElement(SmtpNode, XmlTag.SmtpUserName, UserName);
            XmlCtrl.UpdateXmlElement(SmtpNode, XmlTag.SmtpPassword, Password);
            XmlCtrl.UpdateXmlElement(SmtpNode, XmlTag.SmtpUseSSL, UseSSL);
            XmlCtrl.UpdateXmlElement(SmtpNode, XmlTag.From, From);
        }
    }
    /// <summary>
    /// Reciepient of EMail
    /// value is UserInfoDataControl
    /// </summary>
    public class EmailMessageJobRecipient
    {
        /// <summary>
        /// The recipient is fixed at construction; only the constructor can set it.
        /// </summary>
        public UserInfoDataControl Recipient
        {
            get;
            private set;
        }

        public EmailMessageJobRecipient(UserInfoDataControl Recipient)
        {
            this.Recipient = Recipient;
        }
        public override string ToString()
        {
            // Produces the usual display form: UserName X and EmailAddress Y give "X <Y>".
            return Recipient.UserName + " <" + Recipient.EmailAddress + ">";
        }
    }

    /// <summary>
    /// Recipient list with TO/CC/BCC group
    /// </summary>
    public class RecipientList<T>
    {
        private List<T> _ListTO = null;
        private List<T> _ListCC = null;
        private List<T> _ListBCC = null;

        public RecipientList()
        {

        }

        /// <summary>
        /// Each list is created on first read, and the same instance is returned afterwards, so
        /// items added through the property stay in this object.
        /// </summary>
        public List<T> ListTO
        {
            get
            {
                if (_ListTO == null)
                {
                    _ListTO = new List<T>();
                }
                return _ListTO;
            }
        }

        public List<T> ListCC
        {
            get
            {
                if (_ListCC == null)
                {
                    _ListCC = new List<T>();
                }
                return _ListCC;
            }
        }

        public List<T> ListBCC
        {
            get
            {
                if (_ListBCC == null)
                {
                    _ListBCC = new List<T>();
                }
                return _ListBCC;
            }
        }

    }
    /// <summary>
    /// Reciepient of SMS
    /// value is UserInfoDataControl
    /// </summary>
    public class SmsMessageJobRecipient
    {
        public UserInfoDataControl Recipient
        {
            get;
            private set;
        }

        public SmsMessageJobRecipient(UserInfoDataControl Recipient)
        {
            this.Recipient = Recipient;
        }
        public override string ToString()
        {
            // Shows the SMS e-mail address, not the phone number, although the CRC16 of a message
            // job uses both.
            return Recipient.UserName + " <" + Recipient.SmsEmail + ">";
        }
    }
    /// <summary>
    /// Recipient of Twitter
    /// </summary>
    public class TwitterRecipientInfo
    {
        /// <summary>
        /// None of these strings has a default; each is null until assigned.
        /// </summary>
        public string RecipientName
        {
            get;
            set;
        }

        public string ConsumerKey
        {
            get;
            set;
        }

        public string ConsumerSecret
        {
            get;
            set;
        }

        public string Token
        {
            get;
            set;
        }

        public string TokenSecret
        {
            get;
            set;
        }

        public string Msg
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Message of the Job/Alert (Mail,SMS,Twitter)
    /// </summary>
    public class MessageInfo
    {
        /// <summary>
        /// Attachments is created once and cannot be replaced from outside, so callers add to or
        /// clear this one list.
        /// </summary>
        public MessageInfo()
        {
            Subject = string.Empty;
            MsgBody = string.Empty;
            Attachments = new List<string>();
        }
        public string Subject
        {
            get;
            set;
        }

        public string MsgBody
        {
            get;
            set;
        }

        public List<string> Attachments
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Data Transfer (Mail,SMS, Twitter)
    /// </summary>
    public class MessageJobControl : GenericThreadJobControl0000<MessageJobType>, IDisposable
    {
        /// <summary>
        /// This constructor sets SmtpInfo to null explicitly; the four-argument one leaves it at
        /// the default for a reference property, which is also null.
        /// </summary>
        public MessageJobControl(string StationCode, string StationName, MessageJobType JobToDo)
            : base(JobToDo)
        {
            this.StationCode = StationCode;
            this.StationName = StationName;
            JobName = JobToDo.ToString();
            MessageToGo = new MessageInfo();
            SmtpInfo = null;
        }

        // --------------------------------------------------------------------------
        public MessageJobControl(string StationCode, string StationName, MessageJobType JobToDo, string JobName)
            : base(JobToDo)
        {
            this.StationCode = StationCode;
            this.StationName = StationName;
            this.JobName = JobName;
            MessageToGo = new MessageInfo();
        }

        public void Dispose()
        {
        }

        public string StationName
        {
            get;
            private set;
        }

        public string StationCode
        {
            get;
            private set;
        }

        public MessageInfo MessageToGo
        {
            get;
            private set;
        }

        public SenderInfo SmtpInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on first read and cached in _CRC16, whose initial -1 marks it as not yet
        /// computed. Later edits to the message or recipients do not change the cached value.
        /// Example for SendSMS: station "S1", subject "A", body "B" and one TO recipient with
        /// SmsEmail "e" and SmsPhone "p" give the string "S1SendSMSABep".
        /// </summary>
        public int CRC16
        {
            get
            {
                if (_CRC16 < 0)
                {
                    // Every job type contributes station code, job type name, subject and body;
                    // the switch then appends only the recipient data of its own kind.
                    string BackUpString = StationCode + JobToDo.ToString() + MessageToGo.Subject + MessageToGo.MsgBody;
                    switch (JobToDo)
                    {
                        case MessageJobType.SendEmail:
                            // Reading the list properties here creates empty lists if none
                            // existed; empty lists add nothing. Addresses are appended TO, then
                            // CC, then BCC, so moving an address between groups can change the
                            // string.
                            foreach (var email in MailRecipientList.ListTO)
                            {
                                BackUpString += email.Recipient.EmailAddress;
                            }
                            foreach (var email in MailRecipientList.ListCC)
                            {
                                BackUpString += email.Recipient.EmailAddress;
                            }
                            foreach (var email in MailRecipientList.ListBCC)
                            {
                                BackUpString += email.Recipient.EmailAddress;
                            }
                            break;
                        case MessageJobType.SendSMS:
                            // For SMS only the TO group counts; CC and BCC entries never affect
                            // the value.
                            foreach (SmsMessageJobRecipient sms in SmsRecipientList.ListTO)
                            {
                                BackUpString += sms.Recipient.SmsEmail;
                                BackUpString += sms.Recipient.SmsPhone;
                            }
                            break;
                        case MessageJobType.SendTwitter:
                            // The getter creates an empty recipient if none exists. A null
                            // RecipientName adds nothing, because string concatenation treats null
                            // as empty.
                            BackUpString += TwitterRecipient.RecipientName;
                            break;
                    }
                    // The result is stored, and the block above runs again only while _CRC16 is
                    // negative.
                    _CRC16 = DortevikCRC.CRC16(BackUpString);
                }
                return _CRC16;
            }
            private set
            {
                _CRC16 = value;
            }
        }

        /// <summary>
        /// The recipient lists and the recipient object below are created on first access, like the
        /// lists inside RecipientList.
        /// </summary>
        public RecipientList<EmailMessageJobRecipient> MailRecipientList
        {
            get
            {
                if (_MailRecipientList == null)
                {
                    _MailRecipientList = new RecipientList<EmailMessageJobRecipient>();
                }
                return _MailRecipientList;
            }
        }

        public RecipientList<SmsMessageJobRecipient> SmsRecipientList
        {
            get
            {
                if (_SmsRecipientList == null)
                {
                    _SmsRecipientList = new RecipientList<SmsMessageJobRecipient>();
                }
                return _SmsRecipientList;
            }
        }
        public TwitterRecipientInfo TwitterRecipient
        {
            get
            {
                if (_TwitterRecipient == null)
                {
                    _TwitterRecipient = new TwitterRecipientInfo();
                }
                return _TwitterRecipient;
            }
        }

        private RecipientList<EmailMessageJobRecipient> _MailRecipientList = null;
        private RecipientList<SmsMessageJobRecipient> _SmsRecipientList = null;
        private TwitterRecipientInfo _TwitterRecipient;
        /// <summary>
        /// -1 means the checksum has not been computed yet; see CRC16.
        /// </summary>
        private int _CRC16 = -1;
    }
    public class MessageResultControl : GenericThreadResultControl0000<MessageJobType, MessageJobControl>
    {
        public MessageResultControl(MessageJobType JobToDo, ThreadJobStatusType JobStatus,
                                   MessageJobControl JobCtrl)
            : base(JobToDo, JobStatus, JobCtrl)
        {

        }
        // --------------------------------------------------------------------------
        public MessageResultControl(MessageJobType JobToDo, string MsgString)
            : base(JobToDo, MsgString)
        {
            // A message-only result carries no job object.
            this.JobCtrl = null;
        }

    }
    public class MessageThreadArgumentControl
    {
        /// <summary>
        /// The display control is fixed when the argument object is built.
        /// </summary>
        public TextBoxBase DisplayCtrl
        {
            get;
            private set;
        }

        public MessageThreadArgumentControl(TextBoxBase DisplayCtrl)
        {
            this.DisplayCtrl = DisplayCtrl;
        }
    }

    public class MailThreadJobControl : GenericThreadJobControl0000<MailThreadJobType>
    {
        public NetWorkInfo NetWorkInfo;
        public SmtpJobInfo SmptJobInfo;

        // --------------------------------------------------------------------------
        public MailThreadJobControl(MailThreadJobType JobToDo)
            : base(JobToDo)
        {
            // Each new mail job starts with port 25 and SSL enabled; callers change these after
            // construction if needed.
            NetWorkInfo.IpPort = 25;
            SmptJobInfo.EnableSSL = true;
        }
    }

    public class MailThreadResultControl : GenericThreadResultControl0000<MailThreadJobType, MailThreadJobControl>
    {
        public MailThreadResultControl(MailThreadJobType JobToDo, ThreadJobStatusType JobStatus,
                                   MailThreadJobControl JobCtrl)
            : base(JobToDo, JobStatus, JobCtrl)
        {
            // The status-only form sets the message to an empty string; the four-argument form
            // passes its message on to the base instead.
            MsgString = string.Empty;
        }
        // --------------------------------------------------------------------------
        public MailThreadResultControl(MailThreadJobType JobToDo, ThreadJobStatusType JobStatus,
                                   MailThreadJobControl JobCtrl, string MsgString)
            : base(JobToDo, JobStatus, JobCtrl, MsgString)
        {
        }
        // --------------------------------------------------------------------------
        public MailThreadResultControl(MailThreadJobType JobToDo, string MsgString)
            : base(JobToDo, MsgString)
        {
            this.JobCtrl = null;
        }

    }

    /// <summary>
    /// DataBase Job
    /// </summary>
    public class DataBaseThreadJobControl : GenericThreadJobControl0000<DataBaseThreadJobType>
    {
        public DataTable Table;
        public ChannelProcessor ChannelRecordCtrl;
        /// <summary>
        /// Defaults for a new database job. Search option SearchUnReport, result -1 and failed-only
        /// reporting on; the table, channel fields and dates stay null or default until the caller
        /// fills them.
        /// </summary>
        public SearchOption SrhOption = SearchOption.SearchUnReport;
        public int SrhResult = -1;
        public bool OnlyReportFailedMessage = true;
        public string StationCode = string.Empty;
        public ChannelProcessorSet ChannelSet;
        public ChannelProcessor[] SelectedChannelList;
        public DateTime DateTimeValue1;
        public DateTime DateTimeValue2;
        // --------------------------------------------------------------------------
        public DataBaseThreadJobControl(DataBaseThreadJobType JobToDo)
            : base(JobToDo)
        {
        }
    }
    /// <summary>
    /// DataBase Job Result
    /// </summary>
    public class DataBaseThreadResultControl : GenericThreadResultControl0000<DataBaseThreadJobType, DataBaseThreadJobControl>
    {
        public DataBaseThreadResultControl(DataBaseThreadJobType JobToDo, ThreadJobStatusType JobStatus,
                                   DataBaseThreadJobControl JobCtrl)
            : base(JobToDo, JobStatus, JobCtrl)
        {
            MsgString = string.Empty;
        }
        // --------------------------------------------------------------------------
        public DataBaseThreadResultControl(DataBaseThreadJobType JobToDo, string MsgString)
            : base(JobToDo, MsgString)
        {
            // A message-only result carries no job object.
            this.JobCtrl = null;
        }

    }

    public class TerminalThreadBaseLogger0020 : TerminalThreadBase0010
    {
        #region IinitializeClass

        /// <summary>
        /// Binds each job type to its handler. RetrieveData and RetrieveDataAll share one handler,
        /// so an override must read the job control it receives to tell the two apart. The
        /// delegates bind to virtual methods, so the overrides in a subclass are what actually run.
        /// </summary>
        public TerminalThreadBaseLogger0020(object ParentCtrl)
            : base(ParentCtrl)
        {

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
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StartDevice, StartDevice));
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.StopDevice, StopDevice));
        }
        #endregion
        #region virtualFunction

        /// <summary>
        /// Every handler in this region returns true without touching the device or JobCtrl, so a
        /// registered job type that a subclass does not override reports success.
        /// </summary>
        protected virtual bool WakeUpLogger(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool InitRealTimeMode(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool PollRealTimeRecord(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool StopRealTimeMode(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool SetConfig(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool GetConfig(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool SetClock(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool GetClock(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool SetMode(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool GetMode(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool Calibrate(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool GetCalibrateStatus(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        /// <summary>
        /// Serves both retrieval job types registered above; the mode to honour is in
        /// JobCtrl.DataRetrievalJob.
        /// </summary>
        protected virtual bool RetrieveData(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool ParsingData(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool ClearData(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool RetrieveAlarm(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool ParsingAlarm(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;
            return IsDone;
        }

        protected virtual bool ClearAlarm(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool StartDevice(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }

        protected virtual bool StopDevice(ThreadJobControl JobCtrl)
        {
            bool IsDone = true;

            return IsDone;
        }
        #endregion

        #region AccessFunction
        /// <summary>
        /// A plain stored value; nothing in this class reads it.
        /// </summary>
        public LoggerModelType LoggerType
        {
            get
            {
                return _LoggerType;
            }
            set
            {
                _LoggerType = value;
            }
        }
        #endregion
        #region MemberVariable
        private LoggerModelType _LoggerType;
        #endregion
    }

    public class TerminalThreadSMS0020 : TerminalThreadBase0010
    {
        #region IinitializeClass

        public TerminalThreadSMS0020(object ParentCtrl)
            : base(ParentCtrl)
        {

            // Only SendSMS is registered on this terminal, so it runs no other job type. The three
            // timing values are passed through unchanged.
            SetDefaultTerminalTimeInfo(50, 3000, 500);
            RegisterThreadJob(new JobRegisterControl(ThreadJobType.SendSMS, SendSMS));
        }
        /// <summary>
        /// Swaps each adjacent pair of characters, the digit order used for addresses in an SMS
        /// PDU. "0912345678" becomes "9021436587". Because the loop runs Length / 2 times, an
        /// odd-length number loses its last character: "123" gives "21".
        /// </summary>
        private string PhoneToDial(string PhoneNumber)
        {
            StringBuilder PhoneToGo = new StringBuilder();
            for (int i = 0; i < PhoneNumber.Length / 2; i++)
            {
                PhoneToGo.Append(PhoneNumber[i * 2 + 1]);
                PhoneToGo.Append(PhoneNumber[i * 2]);
            }
            return PhoneToGo.ToString();
        }

        /// <summary>
        /// Encodes the text as UTF-16 big-endian and writes each byte as two uppercase hex digits.
        /// Length receives the number of UTF-16 code units, so a character outside the basic plane
        /// counts as two. "Hi" gives bytes 00 48 00 69, the string "00480069" and Length 2.
        /// </summary>
        private string MessageToGo(string Text, ref int Length)
        {
            byte[] TextByte = System.Text.Encoding.BigEndianUnicode.GetBytes(Text);
            StringBuilder TextToGo = new StringBuilder();
            for (int i = 0; i < TextByte.Length; i++)
            {
                TextToGo.Append(TextByte[i].ToString("X2"));
            }
            Length = TextByte.Length / 2;
            return TextToGo.ToString();
        }

        protected virtual bool SendSMS(ThreadJobControl JobCtrl)
        {
            bool IsDone = false;
            // The cast runs before the try block, so a DataTag of another type throws to the
            // caller instead of being shown here. SendOutCharWait has not been changed yet at that
            // point.
            SmsMessageType SmsInfo = (SmsMessageType)JobCtrl.DataTag;

            // The delay is raised to at least 50 for this job only. The finally block restores it
            // even after an exception, so a setting of 20 becomes 50 while sending and 20 again
            // afterwards.
            int SendOutCharWaitBackUp = TerminalCtrl.SendOutCharWait;
            TerminalCtrl.SendOutCharWait = Math.Max(TerminalCtrl.SendOutCharWait, 50);
            try
            {
                int MessageLength = 0;
                string PhoneNumber = PhoneToDial(SmsInfo.Recipient);
                string MsgToGo = MessageToGo(SmsInfo.Text, ref MessageLength);
                // The byte count is twice the code-unit count, and it is written as two hex
                // digits, so "Hi" gives 4, written "04".
                int SmsMessageByteLength = MessageLength * 2;
                // The PDU is fixed hex text, then the swapped number, more fixed hex text, the
                // length byte and the hex-encoded message, in that order.
                string AtMessage = "0011000A81" + PhoneNumber + "0008A7" + SmsMessageByteLength.ToString("X2") + MsgToGo;

                // The return value is discarded, so this step can never fail the job.
                TerminalCtrl.TalkToLogger(CtrlString.ESC + CtrlString.ESC, false, PortRecordingType.ByteCircularArray);

                // Each step runs only if the previous one succeeded. AT must answer OK, AT+CMGS
                // must answer the ">" prompt, and the PDU ended by Ctrl-Z must answer OK. Any
                // failure skips the remaining steps and returns false.
                IsDone = TerminalCtrl.TalkToLogger("AT" + CtrlString.CR, "OK", ActiveTimeInfo.WaitFirstByte, ActiveTimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);

                if (IsDone)
                {
                    // The length sent with AT+CMGS is the message byte count plus 13; "Hi" gives 4
                    // + 13 = 17.
                    int AtCmdLength = (MessageLength * 2) + 13;
                    IsDone = TerminalCtrl.TalkToLogger("AT+CMGS=" + AtCmdLength.ToString() + CtrlString.CR, ">", ActiveTimeInfo.WaitFirstByte,
                                                        ActiveTimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);
                }
                if (IsDone)
                {
                    // The final reply gets three times the usual first-byte wait; the wait between
                    // later bytes is unchanged.
                    IsDone = TerminalCtrl.TalkToLogger(AtMessage + "\u001A", "OK", ActiveTimeInfo.WaitFirstByte * 3,
                                                        ActiveTimeInfo.WaitNextByte, PortRecordingType.ByteCircularArray);
                }
            }
            catch (Exception ExpMsg)
            {
                // An exception makes the job return false after ShowException is called; it is not
                // rethrown.
                IsDone = false;
                AccessoryLibrary.ShowException(ExpMsg);
            }
            finally
            {
                TerminalCtrl.SendOutCharWait = SendOutCharWaitBackUp;
            }

            return IsDone;
        }
        #endregion
    }
}
