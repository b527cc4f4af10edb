/*
 * Holds one set of button colors for the normal, pressed, disabled and pressed-disabled states,
 * each field starting from the matching DefaultColorConstant value.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;

namespace ClassLibraryBase
{
  public class ColorSyncType
  {
    /// <summary>
    /// Defaults are read when each instance is built, so later changes to DefaultColorConstant
    /// affect only new instances.
    /// </summary>
    public Color BackColor = DefaultColorConstant.ButtonDefaultColor;
    public Color BackColorDown = DefaultColorConstant.ButtonDefaultColor;
    public Color BackColorDisabled = DefaultColorConstant.ButtonDefaultColor;
    public Color BackColorDownDisabled = DefaultColorConstant.ButtonDefaultColor;
    public Color GlowColor = DefaultColorConstant.ButtonGlowColor;
    public Color ForeColor = DefaultColorConstant.TextWhiteColor;
    public Color ForeColorDown = DefaultColorConstant.TextInUseColor;
    public Color ForeColorDisabled = DefaultColorConstant.TextDisabledColor;
    public Color ForeColorDownDisabled = DefaultColorConstant.TextDisabledColor;
    public ColorSyncType()
    {
    }
    /// <summary>
    /// Gives all four background states one color while glow and text keep their defaults; passing
    /// Color.Green makes all four back colors green.
    /// </summary>
    public ColorSyncType(Color BackColor)
    {
      this.BackColor = BackColor;
      this.BackColorDown = BackColor;
      this.BackColorDisabled = BackColor;
      this.BackColorDownDisabled = BackColor;
    }
  }
}
