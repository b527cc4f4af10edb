using System.Net.Mail;
using System.Windows.Forms;
using ClassLibraryBase;
using ClassLibraryGenericDevice.Properties;

namespace ClassLibraryGenericDevice
{
}
