/*
 * Lists the entries of a folder index as two parallel lists of names and types, which the Add
 * methods keep aligned. XmlChoiceIdentifier writes each name as an element whose tag, Component or
 * Folder, comes from the type at the same position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    [XmlRoot("Index")]
    public class SerializableIndex : SerializableBase
    {
        private List<string> mNames = new List<string>();
        private List<ItemType> mTypes = new List<ItemType>();

        [XmlElement("Component")]
        [XmlElement("Folder")]
        [XmlChoiceIdentifier("Types")]
        public string[] Names
        {
            get => mNames?.ToArray();
            set
            {
                if (mNames != null) mNames.Clear();
                mNames.AddRange(value);
            }
        }
        /// <summary>
        /// Types is the choice member, so it is not written itself, and its ItemType values must
        /// match the Component and Folder element names.
        /// </summary>
        [XmlIgnore]
        public ItemType[] Types
        {
            get => mTypes?.ToArray();
            set
            {
                if (mTypes != null) mTypes.Clear();
                mTypes.AddRange(value);
            }
        }
        [XmlIgnore]
        public IEnumerable<Item> Items => mNames.Select(n => new Item { Name = n, Type = mTypes[mNames.IndexOf(n)] });

        public void AddComponent(string filename)
        {
            mNames.Add(filename);
            mTypes.Add(ItemType.Component);
        }

        public void AddFolder(string dirname)
        {
            mNames.Add(dirname);
            mTypes.Add(ItemType.Folder);
        }
    }
}
