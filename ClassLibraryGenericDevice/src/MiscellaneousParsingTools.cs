using System.Drawing.Imaging;
using System.IO.Compression;

namespace ClassLibraryGenericDevice
{
}
