/*
 * Lazily builds a process-wide list of SMS providers from SmsProvider.INI on first access, and
 * returns the same list on every later access.
 */
using System;
using System.Collections.Generic;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
    public class SmsProviderDataControl
    {
        static string ProviderINIname = "SmsProvider.INI";
        static List<SmsProviderCmp> _ProviderList = new List<SmsProviderCmp>();
        public static List<SmsProviderCmp> ProviderList
        {
            get
            {
                // The built-in Custom entry is always added, so after the first access the count
                // is never zero again and the file is read once. The list is returned by
                // reference, so a caller that clears it makes the next access reload.
                if (_ProviderList.Count == 0)
                {
                    AsciiBiSourceIniControl IniControl = new AsciiBiSourceIniControl(ProviderINIname);
                    IniControl.LoadFromFile();

                    _ProviderList.Add(new SmsProviderCmp("Custom", "", "Enter Email Address Manually"));

                    // Sections are named "0" to "999". An index with a blank Company is skipped,
                    // so the numbering may have gaps.
                    for (int Index = 0; Index < 1000; Index++)
                    {
                        string Company = IniControl.PopIniRecord(Index.ToString(), IniTag.Company.ToString(), string.Empty);
                        if (string.IsNullOrWhiteSpace(Company))
                        {
                            continue;
                        }

                        string MailHost = IniControl.PopIniRecord(Index.ToString(), IniTag.MailHost.ToString(), string.Empty);
                        string Description = IniControl.PopIniRecord(Index.ToString(), IniTag.Description.ToString(), string.Empty);

                        _ProviderList.Add(new SmsProviderCmp(Company, MailHost, Description));
                    }

                    IniControl.SaveToFile();
                }

                return _ProviderList;
            }
        }

        private enum IniTag
        {
            Company,
            MailHost,
            Description,
        }
    }
}
