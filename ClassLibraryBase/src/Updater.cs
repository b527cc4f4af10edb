/*
 * Static entry point that runs the update dialog modally for a named project and either reports or
 * returns any exception it throws.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class Updater
    {
        public static Exception CheckUpdate(string ProjectName)
        {
           return CheckUpdate(ProjectName, true);
        }

        /// <summary>
        /// Returns null on success and when the exception was shown; the exception is returned only
        /// when ReportException is false.
        /// </summary>
        public static Exception CheckUpdate(string ProjectName, bool ReportException)
        {
            Exception ReturnException = null;
            try
            {
                var UpdaterForm = new GenericUpdater(ProjectName);
                UpdaterForm.ShowDialog();
            }
            catch (Exception ex)
            {
                if (ReportException)
                {
                    AccessoryLibrary.ShowException(ex);
                }
                else
                {
                   ReturnException = ex; 
                }
            }

            return ReturnException;
        }
        
    }
}
