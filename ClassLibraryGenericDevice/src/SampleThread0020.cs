/*
 * Thread control for SampleDevice0020 that turns on receive data by default and passes the timing
 * values -1, 500 and 200 to the base.
 */
using ClassLibraryBase;
using System.Windows.Forms;

namespace ClassLibraryGenericDevice
{
    public class SampleThread0020 : TerminalThreadBase0010
    {
        private static char CsvSeparator = AccessoryLibrary.CsvSeparator;
        private static char[] SplitCharArrry = new char[] { '\r', '\n', '*' };

        public SampleThread0020(object ParentCtrl)
            : base(ParentCtrl)
        {
            DefaultTerminalReceiveData = true;
            SetDefaultTerminalTimeInfo(-1, 500, 200);
        }
    }
}
