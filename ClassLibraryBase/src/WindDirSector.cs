/*
 * Sixteen compass sectors numbered clockwise from N = 0 up to NNW = 15.
 */
namespace ClassLibraryBase
{
    public enum WindDirSector
    {
        N = 0, NNE = 1, NE = 2, ENE = 3, E = 4, ESE = 5, SE = 6, SSE = 7, S = 8,
        SSW = 9, SW = 10, WSW = 11, W = 12, WNW = 13, NW = 14, NNW = 15,
    }
}
