using System.Drawing;

namespace fmInterfaceBase.Windows.Panels
{
    /// <summary>
    /// An object in a relation list (machine, material, part type...) with its validation state
    /// ([-] invalid, [?] indeterminate, [v] valid), its string id (Tag) and an optional icon.
    /// </summary>
    public class RelationItem
    {
        public object RelationObject { get; }
        public ValidState ValidationState { get; set; }
        public string Tag { get; }
        public Image Icon { get; }

        public RelationItem(object relationObject, ValidState validationState, string stringID)
            : this(relationObject, validationState, stringID, null)
        {
        }

        public RelationItem(object relationObject, bool isValid, string stringID)
            : this(relationObject, isValid ? ValidState.Valid : ValidState.Invalid, stringID, null)
        {
        }

        public RelationItem(object relationObject, bool isValid, string stringID, Image icon)
            : this(relationObject, isValid ? ValidState.Valid : ValidState.Invalid, stringID, icon)
        {
        }

        /// <param name="iconName">Name of the icon image (Globals.GetImage).</param>
        public RelationItem(object relationObject, bool isValid, string stringID, string iconName)
            : this(relationObject, isValid, stringID, Globals.GetImage(iconName))
        {
        }

        public RelationItem(object relationObject, ValidState validationState, string stringID, Image icon)
        {
            RelationObject = relationObject;
            ValidationState = validationState;
            Tag = stringID;
            Icon = icon;
        }

        /// <summary>
        /// The item is valid ([v]); invalid and indeterminate items are not. Setting it makes the
        /// item valid or invalid.
        /// </summary>
        public bool IsValid
        {
            get { return ValidationState == ValidState.Valid; }
            set { ValidationState = value ? ValidState.Valid : ValidState.Invalid; }
        }

        /// <summary>
        /// Whether the item may be chosen as a default.
        /// </summary>
        public virtual bool CanBeADefault => true;

        public override string ToString()
        {
            return RelationObject?.ToString() ?? string.Empty;
        }
    }
}
