using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Panels;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// wrapps a blank geometry
    /// </summary>
    public class BlankGeometryItem : RelationItem
    {
        /// <summary>
        /// reference to IRelationControlRow
        /// </summary>
        IRelationControlRow mControlRow = null;

        /// <summary>
        /// constructor of BlankGeometryItem
        /// </summary>
        /// <param name="bGeo">blank geometry</param>
        /// <param name="_isValid">validation state</param>
        /// <param name="controlRow">reference to IRelationControlRow</param>
        /// <param name="_stringID">multi-lingual string ID</param>
        public BlankGeometryItem(BlankGeometry bGeo, bool _isValid, IRelationControlRow controlRow, string _stringID)
            : base(bGeo, _isValid, _stringID)
        {
            // The control row may be null; CanBeADefault then lets the item be a default, because
            // an unchecked parent is assumed and the expanded state defaults to true.
            mControlRow = controlRow;
        }

        /// <summary>
        /// retrieves blank geometry of this item
        /// </summary>
        /// <returns>blank geometry</returns>
        public BlankGeometry GetBlankGeometry() => RelationObject as BlankGeometry;

        /// <summary>
        /// indicates whether a blank geometry is the default
        /// </summary>
        public override bool CanBeADefault => !(mControlRow?.IsParentChecked(this) ?? false)
                && (mControlRow?.WasParentExpanded(this) ?? true);

        /// <summary>
        /// For HyperDent: Blank Geometry name or dedicated term with meaning "any".
        /// </summary>
        /// <returns>Blank Geometry name or "any"</returns>
        public override string ToString()
        {
            // A relation object that is not a BlankGeometry, null included, stands for "all blank
            // geometries" and is not treated as invalid.
            if (RelationObject is BlankGeometry _relationObject)
            {
                return _relationObject.Name;
            }
            else
            {
                // The English text is only the fallback used when the string ID has no
                // translation.
                return MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_AllBlankGeometries", "All blank geometries");
            }
        }
    }
}
