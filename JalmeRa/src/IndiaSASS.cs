/*
 * Builds the IndiaSASS unit on Sass2Base_0040Print, setting its UnitModel and marking only the
 * first of eight TemperatureAvailable entries true.
 */
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    #region AQ300-India SASS

    public class IndiaSASS : Sass2Base_0040Print
    {
        public IndiaSASS()
            : base()
        {
            this.UnitModel = UnitModelType.IndiaSASS;
            this.TemperatureAvailable = new bool[8] { true, false, false, false, false, false, false, false };
        }
    }

    #endregion
}
