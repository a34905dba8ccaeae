using Sylenix.Dental;
using fmInterfaceBase.Windows.Panels;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// item for representing restoration types
    /// </summary>
    public class PartTypeItem : RelationItem
    {
        /// <summary>
        /// constructor of PartTypeItem
        /// </summary>
        /// <param name="pType">restoration type of the item</param>
        /// <param name="_isValid">validation state</param>
        /// <param name="_stringID">multi-lingual string ID</param>
        /// <param name="_icon">icon to use</param>
        public PartTypeItem(IPartType pType, bool _isValid, string _stringID, string _icon)
            : base(pType, _isValid, _stringID, _icon)
        {
        }

        /// <summary>
        /// gets the restoration type of this item
        /// </summary>
        /// <returns>restoration type of this item</returns>
        public IPartType GetPartType() => RelationObject as IPartType;

        /// <summary>
        /// gets the name of the restoration type
        /// </summary>
        /// <returns>restoration type name of this item</returns>
        public override string ToString()
        {
            if (RelationObject is IPartType _iPartType)
            {
                // A part type whose identifier equals its base identifier is shown unindented with
                // its display string as it is.
                if (_iPartType.BaseIdentifierString == _iPartType.IdentifierString)
                {
                    return _iPartType.DisplayString;
                }
                else
                {
                    // A variant is indented with five spaces, and its display string is passed
                    // through LocString first, which the base branch does not do.
                    return "     " + new Sylenix.Utils.LocString(_iPartType.DisplayString).GetString();
                }
            }
            // Anything that is not an IPartType, null included, shows a fixed "-invalid-" that is
            // never translated.
            return "-invalid-";
        }
    }
}
