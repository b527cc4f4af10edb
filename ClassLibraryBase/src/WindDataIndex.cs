/*
 * Fixed positions of wind speed (0) and wind direction (1) within wind data.
 */
namespace ClassLibraryBase
{
    public enum WindDataIndex
    {
        WindSpeed = 0,
        WindDir = 1,
    }
}
