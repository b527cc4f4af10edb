using System;
using System.Collections.Generic;
using System.Management;

namespace ClassLibraryBase
{
    /// <summary>
    /// Look-ups through WMI (System.Management).
    /// </summary>
    public static class ManagementObjectUtility
    {
        /// <summary>
        /// The Windows accounts that Win32_UserAccount lists (local and, on a domain member,
        /// domain accounts). Callers run this on a worker thread, so a failure of WMI is written to the
        /// diagnostic log (no dialog from this thread) and the accounts read so far are returned.
        /// </summary>
        public static List<WindowsUserObject> GetWindowsUserList()
        {
            List<WindowsUserObject> UserList = new List<WindowsUserObject>();
            try
            {
                using (ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT * FROM Win32_UserAccount"))
                    foreach (ManagementBaseObject UserAccount in Searcher.Get())
                        UserList.Add(new WindowsUserObject(UserAccount));
            }
            catch (Exception e)
            {
                DiagnosticLog.WriteLine("Windows user list: " + e.Message);
                DiagnosticLog.Flush();
            }
            return UserList;
        }
    }
}
