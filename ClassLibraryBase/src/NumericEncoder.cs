/*
 * Two parallel enums that name big-endian and little-endian byte order.
 */
namespace ClassLibraryBase
{
    public enum NumericEncodeType
    {
        BigEndian,
        LittleEndian,
    }

    public enum Endian
    {
        BigEndian,
        LittleEndian,
    }
}
