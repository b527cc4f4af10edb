/*
 * Chooses how port data is recorded: circular byte array, memory stream, file stream, or Byte.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using ClassLibraryBase;

namespace ClassLibraryBase
{
    public enum PortRecordingType
    {
        ByteCircularArray,
        ByteMemoryStream,
        ByteFileStream,
        Byte
    }
}
