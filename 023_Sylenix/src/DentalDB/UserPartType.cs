using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Drawing;
using Sylenix.Utils;
using Sylenix.NativePluginLoader;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;
using Sylenix.DentalBase;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    public sealed partial class UserPartType : Sylenix.Dental.Properties, Sylenix.Dental.IDeleteable, Sylenix.DentalBase.IPartType
    {
        /// <summary>
        /// user icon loaded
        /// </summary>
        private bool mUserIconLoaded = false;

        /// <summary>
        /// user icon
        /// </summary>
        private Bitmap mUserIcon;

        /// <summary>
        /// internal helper function
        /// </summary>
        private void CreateLazyMembers()
        {
            // Despite the name this releases the cached icon; Dispose uses it to free the bitmap's
            // GDI handle.
            if (mUserIcon != null)
            {
                mUserIcon.Dispose();
                mUserIcon = null;
            }
        }

        /// <summary>
        /// for debugging purposes 
        /// </summary>
        public sealed override string ToString()
        {
            return DisplayString;
        }

        /// <summary>
        /// Retrieves the localized part type string. Returns string in form (de:[deutsch],en:[english],fr:[french]) where current locale is returned. 
        /// If no localized string found, returns STEP interpretation of type ("TYPE_xx")
        /// </summary>
        public string LocalizedName
        {
            get
            {
                // Null or empty names give an empty string, not a TYPE_xx fallback.
                if (string.IsNullOrEmpty(LocalName)) return string.Empty;

                // Stored as "de|en|fr"; a single unsplit entry is used as the English text.
                string[] parts = LocalName.Split(new char[] { '|' }) ;

                // German is taken only when there are at least two entries, e.g. "Krone|Crown"
                // gives "Krone", but "Crown" alone gives none.
                string deutsch = (parts != null && parts.Length > 0) ? ((parts.Length > 1) ? parts[0] : string.Empty) : string.Empty;
                string english = (parts != null && parts.Length > 0) ? ((parts.Length > 1) ? parts[1] : parts[0]) : string.Empty;
                string french = (parts != null && parts.Length > 2) ? parts[2] : string.Empty;

                Utils.LocString localString = new LocString(deutsch, english, french);
                return localString.GetString();
            }
        }

        /// <summary>
        /// Get the PartType representation for the passed value
        /// </summary>
        /// <param name="val">the native number used to identify the parttype</param>
        /// <returns>the managed part type</returns>
        public static UserPartType FromUserPartTypeValue(int val)
        {
            return null;
        }

        /// <summary>
        /// Checks if two partTypes are equal
        /// </summary>
        /// <param name="pOther">the other partType to test</param>
        /// <returns>equal?</returns>
        public sealed override bool Equals(object pOther)
        {
            // Equality goes by InternName only, so two user types with the same intern name are
            // equal even if other settings differ.
            UserPartType otherPartType = pOther as UserPartType;
            if (otherPartType == null) return false;

            return this.InternName == otherPartType.InternName;
        }

        /// <summary>
        /// partType's equality operator
        /// </summary>
        /// <param name="pt1">the left one</param>
        /// <param name="pt2">the right one</param>
        /// <returns>pt1 == pt2</returns>
        public static bool operator ==(UserPartType pt1, UserPartType pt2)
        {
            // Reference checks first so a comparison with null never calls Equals on a null
            // reference.
            if (object.ReferenceEquals(pt1, pt2)) return true;
            if (object.ReferenceEquals(pt1, null)) return false;
            if (object.ReferenceEquals(pt2, null)) return false;
            return pt1.Equals(pt2);
        }

        /// <summary>
        /// partType's inequality operator
        /// </summary>
        /// <param name="pt1">the left one</param>
        /// <param name="pt2">the right one</param>
        /// <returns>pt1 != pt2</returns>
        public static bool operator !=(UserPartType pt1, UserPartType pt2)
        {
            // Mirrors operator ==, giving the exact opposite result for every input.
            if (object.ReferenceEquals(pt1, pt2)) return false;
            if (object.ReferenceEquals(pt1, null)) return true;
            if (object.ReferenceEquals(pt2, null)) return true;

            return !pt1.Equals(pt2);
        }

        /// <summary>
        /// Computes the identifier string to this type object.
        /// Example- For coping type return "Coping".
        /// </summary>
        public string IdentifierString
        {
            get { return InternName; }
        }

        /// <summary>
        /// Computes the display string of part type object.
        /// </summary>
        public string DisplayString
        {
            get { return LocalizedName; }
        }

        /// <summary>
        /// Computes the icon of part type object.
        /// </summary>
        public System.Drawing.Bitmap Icon
        {
            // The icon returned here is the cached instance, which is disposed along with this
            // object.
            get {
                return UserIcon; 
            }
        }
        /// <summary>
        /// Compares other the current part type. Note: This method does not equally compare the derived classes, i.e n.ph
        /// </summary>
        /// <param name="pOther">The other partType which needs to be compared with current.</param>
        /// <returns>Returns value depending whether both are equal or not. Returns true if both are equal else false.</returns>
        public bool EqualsPartType(object pOther)
        {
            return Equals(pOther);
        }

        /// <summary>
        /// Compares the Base part type from the pOther. Should be a static function.
        /// pOther->BaseType() == this.
        /// </summary>
        /// <param name="pOther">The part type which needs to be checked whether it is derived from current base type.</param>
        public bool IsFromBaseType(object pOther)
        {
            if (pOther == null)
                return false;

            // Compares this type's base with a PartType by number; a UserPartType passed in never
            // matches.
            PartType thisBaseType = BaseType;
            PartType otherPartType = pOther as PartType;

            if (thisBaseType == null || otherPartType == null)
                return false;

            return thisBaseType.TypeValue == otherPartType.TypeValue;
        }

        /// <summary>
        /// Dispose has to be implemented to be used by the C# garbage collector 
        /// </summary>
        /// <param name="disposing">If true, called from Dispose(), else called from finalizer</param>
        [HandleProcessCorruptedStateExceptions]
        protected override sealed void Dispose(bool disposing)
        {
            // Process managed finalizing
            if (disposing)
            {
                // The finally block makes sure the base class is disposed even if releasing the
                // icon throws.
                try
                {
                    // Dispose lazy loaded members
                    CreateLazyMembers();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path no managed members are touched, since they may already be
                // finalized.
                base.Dispose(false);
            }
        }
    }
}
#pragma warning restore 109
