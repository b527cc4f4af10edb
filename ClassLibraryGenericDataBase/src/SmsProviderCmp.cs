/*
 * Holds one SMS gateway provider entry and builds a provider address by appending its mail host to
 * a phone number.
 */
using System;

namespace ClassLibraryGenericDataBase
{
    public class SmsProviderCmp
    {
        public string Company;
        public string MailHost;
        public string Description;

        public SmsProviderCmp(string Company, string MailHost, string Description)
        {
            this.Company = Company.Trim();
            this.MailHost = MailHost.Trim();
            this.Description = Description.Trim();

            // A nonblank host gets a leading @ if it lacks one. A blank host stays empty, so
            // GetSmsEmail then returns only the phone number.
            if (!string.IsNullOrWhiteSpace(this.MailHost) && this.MailHost[0] != '@')
            {
                this.MailHost = "@" + this.MailHost; // start with @
            }
        }

        public string GetSmsEmail(string PhoneNumber)
        {
            return PhoneNumber + MailHost;
        }

        // for ComboBox display
        public override string ToString()
        {
            return Company;
        }
    }
}
