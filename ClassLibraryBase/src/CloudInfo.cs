/*
 * Groups an API key, a serial number and a daylight-saving flag; the Dummy constructor ignores its
 * argument and sets empty strings and false.
 */
using System.IO.Ports;

namespace ClassLibraryBase
{
    public struct CloudInfo
    {
        public string ApiKey;
        public string SerialNumber;
        public bool DayLightSaving;

        public CloudInfo(object Dummy)
        {
            ApiKey = string.Empty;
            SerialNumber = string.Empty;
            DayLightSaving = false;
        }
    }
}
