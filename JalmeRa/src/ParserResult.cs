/*
 * Holds one unit name paired with one alarm string, both set once by the constructor.
 */
namespace JalmeRa
{
    public class ParserResult
    {
        public string AlarmStr;
        public string UnitName;

        public ParserResult(string UnitName, string AlarmStr)
        {
            this.UnitName = UnitName;
            this.AlarmStr = AlarmStr;
        }
    }
}
