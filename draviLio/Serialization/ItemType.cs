using System.Xml.Serialization;

namespace draviLio.Serialization
{
    /// <summary>
    /// What an index entry names: a component file or a folder holding a further index. The
    /// names are the index's element names; File and Directory are the same two kinds.
    /// </summary>
    public enum ItemType
    {
        Component,
        Folder,
        [XmlIgnore]
        File = Component,
        [XmlIgnore]
        Directory = Folder
    }
}
