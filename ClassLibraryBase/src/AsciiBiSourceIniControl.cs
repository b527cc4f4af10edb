/*
 * Loads and saves an INI file through AsciiIniControl from two places: a per-user copy and a
 * default copy beside the executable. LoadFromFile uses the user file if it exists and otherwise
 * the startup-folder file, while SaveToFile writes only to the user file. GetUserIniFileName
 * serves both: the first time it is called, it copies the common application data version into the
 * user folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class AsciiBiSourceIniControl : AsciiIniControl
    {
        protected string IniFileName = "Generic.INI";

        public AsciiBiSourceIniControl(string IniFileName)
        {
            this.IniFileName = IniFileName;
        }

        public void LoadFromFile()
        {
            string sFileName1 = GetUserIniFileName();
            string sFileName2 = GetDefaultIniFileName();

            string sIniFile = string.Empty;
            if (System.IO.File.Exists(sFileName1))
                sIniFile = sFileName1;              // User
            else if (System.IO.File.Exists(sFileName2))
                sIniFile = sFileName2;              // Startup folder
            // If neither file exists, sIniFile is still empty and that empty name is what the base
            // loader receives.
            LoadFromFile(sIniFile);
        }

        public void SaveToFile()
        {
            string sFilename = GetUserIniFileName();
            // Saving always goes to the user location, so the startup-folder default is only ever
            // read.
            SaveToFile(sFilename);
        }

        private string GetDefaultIniFileName()
        {
            return Path.Combine(Application.StartupPath, IniFileName);
        }

        public string GetUserIniFileName()
        {
            string sSourceFile = Path.Combine( DirectoryFunc.GetProjectFolder( Environment.SpecialFolder.CommonApplicationData, "System", true), IniFileName);
            string sUserFile = Path.Combine( DirectoryFunc.GetProjectUserIniFolder("System", true), IniFileName);

            //check if the file exists in the common app data but not the user app data
            //if so copy it to the user data folder
            if ( System.IO.File.Exists(sSourceFile) && !(File.Exists(sUserFile)))
            {
                // The copy happens only when the user file is missing, so an existing user file is
                // never replaced by the common one.
                System.IO.File.Copy(sSourceFile, sUserFile);
            }

            return sUserFile; 
        }
    }
}
