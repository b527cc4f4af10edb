/*
 * Builds timestamped, labelled records of XML messages and shows or hides one shared monitor
 * window. XmlMonitorItem stores its XML already formatted and renders a one-line label for
 * display. XmlMonitor holds a single static window instance and toggles its visibility.
 */
using System;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    public class XmlMonitorItem
    {
        /// <summary>
        /// "CallBack" has 8 characters, so labels pad to 28 and the timestamps line up.
        /// </summary>
        private static int LabelLength = XmlDirectionType.CallBack.ToString().Length + 20;
        public enum XmlDirectionType { PlugIn, Return, CallBack, RetrFunc, Host };

        public XmlDirectionType Direction { get; private set; }
        public string XmlString { get; private set; }
        public DateTime XmlTime { get; private set; }
        public string From { get; private set; }

        public XmlMonitorItem(string From, XmlDirectionType Direction, string XmlString)
        {
            XmlTime = DateTime.Now;
            this.Direction = Direction;
            this.From = From;
            this.XmlString = XmlControlBase.FormatXmlLinq(XmlString);
        }

        public override string ToString()
        {
            // PadRight never truncates: "A -->> Host" (11 chars) gains 17 spaces, but a label over
            // 28 chars pushes the date right.
            return (From + " -->> " + Direction.ToString()).PadRight(LabelLength) + XmlTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    public class XmlMonitor
    {
        private static XmlMonitorWindow XmlMonitorWindow = new XmlMonitorWindow();

        public static void Push(string From, XmlMonitorItem.XmlDirectionType Direction, string XmlString) { }

        public static void ToggleXmlMonitorWindow()
        {
            if (XmlMonitorWindow.Visible)
            {
                XmlMonitorWindow.Hide();
            }
            else
            {
                XmlMonitorWindow.Show();
                XmlMonitorWindow.BringToFront();
            }
        }
    }

}
