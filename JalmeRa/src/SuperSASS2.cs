/*
 * Concrete unit class whose constructor selects the SuperSASS2 model for all inherited behaviour.
 */
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    public class SuperSASS2 : Sass2Base_0040Print
    {
        public SuperSASS2() : base()
        {
            this.UnitModel = UnitModelType.SuperSASS2;
        }
    }
}
