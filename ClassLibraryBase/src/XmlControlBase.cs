using System;
using System.Xml;
using System.Xml.Linq;

namespace ClassLibraryBase
{
    /// <summary>
    /// Reads and writes the child elements of an XML node by tag name.
    /// </summary>
    public class XmlControlBase
    {
        /// <summary>
        /// Sets the text of Parent's child element named Tag, creating the element if it is missing.
        /// </summary>
        public void UpdateXmlElement(XmlNode Parent, object Tag, object Value)
        {
            XmlNode Node = Parent.SelectSingleNode(Tag.ToString());
            if (Node == null)
            {
                XmlDocument Doc = (Parent as XmlDocument) ?? Parent.OwnerDocument;
                Node = Parent.AppendChild(Doc.CreateElement(Tag.ToString()));
            }
            Node.InnerText = (Value == null) ? string.Empty : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetItemValue(XmlNode Node)
        {
            return (Node.InnerText);
        }

        /// <summary>
        /// The node's text as the type of Default, or Default when the text does not convert.
        /// </summary>
        public static T GetItemValue<T>(XmlNode Node, T Default)
        {
            try
            {
                return ((T)Convert.ChangeType(Node.InnerText, typeof(T), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return (Default);
            }
        }

        public static string FormatXmlLinq(string Xml)
        {
            return (XDocument.Parse(Xml).ToString());
        }
    }
}
