/*
 * Interop layout of the Win32 TOKEN_PRIVILEGES structure, sequential and packed to one byte, with
 * room for a single privilege entry.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TOKEN_PRIVILEGES
    {
        public int PrivilegeCount;
        public LUID_AND_ATTRIBUTES Privileges;
    }
}
