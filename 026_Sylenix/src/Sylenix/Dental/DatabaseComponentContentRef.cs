/*
 * Holds a raw dbcompContentRef pointer handed in by the caller and defines equality by the
 * identity of that pointer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using valmebex;
using veltezo;

namespace Sylenix.Dental
{
    /// <remarks>
    /// DO NOT SUBCLASS THIS CLASS.
    /// </remarks>
    public sealed partial class DatabaseComponentContentRef
    {
        unsafe dbcompContentRef* mpRef;

        public unsafe DatabaseComponentContentRef(dbcompContentRef* pRef)
        {
            mpRef = pRef;
        }

        public unsafe dbcompContentRef* dbcompContentRef() { return mpRef; }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override unsafe bool Equals(object obj)
        {
            if (obj == null)
                return false;
            DatabaseComponentContentRef newobj = obj as DatabaseComponentContentRef;
            if (newobj == null)
                return false;
            // Two wrappers are equal exactly when they hold the same native address. For example,
            // two instances built from one pointer compare equal even though they are different
            // objects.
            return newobj.mpRef == mpRef;
        }

        public sealed override int GetHashCode()
        {
            return ObjID.GetHashCode();
        }
    }
}
