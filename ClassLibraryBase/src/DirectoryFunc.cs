/*
 * Resolves and creates the program's folders and offers small file-name helpers. GetProjectFolder
 * builds special folder, root part and optional SubFolder. The root part depends on the global
 * FuncVersionID switch, and by default each level is created through CheckFolderExists. The data,
 * ini, diagnostic, output, backup and template accessors all go through it. Nothing is cached, so
 * each property read recomputes the path and may touch the file system. Changes to FuncVersionID
 * or the default root folders apply on the next read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace ClassLibraryBase
{
    public sealed class DirectoryFunc
    {
        /// <summary>
        /// Private; all members are static.
        /// </summary>
        private DirectoryFunc()
        {
        }
        /// <summary>
        /// 開啟指定目錄
        /// </summary>
        /// <param name="FolderName"></param>
        public static void OpenFolderInExplorer(string FolderName)
        {
            // Does nothing when the folder does not exist.
            if(Directory.Exists(FolderName))
                Process.Start(FolderName);
        }
        /// <summary>
        /// Open file with default application
        /// </summary>
        /// <param name="FileName"></param>
        public static void OpenFileWithDefaultAPP(string FileName)
        {
            // Does nothing when the file does not exist.
            if(File.Exists(FileName))
                Process.Start(FileName);
        }
        /// <summary>
        /// Filled by the first IsValidFileName call; FixFileName reads it only after that call.
        /// </summary>
        private static char[] InvalidFileNameChars = null;
        /// <summary>
        /// Check File Name
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
		public static bool IsValidFileName(string FileName)
        {
            if(InvalidFileNameChars == null)
                InvalidFileNameChars = Path.GetInvalidFileNameChars();

            // False for null, empty or whitespace-only names, and for any name containing a
            // character from Path.GetInvalidFileNameChars.
            return (!string.IsNullOrWhiteSpace(FileName) && FileName.IndexOfAny(InvalidFileNameChars) < 0);
        }

        /// <summary>
        /// Filled by the first IsValidPathName call.
        /// </summary>
        private static char[] InvalidPathChars = null;
        /// <summary>
        /// Check path
        /// </summary>
        /// <param name="PathName"></param>
        /// <returns></returns>
        public static bool IsValidPathName(string PathName)
        {
            if(InvalidPathChars == null)
                InvalidPathChars = Path.GetInvalidPathChars();

            return (!string.IsNullOrWhiteSpace(PathName) && PathName.IndexOfAny(InvalidPathChars) < 0);
        }
        /// <summary>
        /// Correct path / file name
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static string FixFileName(string FileName)
        {
            // FileName must not be null. The replacement loop runs only after IsValidFileName has
            // filled InvalidFileNameChars; e.g. "a:b?.txt" becomes "a_b_.txt". A name that trims
            // to empty fails the check, has nothing to replace and comes back empty.
            FileName = FileName.Trim();
            if(!IsValidFileName(FileName))
                for(int i = 0; i < InvalidFileNameChars.Length; i++)
                    FileName = FileName.Replace(InvalidFileNameChars[i], '_');

            return FileName;
        }
        /// <summary>
        /// 確保目錄存在，及建立新目錄
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <returns></returns>
        public static bool CheckFolderExists(string FolderPath)
        {
            // True when the folder already exists or was created; false only when CreateDirectory
            // throws.
            if(!Directory.Exists(FolderPath))
                try
                {
                    Directory.CreateDirectory(FolderPath);
                    return true;
                }
                catch
                {
                    return false;
                }
            return true;
        }
        /// <summary>
        /// 用來處理不同版本軟體的參數及資料檔名，建議在編寫軟體時，根據需求選定作用
        /// Legacy             : 預設版本，通常是舊版本，所有資料檔案都是型成在軟體所在目錄下，這是為了讓軟體執行單元能獨立執行，不需要安裝即可執行。
        /// UnderCompanyName   : 防止檔案衝突，將資料檔安放在依公司名稱成立的目錄下，可能是C:\ProgramData或C:\Users\(UserName)\AppData\Local
        /// </summary>
        public enum VersionID : Int32
        {
            /// <summary>
            /// Folders sit directly under the special folder in one named
            /// AccessoryLibrary.ProjectRootDataFolderName.
            /// </summary>
            Legacy,
            UnderCompanyName,
            /// <summary>
            /// Resolved exactly like UnderCompanyName by _LowGetProjectFolder.
            /// </summary>
            Rev0_9
        }
        /// <summary>
        /// Global switch read by every folder lookup; set it before the first lookup to keep all
        /// paths consistent.
        /// </summary>
        public static VersionID FuncVersionID = VersionID.Legacy;
        private static string _LowGetProjectFolder(Environment.SpecialFolder SpecialFolderID, bool CreateNew)
        {
            // Example with SpecialFolder.Personal: Legacy gives
            // Documents\ProjectRootDataFolderName; the other IDs give
            // Documents\CompanyNameReg\ProjectNameReg.
            string _Folder = Environment.GetFolderPath(SpecialFolderID);
            switch(FuncVersionID)
            {
                case VersionID.UnderCompanyName:
                case VersionID.Rev0_9:
                    _Folder = Path.Combine(_Folder, RegistryLibrary.CompanyNameReg);
                    string _ProjFolder = Path.Combine(_Folder, RegistryLibrary.ProjectNameReg);
                    if(CreateNew)
                    {
                        // CreateDirectory also creates the missing company-level folder, so only
                        // the project level is checked.
                        CheckFolderExists(_ProjFolder);
                    }
                    return _ProjFolder;
                default:
                    string _RootFolder = Path.Combine(_Folder, AccessoryLibrary.ProjectRootDataFolderName);
                    if(CreateNew)
                    {
                        CheckFolderExists(_RootFolder);
                    }
                    return _RootFolder;
            }
        }
        /// <summary>
        /// 建立各種類型檔案的存放區域
        /// </summary>
        /// <param name="SpecialFolderID"></param>
        /// <param name="SubFolder"></param>
        /// <returns></returns>
        public static string GetProjectFolder(Environment.SpecialFolder SpecialFolderID, string SubFolder, bool CreateNew = true)
        {
            // Example: Personal with "Diagnostic" under Legacy gives
            // Documents\ProjectRootDataFolderName\Diagnostic, with both levels created when
            // CreateNew is true.
            string _ProjFolder = _LowGetProjectFolder(SpecialFolderID, CreateNew);
            // A null or empty SubFolder returns the root folder itself.
            if(!string.IsNullOrEmpty(SubFolder))
                _ProjFolder = Path.Combine(_ProjFolder, SubFolder);
            if(CreateNew)
            {
                // The result of CheckFolderExists is ignored, so the path is returned even when it
                // could not be created.
                CheckFolderExists(_ProjFolder);
            }
            return _ProjFolder;
        }
        /// <summary>
        /// 預設資料根目錄
        /// </summary>
        private static Environment.SpecialFolder _DefaultDataRootFolder = Environment.SpecialFolder.CommonApplicationData;
        /// <summary>
        /// CommonApplicationData unless SetDefaultDataRootFolder changed it.
        /// </summary>
        public static Environment.SpecialFolder DefaultDataRootFolder
        {
            get { return _DefaultDataRootFolder;}
        }
        /// <summary>
        /// 設定預設資料根目錄
        /// </summary>
        /// <param name="DefaultDataRootFolder"></param>
        public static void SetDefaultDataRootFolder(Environment.SpecialFolder DefaultDataRootFolder)
        {
            _DefaultDataRootFolder = DefaultDataRootFolder;
        }
        /// <summary>
        /// 建立資料應用範圍檔根目錄
        /// </summary>
        public static string ProjectDataRootFolder
        {
            get
            {
                // A null SubFolder never matches the legacy check in GetProjectDataFolder, so the
                // root always comes from GetProjectFolder.
                return GetProjectDataFolder(null);
            }
        }
        /// <summary>
        /// 建立資料應用範圍檔根目錄下的子目錄
        /// </summary>
        /// <param name="SubFolder"></param>
        /// <returns></returns>
        public static string GetProjectDataFolder(string SubFolder, bool CreateNew = true)
        {
            // The ?? keeps Path.Combine from receiving null; with an empty part it returns the
            // legacy root unchanged.
            string _Path = Path.Combine(GetPreviousVersionProjectDataFolder(), SubFolder ?? string.Empty);
            // A SubFolder that already exists under the legacy root on the program's drive is used
            // as is and is never created there.
            if(Directory.Exists(_Path) && Directory.GetDirectories(_Path) != null && !string.IsNullOrEmpty(SubFolder))
                return _Path;
				
			// Otherwise the folder is resolved, and by default created, under
			// DefaultDataRootFolder.
			_Path = GetProjectFolder(DefaultDataRootFolder, SubFolder, CreateNew);
            return _Path;
        }
        /// <summary>
        /// 取得早期版本的根目錄，勿建議未來需求，建議作為相容性或舊資料確認使用
        /// </summary>
        /// <returns></returns>
        private static string GetPreviousVersionProjectDataFolder()
        {
            // Root of the program's drive plus ProjectRootDataFolderName, e.g. a program in
            // D:\Apps\Tool looks in D:\ProjectRootDataFolderName.
            return Path.Combine(Directory.GetDirectoryRoot(Application.StartupPath), AccessoryLibrary.ProjectRootDataFolderName);
        }
        /// <summary>
        /// 預設組態檔根目錄，通常是針對用戶使用狀態，而不是公用狀態。
        /// </summary>
        private static Environment.SpecialFolder _DefaultIniRootFolder = Environment.SpecialFolder.LocalApplicationData;
        /// <summary>
        /// LocalApplicationData unless SetDefaultIniRootFolder changed it.
        /// </summary>
        public static Environment.SpecialFolder DefaultIniRootFolder
        {
            get { return _DefaultIniRootFolder; }
        }
        /// <summary>
        /// 設定預設組態檔根目錄，通常是針對用戶使用狀態，而不是公用狀態。
        /// </summary>
        /// <param name="DefaultIniRootFolder"></param>
        public static void SetDefaultIniRootFolder(Environment.SpecialFolder DefaultIniRootFolder)
        {
            _DefaultIniRootFolder = DefaultIniRootFolder;
        }
        /// <summary>
        /// 建立組態檔根目錄，通常是針對用戶使用狀態，而不是公用狀態。
        /// </summary>
        public static string ProjectUserIniRootFolder
        {
            get
            {
                return GetProjectUserIniFolder(null);
            }
        }
        /// <summary>
        /// 建立組態檔根目錄下的子目錄，通常是針對用戶使用狀態，而不是公用狀態。
        /// </summary>
        /// <param name="SubFolder"></param>
        /// <returns></returns>
        public static string GetProjectUserIniFolder(string SubFolder, bool CreateNew = true)
        {
            // Unlike GetProjectDataFolder, no legacy drive-root location is checked.
            return GetProjectFolder(DefaultIniRootFolder, SubFolder, CreateNew);
        }
        /// <summary>
        /// 預設診斷檔案目錄
        /// </summary>
        public static string DefaultDiagnosticFolder
        {
            get
            {
                // Each read rebuilds the path and, since CreateNew defaults to true, may create
                // the folder.
                return GetProjectFolder(Environment.SpecialFolder.Personal, "Diagnostic");
            }
        }
        /// <summary>
        /// 預設檔案輸出目錄
        /// </summary>
        public static string DefaultFileOutPutFolder
        {
            get
            {
                // Same as DefaultDiagnosticFolder but with the FileOutPut subfolder.
                return GetProjectFolder(Environment.SpecialFolder.Personal, "FileOutPut");
            }
        }
        /// <summary>
        /// 預設備份檔案目錄
        /// </summary>
        public static string DefaultBackUpFolder
        {
            get
            {
                // Same as DefaultDiagnosticFolder but with the BackUp subfolder.
                return GetProjectFolder(Environment.SpecialFolder.Personal, "BackUp");
            }
        }
        /// <summary>
        /// 預設模板目錄
        /// </summary>
        public static string DefaultTemplateFolder
        {
            get
            {
                // Same as DefaultDiagnosticFolder but with the Template subfolder.
                return GetProjectFolder(Environment.SpecialFolder.Personal, "Template");
            }
        }
        /// <summary>
        /// 給予模板檔名，產生其所在目錄的完整檔名
        /// </summary>
        /// <param name="TemplateFileName"></param>
        /// <returns></returns>
        public static string GetTemplateFullFileName(string TemplateFileName)
        {
            // Any folder part of TemplateFileName is dropped; only the name is looked up.
            string _TempFileName = Path.GetFileName(TemplateFileName);
            string _NewFileName = Path.Combine(DefaultTemplateFolder, _TempFileName);

            // A template missing from the template folder is copied from the application's startup
            // folder. The copy runs only when the target is absent, so File.Copy without overwrite
            // does not meet an existing file here.
            if(!File.Exists(_NewFileName))
            {
                string _OldSourceFileName = Path.Combine(Application.StartupPath, _TempFileName);
                if(File.Exists(_OldSourceFileName))
                    File.Copy(_OldSourceFileName, _NewFileName);
            }
            // Returned even when neither copy exists, so callers must check File.Exists
            // themselves.
            return _NewFileName;
        }
    }
}
