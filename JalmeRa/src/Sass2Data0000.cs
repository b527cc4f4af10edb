/*
 * Abstract data base class that holds the unit model the data belongs to, set only by its
 * constructor.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace JalmeRa
{
    public abstract class Sass2Data0000 : SassData0000
    {
        public UnitModelType UnitModel { get; private set; } = UnitModelType.NONE;
        public Sass2Data0000(UnitModelType UnitModel) : base()
        {
            this.UnitModel = UnitModel;
        }
    }
}
