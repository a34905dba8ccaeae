/*
 * Lists a folder's entries as XML, each name marked as a component or a subfolder. Names and types
 * live in parallel lists that AddComponent and AddFolder extend together, keeping equal positions
 * paired.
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

        /// <summary>
        /// XmlChoiceIdentifier writes each name as a Component or Folder element according to the
        /// Types entry at the same position, and fills Types from the element names when reading.
        /// </summary>
        [XmlElement("Component")]
        [XmlElement("Folder")]
        [XmlChoiceIdentifier("Types")]
        public string[] Names
        {
            get => mNames?.ToArray();
            set
            {
                if(mNames != null)
                    mNames.Clear();

                mNames.AddRange(value);
            }
        }

        [XmlIgnore]
        public ItemType[] Types
        {
            get => mTypes?.ToArray();
            set
            {
                if (mTypes != null)
                    mTypes.Clear();

                mTypes.AddRange(value);
            }
        }

        [XmlIgnore]
        public IEnumerable<Item> Items
        {
            get
            {
                // Each name's type is looked up at its first position, so a name listed twice gets
                // the type of its first entry.
                return mNames.Select(n => new Item
                {
                    Name = n,
                    Type = mTypes[mNames.IndexOf(n)]
                });
            }
        }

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
