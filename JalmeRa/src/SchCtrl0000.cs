using System;
using System.IO;
using System.Windows.Forms;

namespace JalmeRa
{
    /// <summary>
    /// Base of the schedule editors; places the schedule files of each model in
    /// RootDataFolder\&lt;ModelName&gt;\Event Manager, the folder the data tree skips.
    /// </summary>
    public class SchCtrl0000 : UserControl
    {
        public static string GetEventRepoFolderName(UnitModelType UnitModel)
        {
            return Path.Combine(Path.Combine(UtilityFunc.RootDataFolder, UnitModel.ToModelName()), UtilityFunc.FolderEventREPO);
        }

        /// <summary>
        /// RawData files end in .REPO and IndexCode files in .SCH; any path part of SerialNumber
        /// is dropped.
        /// </summary>
        public static string GetEventRepoFileName(UnitModelType UnitModel, string SerialNumber, SchDataFormat DataFormat)
        {
            string FileName = Path.GetFileName(SerialNumber);
            switch (DataFormat)
            {
                case SchDataFormat.RawData:
                    FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventREPO);
                    break;
                case SchDataFormat.IndexCode:
                    FileName = Path.ChangeExtension(FileName, UtilityFunc.FileExtEventSCH);
                    break;
            }
            return Path.Combine(GetEventRepoFolderName(UnitModel), FileName);
        }
    }
}
