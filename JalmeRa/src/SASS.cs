/*
 * Two unit types that differ from their print-capable base classes only by the UnitModel value
 * each constructor assigns.
 */
using System.Windows.Forms;
using ClassLibraryBase;
using ClassLibraryGenericDevice;

namespace JalmeRa
{
    public class SuperSASS : SuperSASS0040Print
    {
        public SuperSASS()
        {
            UnitModel = UnitModelType.SuperSASS;
        }
    }

    public class LegacySASS : LegacySASS0040Print
    {
        public LegacySASS()
        {
            UnitModel = UnitModelType.SASS;
        }   
    }




}
