using System;
using System.Collections.Generic;
using System.IO;

namespace ClassLibraryBase
{
    /// <summary>
    /// Whole-file reads and writes. Each write replaces the file and reports success instead of throwing.
    /// </summary>
    public static class FileReadWriteUtility
    {
        public static bool WriteToFile(string FileName, string Text)
        {
            return (WriteToFile(FileName, () => File.WriteAllText(FileName, Text)));
        }

        public static bool WriteToFile(string FileName, string[] Lines)
        {
            return (WriteToFile(FileName, () => File.WriteAllLines(FileName, Lines)));
        }

        public static bool WriteToFile(string FileName, byte[] Data)
        {
            return (WriteToFile(FileName, () => File.WriteAllBytes(FileName, Data)));
        }

        private static bool WriteToFile(string FileName, Action Write)
        {
            try
            {
                string Folder = Path.GetDirectoryName(FileName);
                if (!string.IsNullOrEmpty(Folder)) Directory.CreateDirectory(Folder);
                Write();
                return (true);
            }
            catch (Exception ex)
            {
                DiagnosticLog.WriteLine(ex.Message);
                return (false);
            }
        }

        public static List<string> ReadAsStringList(string FileName)
        {
            return (new List<string>(File.ReadAllLines(FileName)));
        }

        /// <summary>
        /// Writes Text to FileName in the diagnostic folder, appended to what is there when Append is set.
        /// </summary>
        public static void SaveDiagnostic(string FileName, string Text, bool Append)
        {
            try
            {
                FileName = Path.Combine(DirectoryFunc.DefaultDiagnosticFolder, FileName);
                if (Append) File.AppendAllText(FileName, Text + Environment.NewLine);
                else File.WriteAllText(FileName, Text);
            }
            catch (Exception ex)
            {
                DiagnosticLog.WriteLine(ex.Message);
            }
        }

        public static string InvalidCharFilter(string FileName)
        {
            return (DirectoryFunc.FixFileName(FileName));
        }
    }
}
