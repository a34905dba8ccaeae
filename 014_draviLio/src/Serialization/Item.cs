/*
 * Pairs an index entry's name with its ItemType, as produced by SerializableIndex.Items.
 */
using System.Diagnostics;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{Name}")]
    public class Item
    {
        public string Name { get; set; }
        public ItemType Type { get; set; }
    }
}
