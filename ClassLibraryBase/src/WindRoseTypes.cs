/*
 * Enums for wind roses: the sector option (OctSectors or HexSectors) and the named parameter kinds
 * a rose uses.
 */
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public enum WindDirSectorOption
    {
        OctSectors,
        HexSectors,
    }

    public enum WindRoseParams
    {
        RatioValue,
        WindDir,
        AngleValue,
        MaxRatioValue,
    }
}
