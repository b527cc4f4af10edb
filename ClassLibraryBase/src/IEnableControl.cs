/*
 * Single-method contract through which a caller passes a bool to enable or disable an implementing
 * object.
 */
namespace ClassLibraryBase
{
    public interface IEnableControl
    {
        void EnableControl(bool Enabled);
    }
}
