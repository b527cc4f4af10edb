/*
 * Interop layouts, sequential and packed to one byte, for a Win32 locally unique identifier split
 * into 32-bit low and high halves, and for that identifier paired with a 32-bit attributes field.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID
    {
        public int LowPart;
        public int HighPart;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID_AND_ATTRIBUTES
    {
        public LUID pLuid;
        public Int32 Attributes;
    }
}
