using System.IO;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    /// <summary>
    /// The ini file is loaded from the given path if it exists,
    /// otherwise a file of the same name is looked for in the
    /// current executable folder.
    /// </summary>
    public class AsciiUserIniControl : AsciiIniControl
    {
        public AsciiUserIniControl(string IniFileName)
        {
            // Cleared first so that when neither file exists the object starts from its cleared
            // state.
            Clear();
            if (System.IO.File.Exists(IniFileName))
                LoadFromFile(IniFileName);
            else
            {
                // Only the file name is kept, so the fallback is always the executable folder,
                // whatever directory was given.
                string sPath = System.IO.Path.GetFileName(IniFileName);
                sPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), sPath);

                if (System.IO.File.Exists(sPath))
                    LoadFromFile(sPath);
            }
        }
    }
}
