/*
 * Groups Windows versions in order from older to newer, with Undefined first as the default value.
 */
namespace ClassLibraryBase
{
    public enum OSVersionID
    {
        Undefined,
        Prior_Win2000,
        Win_2000,
        Win_XP,
        Win_XP64_2003_Group,
        Win_Vista_2008,
        Win_7_2008R2_Group,
        Win_8_2012_Group,
        After_Win8,
    }
}
