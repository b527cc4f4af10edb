/*
 * Contract for objects that load and save their settings in a named section of an AsciiIniControl;
 * both methods return a bool.
 */
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public interface IAsciiIni
    {
        bool LoadConfig(AsciiIniControl IniCtrl, string SectionID);
        bool SaveConfig(AsciiIniControl IniCtrl, string SectionID);

    }
}
