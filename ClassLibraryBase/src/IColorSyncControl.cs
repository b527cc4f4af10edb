/*
 * Single-method contract: an implementing control gets the SyncControlColor call for color
 * syncing.
 */
namespace ClassLibraryBase
{
    public interface IColorSyncControl
    {
        void SyncControlColor();
    }
}
