using System;
using System.Collections.Generic;
using System.Management;
using System.Text;

namespace ClassLibraryBase
{
    /// <summary>
    /// One Windows account, as WMI's Win32_UserAccount lists it or as a user types it in
    /// (domain and account name only). ToString gives "DOMAIN\account", the form a SQL Server
    /// login for the account takes.
    /// </summary>
    public class WindowsUserObject
    {
        public enum PropertyNameType
        {
            AccountName,
            Domain,
            NTFullName,
            Description,
            SID,
            Disabled,
        }

        private Dictionary<PropertyNameType, string> Properties = new Dictionary<PropertyNameType, string>();

        public WindowsUserObject(string Domain, string AccountName)
        {
            Properties[PropertyNameType.Domain] = Domain;
            Properties[PropertyNameType.AccountName] = AccountName;
        }

        /// <summary>
        /// Takes the properties of a Win32_UserAccount instance. NTFullName is the full name, or
        /// the description where no full name is set, so the built-in accounts (whose
        /// description starts "Built-in account") can be told apart by it.
        /// </summary>
        public WindowsUserObject(ManagementBaseObject UserAccount)
            : this(Convert.ToString(UserAccount["Domain"]), Convert.ToString(UserAccount["Name"]))
        {
            string FullName = Convert.ToString(UserAccount["FullName"]);
            string Description = Convert.ToString(UserAccount["Description"]);
            Properties[PropertyNameType.NTFullName] = string.IsNullOrEmpty(FullName) ? Description : FullName;
            Properties[PropertyNameType.Description] = Description;
            Properties[PropertyNameType.SID] = Convert.ToString(UserAccount["SID"]);
            Properties[PropertyNameType.Disabled] = Convert.ToString(UserAccount["Disabled"]);
        }

        /// <summary>
        /// The property's text, or an empty string when the account does not have it.
        /// </summary>
        public string GetProperty(PropertyNameType PropertyName)
        {
            string Value;
            if (Properties.TryGetValue(PropertyName, out Value) && Value != null)
                return Value;
            return string.Empty;
        }

        public string GetDomainUserName()
        {
            return GetProperty(PropertyNameType.Domain) + @"\" + GetProperty(PropertyNameType.AccountName);
        }

        /// <summary>
        /// One "Name: value" line for each property the account has.
        /// </summary>
        public string GetPropertyString()
        {
            StringBuilder Text = new StringBuilder();
            foreach (PropertyNameType Name in Enum.GetValues(typeof(PropertyNameType)))
                if (Properties.ContainsKey(Name))
                    Text.AppendLine(Name.ToString() + ": " + GetProperty(Name));
            return Text.ToString();
        }

        public override string ToString()
        {
            return GetDomainUserName();
        }
    }
}
