/*
 * Builds the ToxicSampler unit: sets UnitModel and marks all eight TemperatureAvailable entries
 * false.
 */
namespace JalmeRa
{
    #region AQ300-ToxicSampler

    public class ToxicSampler : Sass2Base_0040Print
    {
        public ToxicSampler()
            : base()
        {
            this.UnitModel = UnitModelType.ToxicSampler;
            this.TemperatureAvailable = new bool[8] { false, false, false, false, false, false, false, false };
        }
    }

    #endregion
}
