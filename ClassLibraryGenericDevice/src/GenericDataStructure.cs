/*
 * Holds the small data types shared by mail, SMS and Modbus work: job kinds, plain value structs
 * and status codes.
 */
using System;
using ClassLibraryBase;

namespace ClassLibraryGenericDevice
{
    public enum MailThreadJobType
    {
        None = 0,
        StopThreadLoop,
        SendMail,
        RetrieveMail,
    }

    /// <summary>
    /// All fields are public and set one by one; because this is a struct, an unset string field is
    /// null.
    /// </summary>
    public struct SmtpJobInfo
    {
        public bool EnableSSL;
        public string Subject;
        public string Sender;
        public string SendTo;
        public string CC;
        public string BCC;
        public string Attachment;
        public string Body;
    }

    public struct SmsMessageType
    {
        public string Recipient;
        public string Text;
    }

    public enum SmsJobStatusType
    {
        None = 0,
        Processing,
        JobDone,
        JobFailed
    }

    /// <summary>
    /// The values 3 and 4 equal the Modbus function codes for reading holding registers and input
    /// registers, so the value can be cast straight into a request.
    /// </summary>
    public enum ModBusRegisterType
    {
        None = 0,
        HoldingRegister = 3,
        InputRegister = 4,
    }

    public enum ModBusRegisterValueType
    {
        /// <summary>
        /// UInt16 is zero, so it is the type an unset value takes.
        /// </summary>
        UInt16 = 0,
        UInt32,
        Single32,
        Int16,
        Int32,
        String
    }

    /// <summary>
    /// Lists the outcomes of one Modbus exchange, covering address, function code and CRC
    /// mismatches, exception replies, timeouts, port errors and successful reads or writes.
    /// </summary>
    public enum DortevikModBusStatusType
    {
        None = 0,
        SlaveAddressNotMatch,
        FunctionCodeNotMatch,
        CrcError,
        ModBusException,
        TimeOut,
        WriteSuccessful,
        ReadSuccessful,
        ReadFunctionCodeError,
        PortError,
    }
}
