/*
 * Lists the kinds of job a message thread handles: mail, SMS and Twitter posts.
 */
using System.Runtime.CompilerServices;
using ClassLibraryBase;
using ClassLibraryCloudProcessors;

namespace ClassLibraryGenericDevice
{
    public enum MessageJobType
    {
        None = 0,
        StopThreadLoop,
        ClearQueue,
        SendEmail, SendSMS, SendTwitter
    }
}
