using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// Managed interface for Database component object
    /// </summary>
    public sealed partial class DatabaseComponent : Sylenix.Dental.Properties
    {
        /// <summary>
        /// Ensure that db component has a valid shortcut created (relative to db component name)
        /// </summary>
        public unsafe void EnsureShortcutValid()
        {
            DatabaseComponentWrap.m_EnsureShortcutValid_s(databaseComponent());
        }

        /// <summary>
        /// DB Component ContentRef removal
        /// </summary>
        /// <param name="contentRef">Content reference</param>
        /// <returns>true if successful</returns>
        public unsafe bool RemoveContent(DatabaseComponentContentRef contentRef)
        {
            mellanor.dbcompContentRef* pRef = contentRef.dbcompContentRef();
            // A ref without a native pointer is reported as a failed removal.
            if (pRef == null) return false;
            return DatabaseComponentWrap.m_removeContent_s(databaseComponent(), pRef);
        }

        /// <summary>
        /// Retrieves true if item has content, false if empty set of contents
        /// </summary>
        /// <returns>True if has content, false if empty</returns>
        public unsafe bool HasContent()
        {
            // True for any non-zero native size.
            bool res = DatabaseComponentWrap.m_size_s(databaseComponent()) != 0;
            return res;
        }

        /// <summary>
        /// converts the name to a string
        /// </summary>
        /// <returns>the component name</returns>
        public sealed override string ToString()
        {
            // Prefers the display name and falls back to Name when it is empty.
            if (!String.IsNullOrEmpty(ObjectDisplayName))
                return this.ObjectDisplayName;
            return this.Name;
        }

        /// <summary>
        /// compare for sorting by ID
        /// </summary>
        /// <param name="obj">other object for comparison</param>
        /// <returns>result of ID comparison of both objects</returns>
        public int CompareTo(object obj)
        {
            // Null, another type or a missing ID all give -1, so such objects never compare equal.
            if (obj == null) return -1;
            DatabaseComponent other = obj as DatabaseComponent;
            if ((other != null) && (this.ID != null) && (other.ID != null))
            {
                return this.ID.CompareTo(other.ID);
            }
            return -1;
        }

        /// <summary>
        /// equality based on IDs
        /// </summary>
        /// <param name="obj">other object to test</param>
        /// <returns>true if equal</returns>
        public sealed override bool Equals(object obj)
        {
            // Equality rests entirely on ID ordering, so components without an ID never equal
            // anything, not even themselves.
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// returns the hashcode of the ID
        /// </summary>
        /// <returns>The hashcode</returns>
        public sealed override int GetHashCode()
        {
            // Throws when ID is null, although Equals tolerates a null ID.
            return this.ID.GetHashCode();
        }
    }
}
#pragma warning restore 109
