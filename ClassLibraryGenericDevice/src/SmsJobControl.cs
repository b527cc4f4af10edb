/*
 * Holds one SMS send request: port, baud rate, recipient, text, an ID and the remaining attempt
 * count. The copy constructor carries Retry over, so a re-queued copy keeps counting down.
 */
namespace ClassLibraryGenericDevice
{
    public class SmsJobControl
    {
        public string PortName = string.Empty;
        public int BaudRate = 9600;
        public string PhoneNumber = string.Empty;
        public string Text = string.Empty;

        public int Retry = 3;
        public string ID = string.Empty;

        public SmsJobControl(
            string PortName,
            int BaudRate,
            string PhoneNumber,
            string ID,
            string Text,
            int Retry)
        {
            // Port, number and text are trimmed, but the ID is not, so a null argument for any of
            // the three throws here.
            this.PortName = PortName.Trim();
            this.BaudRate = BaudRate;
            this.PhoneNumber = PhoneNumber.Trim();
            this.Text = Text.Trim();
            this.ID = ID;
            this.Retry = Retry;
        }

        public SmsJobControl(SmsJobControl Job)
        {
            PortName = Job.PortName.Trim();
            BaudRate = Job.BaudRate;
            PhoneNumber = Job.PhoneNumber.Trim();
            Text = Job.Text.Trim();
            ID = Job.ID;
            Retry = Job.Retry;
        }
    }
}
