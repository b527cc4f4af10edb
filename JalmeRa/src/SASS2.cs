/*
 * Builds the SASS2 unit: sets UnitModel and marks only the first of eight TemperatureAvailable
 * entries true.
 */
namespace JalmeRa
{
    #region AQ300-SASS2

    public class SASS2 : Sass2Base_0040Print
    {
        public SASS2()
            : base()
        {
            this.UnitModel = UnitModelType.SASS2;
            this.TemperatureAvailable = new bool[8] { true, false, false, false, false, false, false, false };
        }
    }

    #endregion
}
