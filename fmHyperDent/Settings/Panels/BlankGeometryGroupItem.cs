using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Panels;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// item for representing blank geometry groups
    /// </summary>
    public class BlankGeometryGroupItem : RelationItem
    {
        /// <summary>
        /// constructor of BlankGeometryGroupItem
        /// </summary>
        /// <param name="bGeoGroup">blank geometry group</param>
        /// <param name="_isValid">validation state</param>
        /// <param name="_stringID">multi-lingual string ID</param>
        public BlankGeometryGroupItem(BlankGeometryGroup bGeoGroup, bool _isValid, string _stringID)
            : base(bGeoGroup, _isValid, _stringID)
        {
        }

        /// <summary>
        /// retrieves blank geometry group of this item
        /// </summary>
        /// <returns>blank geometry group</returns>
        public BlankGeometryGroup GetBlankGeometryGroup() => RelationObject as BlankGeometryGroup;

        /// <summary>
        /// returns the name of the blank geometry or "Undefined"
        /// </summary>
        /// <returns>blank geometry group name or "Undefined"</returns>
        public override string ToString()
        {
            // The group name is shown as it is, with no lookup by string ID.
            if (RelationObject is BlankGeometryGroup _blankGeoGroup)
            {
                return _blankGeoGroup.Name;
            }
            // A missing or wrong relation object shows the literal "Undefined", which is never
            // translated, unlike the "all" entries of the machine and blank geometry items.
            return "Undefined";
        }
    }
}
