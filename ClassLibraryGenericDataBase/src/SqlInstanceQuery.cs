using System;
using System.Collections.Generic;
using System.Management;

namespace ClassLibraryGenericDataBase
{
    /// <summary>
    /// Finds the SQL Server instances of this computer through WMI: each installed SQL Server
    /// version has a ComputerManagement namespace under root\Microsoft\SqlServer. Without WMI or
    /// without SQL Server the look-up throws; the caller (SqlInstanceControl.Init) catches it.
    /// </summary>
    public static class SqlInstanceQuery
    {
        private const string SqlServerNamespace = @"root\Microsoft\SqlServer";
        /// <summary>
        /// SqlServiceType of the database engine service.
        /// </summary>
        private const int DataBaseEngineService = 1;

        public static List<SqlInstanceInfo> EnumerateSQLInstances()
        {
            List<SqlInstanceInfo> InstanceList = new List<SqlInstanceInfo>();
            ManagementClass NamespaceClass = new ManagementClass(new ManagementScope(SqlServerNamespace), new ManagementPath("__NAMESPACE"), null);
            foreach (ManagementObject Namespace in NamespaceClass.GetInstances())
            {
                string NamespaceName = Namespace["Name"].ToString();
                if (!NamespaceName.StartsWith("ComputerManagement", StringComparison.OrdinalIgnoreCase))
                    continue;
                string Scope = SqlServerNamespace + @"\" + NamespaceName;
                ManagementObjectSearcher Services = new ManagementObjectSearcher(Scope,
                    "SELECT ServiceName FROM SqlService WHERE SQLServiceType = " + DataBaseEngineService);
                foreach (ManagementObject Service in Services.Get())
                {
                    SqlInstanceInfo Info = new SqlInstanceInfo();
                    Info.ServiceName = Service["ServiceName"].ToString();
                    // A newer SQL Server's namespace lists the older instances too: keep each once.
                    if (InstanceList.Exists(Item => Item.ServiceName == Info.ServiceName))
                        continue;
                    // The default instance runs as MSSQLSERVER, a named one as MSSQL$<name>.
                    int Dollar = Info.ServiceName.IndexOf('$');
                    Info.InstanceName = Dollar < 0 ? Info.ServiceName : Info.ServiceName.Substring(Dollar + 1);
                    Info.Version = GetAdvancedProperty(Scope, Info.ServiceName, "VERSION");
                    Info.Edition = GetAdvancedProperty(Scope, Info.ServiceName, "SKUNAME");
                    InstanceList.Add(Info);
                }
            }
            return InstanceList;
        }

        private static string GetAdvancedProperty(string Scope, string ServiceName, string PropertyName)
        {
            ManagementObjectSearcher Searcher = new ManagementObjectSearcher(Scope,
                "SELECT PropertyStrValue FROM SqlServiceAdvancedProperty WHERE SQLServiceType = " + DataBaseEngineService +
                " AND PropertyName = '" + PropertyName + "' AND ServiceName = '" + ServiceName + "'");
            foreach (ManagementObject Property in Searcher.Get())
                return Convert.ToString(Property["PropertyStrValue"]);
            return string.Empty;
        }
    }
}
