/*
 * Builds the EFrmDC unit: a SeqFRM0040Print subclass whose only change is its UnitModel value.
 */
using System.Windows.Forms;
using ClassLibraryBase;

namespace JalmeRa
{
    #region AQ300-EFrmDC

    public class EFrmDC : SeqFRM0040Print
    {
        public EFrmDC()
            : base()
        {
            this.UnitModel = UnitModelType.EFrmDC;
        }
    }

    #endregion
}
