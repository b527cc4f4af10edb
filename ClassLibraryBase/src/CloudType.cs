/*
 * Lists the cloud service choices for a connection, with None meaning no cloud service.
 */
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public enum CloudType
    {
        None,
        GsCloud,
    }
}
