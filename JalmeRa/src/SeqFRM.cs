/*
 * Concrete unit class whose constructor only sets UnitModel to SequentialFRM; everything else is
 * inherited.
 */
using System.Windows.Forms;
using ClassLibraryBase;
using static JalmeRa.SeqFRM0000DataStructure;

namespace JalmeRa
{
    public class SeqFRM : SeqFRM0040Print
    {
        public SeqFRM()
        {
            UnitModel = UnitModelType.SequentialFRM;
        }
    }
}
