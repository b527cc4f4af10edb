/*
 * Names the storage back end for project data, or None for no back end.
 */
namespace ClassLibraryBase
{
    public enum ProjectDataBase
    {
        None,
        SQL,
        DBASE,
        XML,
    }
}
