/*
 * Adds native-backed operations to a database component. Each call gets the native pointer through
 * databaseComponent(), forwards it to Module1 and then keeps this object alive. ToString prefers
 * the display name over the base name.
 */
using System;
using System.Runtime.InteropServices;

using veltezo;

namespace Sylenix.Dental
{
    public sealed partial class DatabaseComponent : Properties
    {
        public unsafe void EnsureShortcutValid()
        {
            global::Module1.dbcompEnsureShortcutValid(databaseComponent());
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveContent(DatabaseComponentContentRef contentRef)
        {
            dbcompContentRef* pRef = contentRef.dbcompContentRef();
            // A content reference that wraps a null pointer returns false without calling native
            // code. A null contentRef itself throws NullReferenceException on the line above.
            if (pRef == null)
                return false;
            bool ret = global::Module1.dbcompRemoveContent(databaseComponent(), pRef);
            GC.KeepAlive(this);
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool HasContent() {
            // The native call returns an integer, and any nonzero value means true.
            bool ret = global::Module1.dbcompHasContent(databaseComponent()) != 0;
            GC.KeepAlive(this);
            return ret;
        }

        public sealed override string ToString()
        {
            if (!String.IsNullOrEmpty(this.ObjectDisplayName))
                return this.ObjectDisplayName;
            return base.Name;
        }
    }
}
