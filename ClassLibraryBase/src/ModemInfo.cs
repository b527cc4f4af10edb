/*
 * Modem dialing settings: an init string, a dial command, a switch-port string, and a phone number
 * with a flag for whether to dial it. Both constructors use the same fixed init and dial strings
 * and leave SwitchPort empty.
 */
using System;

namespace ClassLibraryBase
{
    public struct ModemInfo
    {
        public string ModemInitString;
        public string DialPhoneCmd;
        public string SwitchPort;

        private string _PhoneNumber;
        public string PhoneNumber
        {
            get
            {
                // The field is null in a default struct, so reads then return an empty string;
                // writes trim and map null to empty.
                if(_PhoneNumber != null)
                    return _PhoneNumber;
                else
                    return string.Empty;
            }
            set
            {
                if(value != null)
                    _PhoneNumber = value.Trim();
                else
                    _PhoneNumber = string.Empty;
            }
        }
        private bool _DialPhoneNumber;
        public bool DialPhoneNumber
        {
            get
            {
                // Reports dialing only when the flag is set and a number is present; flag true
                // with an empty number gives false.
                if(_DialPhoneNumber && !string.IsNullOrEmpty(PhoneNumber))
                    return true;
                else
                    return false;
            }
            set
            {
                _DialPhoneNumber = value;
            }
        }

        public ModemInfo(object Dummy)
        {
            _PhoneNumber = string.Empty;
            _DialPhoneNumber = false;

            ModemInitString = "ATE1V1";
            DialPhoneCmd = "ATDT";
            SwitchPort = string.Empty;
        }

        public ModemInfo(string PhoneNumber, bool DialPhoneNumber)
        {
            _PhoneNumber = string.Empty;
            _DialPhoneNumber = false;

            // This assigns the parameter, which shadows the property. A null number throws here; a
            // blank one leaves the number empty and dialing off.
            PhoneNumber = PhoneNumber.Trim();
            if(string.IsNullOrEmpty(PhoneNumber) == false)
            {
                _PhoneNumber = PhoneNumber;
                _DialPhoneNumber = DialPhoneNumber;
            }

            ModemInitString = "ATE1V1";
            DialPhoneCmd = "ATDT";
            SwitchPort = string.Empty;
        }
    }
}
