/*
 * Maps the display list XML: a root <displays> element holds <display> elements, and each display
 * can hold several <pcb> elements. Every attribute is kept as a string, so width, height and
 * triColor must be converted by whoever reads them.
 */
using System.Xml.Serialization;

namespace AllaNix
{
    /// <summary>
    /// The display types of Display.xml, read by MainForm with XmlSerializer.
    /// </summary>
    [XmlRoot("displays")]
    public class displays
    {
        [XmlElement("display")]
        public displaysDisplay[] Items;
    }

    public class displaysDisplay
    {
        [XmlAttribute]
        public string description;
        [XmlAttribute]
        public string id;
        [XmlAttribute]
        public string width;
        [XmlAttribute]
        public string height;
        [XmlAttribute]
        public string triColor;
        [XmlElement("pcb")]
        public displaysDisplayPcb[] pcb;
    }

    public class displaysDisplayPcb
    {
        [XmlAttribute]
        public string revision;
        [XmlAttribute]
        public string protocol;
        [XmlAttribute]
        public string modulerev;
    }
}
