/*
 * Window message IDs; WM_TEST is WM_USER + 1, which is 0x0401.
 */
using System.Security;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public enum WmMessage
    {
        WM_USER = 0x0400,
        WM_TEST = WM_USER + 1,
    }
}
