/*
 * Starts the Windows Forms application: sets library-wide defaults, registers the project with the
 * command-line arguments and loads the INI settings. Application.Run then blocks until the main
 * form closes, after which the settings are saved and the diagnostic log is closed.
 */
using System;
using System.Windows.Forms;
using ClassLibraryBase;

namespace FSBraroNex
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
        /// such as the clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            //--- DBase Directory Path ---//
            DirectoryFunc.FuncVersionID = DirectoryFunc.VersionID.Rev0_9;
            AccessoryLibrary.DefaultProjectPrefix = ProjectConstant.ProjectName;
            RegistryLibrary.RegisterProject(ProjectConstant.CompanyName, ProjectConstant.ProjectName, ProjectConstant.DataBaseType, Args);
            //--- Load INI File ---//
            AccessoryLibrary.SystemIniCtrl.LoadFromFile();
            //--- Run Program ---//
            Application.Run(new FormCommAQmain());
            //--- Save INI File ---//
            AccessoryLibrary.SystemIniCtrl.SaveToFile();
            //--- Close and Clear old log ---//
            DiagnosticLog.CloseAndClearOldHistoryFiles();
        }

        /// <summary>
        /// Holds the fixed values that Main passes to the project setup calls.
        /// </summary>
        internal sealed class ProjectConstant
        {
            public static readonly string CompanyName = @"MelvoZaInc";
            public static readonly string ProjectName = @"FSBraroNex";
            public static readonly ProjectDataBase DataBaseType = ProjectDataBase.XML;
        }
    }
}
