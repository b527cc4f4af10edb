/*
 * Declares an empty class that has no members or behavior.
 */
namespace ClassLibraryGenericDataBase.StationDataTables.NotificationCenter
{
    class Hierarchy
    {
    }
}
