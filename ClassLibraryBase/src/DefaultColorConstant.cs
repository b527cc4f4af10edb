/*
 * Holds shared default button and text colors in public static, writable fields, so a change at
 * run time applies to each ColorSyncType created after it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;

namespace ClassLibraryBase
{
  public class DefaultColorConstant
  {
    public DefaultColorConstant()
    {
    }
    public static Color ButtonDefaultColor = SystemColors.ActiveCaption; 
    public static Color ButtonGlowColor = Color.FromArgb(200,200,200);
    public static Color TextWhiteColor = Color.White;
    public static Color TextInUseColor = Color.Red;
    public static Color TextDisabledColor = Color.DarkGray;
  }
}
