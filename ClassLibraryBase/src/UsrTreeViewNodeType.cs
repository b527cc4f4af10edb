/*
 * Tree view node kinds; Root is the only kind defined.
 */
namespace ClassLibraryBase
{
    public enum UsrTreeViewNodeType
    {
        Root,
    }
}
