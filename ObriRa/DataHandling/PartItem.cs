using zalviNor.DataBinding;

namespace ObriRa.DataHandling
{
    /// <summary>
    /// A part read from a part-queue file: shown in the part list by its name, grouped by its
    /// material, with a check box bound to Checked.
    /// </summary>
    public class PartItem : CheckableDataItem
    {
        public PartItem(string name, string material, string manufacturerID, string filePath)
        {
            Name = name;
            Material = material;
            ManufacturerID = manufacturerID;
            FilePath = filePath;
        }

        public string Name { get; }

        public string Material { get; }

        /// <summary>
        /// Empty when the queue names no manufacturer; such a part is not offered.
        /// </summary>
        public string ManufacturerID { get; }

        /// <summary>
        /// The part's model file, handed to hyperDENT when the part is loaded.
        /// </summary>
        public string FilePath { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
