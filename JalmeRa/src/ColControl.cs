/*
 * Holds a grid column's name, label, unit and format, and builds a header label carrying the unit.
 */
using ClassLibraryBase;

namespace JalmeRa
{
    public class ColControl
    {
        public string ColName;
        public string ColLabel;
        public string ColUnit;
        public string ColFormat;

        public string ColLabelWithUnit
        {
            get
            {
                // With label "Vol-Act" and unit "(m3)" the result is "Vol-Act", CtrlString.LF,
                // "(m3)"; a null or empty unit yields the bare label.
                if (string.IsNullOrEmpty(ColUnit))
                    return ColLabel;
                return ColLabel + CtrlString.LF + ColUnit;
            }
        }

        public ColControl(string ColName, string ColLabel, string ColUnit, string ColFormat)
        {
            this.ColName = ColName;
            this.ColLabel = ColLabel;
            this.ColUnit = ColUnit;
            this.ColFormat = ColFormat;
        }
    }
}
