/*
 * Static helpers that record a company and project name, create matching keys under
 * HKEY_LOCAL_MACHINE\SOFTWARE, and read and write per-project settings. Reads consult both the
 * registry and a shared Registry.INI file, and a non-blank INI value takes precedence. Writes
 * through the public setters go only to that INI file, whose section names are the registry paths
 * with separators turned into dots. RegisterProject must run first, because the project getter and
 * setter build their path from the names it stores. Registry failures are swallowed and become
 * null or false results rather than exceptions.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public sealed class RegistryLibrary
    {
        /// <summary>
        /// 註冊檔名, 用於設定檔放置在部商店情況
        /// </summary>
        private const string RegistryIniFileName = "Registry.INI";

        /// <summary>
        /// One controller shared by every call; each read and write reloads the file first, so
        /// changes saved since the previous access are seen.
        /// </summary>
        static AsciiBiSourceIniControl RegistryIniCtrl = new AsciiBiSourceIniControl(RegistryIniFileName);


        /// <summary>
        /// The only constructor is private, so no instances can be created from outside and all use
        /// goes through the static members.
        /// </summary>
        private RegistryLibrary()
        {
            ProjectRegistered = false;
            CompanyNameReg = string.Empty;
            ProjectNameReg = string.Empty;
            ProjectTitleReg = string.Empty;
        }

        /// <summary>
        /// Becomes true after the first RegisterProject call, even when key creation failed, and
        /// blocks later registrations.
        /// </summary>
        public static bool ProjectRegistered { get; private set; }

        public static string CompanyNameReg { get; private set; }

        public static string ProjectNameReg { get; private set; }

        public static string ProjectTitleReg { get; private set; }

        /// <summary>
        /// 進行專案登錄, 若是再次登錄則不進行任何動作
        /// </summary>
        /// <param name="CompanyName">公司名稱</param>
        /// <param name="ProjectName">專案名稱</param>
        /// <param name="ProjectTitle">專案標題名稱</param>
        /// <param name="DataBaseType">使用的資料庫型態</param>
        /// <param name="OnLineArgs">由上層傳來的命令參數statement</param>
        public static void RegisterProject(string CompanyName, string ProjectName, string ProjectTitle, ProjectDataBase DataBaseType, string[] OnLineArgs)
        {
            // The title is assigned on every call, even when the inner call returned early because
            // a project was already registered.
            RegisterProject(CompanyName, ProjectName, DataBaseType, OnLineArgs);

            ProjectTitleReg = ProjectTitle;
        }

        /// <summary>
        /// 進行專案登錄, 若是再次登錄則不進行任何動作
        /// </summary>
        /// <param name="CompanyName">公司名稱</param>
        /// <param name="ProjectName">專案名稱</param>
        /// <param name="DataBaseType">使用的資料庫型態</param>
        /// <param name="OnLineArgs">由上層傳來的命令參數statement</param>
        public static void RegisterProject(string CompanyName, string ProjectName, ProjectDataBase DataBaseType, string[] OnLineArgs)
        {
            // Stored before the registration check, so each call replaces the arguments even after
            // the first registration.
            AccessoryLibrary.OnLineArgs = OnLineArgs;

            if (ProjectRegistered) return;

            RegistryKey HKLM = null;
            RegistryKey Company = null;
            RegistryKey Project = null;

            // Opening SOFTWARE with Editable also adds an access rule for the current user; any
            // null key along the way skips the nested creation without stopping registration.
            HKLM = OpenRegKey("SOFTWARE", true);

            if (HKLM != null)
            {
                Company = CreateSubKey(HKLM, CompanyName);
                if (Company != null)
                {
                    Project = CreateSubKey(Company, ProjectName);
                    if (Project != null)
                    {
                        Project.Close();
                    }

                    Company.Close();
                }

                HKLM.Close();
            }

            CompanyNameReg = CompanyName;
            ProjectNameReg = ProjectName;

            ProjectRegistered = true;

            // Goes through SetProjectRegistryValue, so the database type lands in the INI file:
            // with names "C1" and "P1" the section is "SOFTWARE.C1.P1" and the key is
            // "DataBaseType".
            SetProjectRegistryValue("DataBaseType", DataBaseType.ToString(), RegistryValueKind.String);
        }

        /// <summary>
        /// 由專案資訊中取得資料
        /// </summary>
        /// <param name="ItemName">執行程式名稱, 若是ItemName為空字串或Null則取得預設檔</param>
        /// <returns>執行程式路徑</returns>
        public static object GetProjectRegistryValue(string ItemName)
        {
            // Builds the same path as SetProjectRegistryValue, so a value set there is found here
            // under the INI section derived from that path.
            return GetRegistryItemValue(@"SOFTWARE\" + CompanyNameReg + @"\" + ProjectNameReg, ItemName);
        }

        public static bool SetProjectRegistryValue(string ItemName, object ItemValue, RegistryValueKind ValueKind)
        {
            return SetRegistryItemValue(@"SOFTWARE\" + CompanyNameReg + @"\" + ProjectNameReg, ItemName, ItemValue, ValueKind);
        }

        /// <summary>
        /// 取得註冊表中的項目設定值
        /// </summary>
        /// <param name="Path">目錄位置</param>
        /// <param name="ItemName">項目名稱</param>
        /// <returns>回應設定值</returns>
        public static object GetRegistryItemValue(string Path, string ItemName)
        {
            object RegValue = null;
            object IniValue = null;

            // The registry key is opened without write access and closed right after the value is
            // read; a missing key leaves RegValue null.
            RegistryKey Key = OpenRegKey(Path, false);

            if (Key != null)
            {
                RegValue = GetRegistryItemValue(Key, ItemName);
                Key.Close();
            }

            // 將註冊表的/與\取代成.
            Path = Path.Replace('\\', '.').Replace('/', '.');

            RegistryIniCtrl.LoadFromFile();

            IniValue = RegistryIniCtrl.PopIniRecord(Path, ItemName);

            // An INI value that is null, empty or only whitespace falls back to the registry
            // value, which may itself be null; for example "  " in the INI returns whatever HKLM
            // holds.
            if (IniValue != null && !string.IsNullOrEmpty(IniValue.ToString().Trim()))
            {
                return IniValue;
            }
            else
            {
                return RegValue;
            }
        }

        /// <summary>
        /// Writes only to the INI section derived from Path, reloading and saving the whole file
        /// around the change, and always returns true.
        /// </summary>
        public static bool SetRegistryItemValue(string Path, string ItemName, object ItemValue, RegistryValueKind ValueKind)
        {
            bool Result;

            // 將註冊表的/或取代成.
            Path = Path.Replace('\\', '.').Replace('/', '.');

            RegistryIniCtrl.LoadFromFile();

            RegistryIniCtrl.PushIniRecord(Path, ItemName, ItemValue);

            RegistryIniCtrl.SaveToFile();

            Result = true;

            return Result;
        }

        /// <summary>
        /// Every exception yields null, so a missing value and an unreadable or closed key look the
        /// same to callers.
        /// </summary>
        private static object GetRegistryItemValue(RegistryKey Key, string ItemName)
        {
            object Value;

            try
            {
                Value = Key.GetValue(ItemName);
            }
            catch (ObjectDisposedException)
            {
                Value = null;
            }
            catch (UnauthorizedAccessException)
            {
                Value = null;
            }
            catch (System.Security.SecurityException)
            {
                Value = null;
            }
            catch (IOException)
            {
                Value = null;
            }
            catch
            {
                Value = null;
            }

            return Value;
        }

        /// <summary>
        /// Returns true only when SetValue completes; every exception, including the IOException
        /// case, leaves the result false.
        /// </summary>
        private static bool SetRegistryItemValue(RegistryKey Key, string ItemName, object ItemValue, RegistryValueKind ValueKind)
        {
            bool Result = false;
            try
            {
                Key.SetValue(ItemName, ItemValue, ValueKind);
                Result = true;
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (IOException)
            {
                // 一般是存取範圍錯誤或存取位置為不存在或不允許
                // 不進行任何錯誤動作, 因會影響使用者作業
                // 但也不允許進行存取, 因為不知道可以允許是否安全
            }
            catch
            {
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Opens the subkey if it already exists or creates it, with read/write access to its
        /// subtree; any exception returns null.
        /// </summary>
        private static RegistryKey CreateSubKey(RegistryKey ParentKey, string SubKeyName)
        {
            RegistryKey Key = null;

            try
            {
                Key = ParentKey.CreateSubKey(SubKeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);
            }
            catch (ArgumentNullException)
            {
                Key = null;
            }
            catch (System.Security.SecurityException)
            {
                Key = null;
            }
            catch (ArgumentException)
            {
                Key = null;
            }
            catch (ObjectDisposedException)
            {
                Key = null;
            }
            catch (UnauthorizedAccessException)
            {
                Key = null;
            }
            catch (IOException)
            {
                Key = null;
            }
            catch
            {
                Key = null;
            }

            return Key;
        }

        /// <summary>
        /// Lists the path and, for each access rule with identities resolved as NTAccount, its
        /// identity, type, rights, inheritance, propagation and inherited flag, then shows the list
        /// in a message box and returns the user's choice.
        /// </summary>
        private static DialogResult ShowRegistrySecurity(string Path, RegistrySecurity RS)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(Path);
            builder.AppendLine();
            foreach (RegistryAccessRule rule in
                RS.GetAccessRules(true, true, typeof(NTAccount)))
            {
                builder.AppendLine(
                    "        User: " + rule.IdentityReference.ToString());
                builder.AppendLine(
                    "        Type: " + rule.AccessControlType.ToString());
                builder.AppendLine(
                    "      Rights: " + rule.RegistryRights.ToString());
                builder.AppendLine(
                    " Inheritance: " + rule.InheritanceFlags.ToString());
                builder.AppendLine(
                    " Propagation: " + rule.PropagationFlags.ToString());
                builder.AppendLine(
                    "   Inherited? " + rule.IsInherited.ToString());
                builder.AppendLine();
            }
            return MessageBox.Show(builder.ToString(), "Current Access Rules:");
        }

        /// <summary>
        /// Both branches open the HKLM subkey without write access; with Editable the key's access
        /// list is also extended and written back, and any exception, including one from that
        /// update, returns null.
        /// </summary>
        private static RegistryKey OpenRegKey(string KeyName, bool Editable)
        {

            RegistryKey Key = null;

            try
            {
                if (Editable)
                {
                    Key = Registry.LocalMachine.OpenSubKey(KeyName, false);
                    if (Key != null)
                    {
                        RegistrySecurity rs = Key.GetAccessControl();
                        // The account is written as domain and user name joined by a backslash,
                        // both taken from the process environment.
                        string user_name = Environment.UserDomainName + "\\" +
                            Environment.UserName;
                        // Grants that account query, set, create-subkey, enumerate, notify and
                        // read-permission rights as an allow rule inherited by child keys.
                        rs.AddAccessRule(new RegistryAccessRule(user_name,
                            RegistryRights.QueryValues | RegistryRights.SetValue |
                            RegistryRights.CreateSubKey | RegistryRights.EnumerateSubKeys |
                            RegistryRights.Notify | RegistryRights.ReadPermissions,
                            InheritanceFlags.ContainerInherit,
                            PropagationFlags.None, AccessControlType.Allow));
                        Key.SetAccessControl(rs);
                    }
                }
                else
                {
                    Key = Registry.LocalMachine.OpenSubKey(KeyName, false);
                }
            }
            catch (UnauthorizedAccessException)
            {
                Key = null;
            }
            catch (ArgumentNullException)
            {
                Key = null;
            }
            catch (ArgumentException)
            {
                Key = null;
            }
            catch (ObjectDisposedException)
            {
                Key = null;
            }
            catch (System.Security.SecurityException)
            {
                Key = null;
            }
            catch
            {
                Key = null;
            }

            return Key;
        }

    }
}
