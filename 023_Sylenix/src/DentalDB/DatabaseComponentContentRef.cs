using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    public sealed partial class DatabaseComponentContentRef
    {
        private unsafe mellanor.dbcompContentRef* mpRef;

        public unsafe DatabaseComponentContentRef(mellanor.dbcompContentRef* pRef)
        {
            // The pointer is stored as given and never freed by this class.
            this.mpRef = pRef;
        }

        /// <summary>
        /// native class handle
        /// </summary>
        public unsafe mellanor.dbcompContentRef* dbcompContentRef()
        {
            return mpRef;
        }

        /// <summary>
        /// equality check with native pointer
        /// </summary>
        /// <param name="obj">other object to test</param>
        /// <returns>true if equal</returns>
        public sealed override unsafe bool Equals(object obj)
        {
            if (obj == null) return false;
            DatabaseComponentContentRef other = obj as DatabaseComponentContentRef;
            if (other == null) return false;

            // Two refs are equal only when they share the same native pointer.
            return other.mpRef == this.mpRef;
        }

        /// <summary>
        /// returns the hashcode of the object ID
        /// </summary>
        /// <returns>The hashcode</returns>
        public sealed override int GetHashCode()
        {
            // The hash comes from ObjID while Equals compares pointers, so the two must stay
            // consistent for use as dictionary keys.
            return ObjID.GetHashCode();
        }
    }
}
#pragma warning restore 109
