using Sylenix.Dental;
using fmInterfaceBase.Windows.Panels;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// item for representing materials
    /// </summary>
    public class MaterialItem : RelationItem
    {
        /// <summary>
        /// constructor of MaterialItem
        /// </summary>
        /// <param name="_material">material to represent</param>
        /// <param name="_isValid">validation state</param>
        /// <param name="_stringID">multi-lingual string ID</param>
        public MaterialItem(Material _material, bool _isValid, string _stringID)
            : base(_material, _isValid, _stringID)

        {
        }

        /// <summary>
        /// MaterialItem for getting the represented material
        /// </summary>
        /// <returns>represented material</returns>
        public Material GetMaterial() => RelationObject as Material;

        /// <summary>
        /// gets the name of the material
        /// </summary>
        /// <returns>name of the material or "-invalid-"</returns>
        public override string ToString()
        {
            // Any object that is not a Material, null included, shows "-invalid-".
            if (RelationObject is Material _material)
            {
                return _material.Name;
            }
            // This text is fixed and never translated, unlike the "all" entries of the machine and
            // blank geometry items.
            return "-invalid-";
        }
    }
}
