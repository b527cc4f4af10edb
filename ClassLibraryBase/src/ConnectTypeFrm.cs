using System.Windows.Forms;

namespace ClassLibraryBase
{
    /// <summary>
    /// DIRECT is 0, so an unset ConnectType field holds DIRECT, not DISABLED.
    /// </summary>
    public enum ConnectType
    {
        DIRECT,             // This data logger is connected to a COM port.
        TCPIP,              // This data logger is connected to a LAN or WIFI
        DISABLED, 
    }

    public enum ConnectCategoryType
    {
        LocalConnect,
        CloudConnect,
    }
}
