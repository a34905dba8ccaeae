/*
 * Surfaces a native part's hidden and mandatory flags as properties and sorts parts by name. Each
 * accessor gets the native pointer through partInformation(), calls Module1, and then keeps this
 * wrapper alive.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;

namespace Sylenix.Dental
{
    /// <summary>
    /// Wrapper around the native class partInformation.
    /// </summary>
    public sealed partial class PartInformation : Properties, IComparable
    {
        #region PROPERTIES
        public unsafe bool Hidden {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool ret = global::Module1.partInformationGetHidden(partInformation());
                GC.KeepAlive(this);
                return ret;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set { global::Module1.partInformationSetHidden(partInformation(), value); GC.KeepAlive(this); }
        }

        public unsafe bool Mandatory {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool ret = global::Module1.partInformationGetMandatory(partInformation());
                GC.KeepAlive(this);
                return ret;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set { global::Module1.partInformationSetMandatory(partInformation(), value); GC.KeepAlive(this); }
        }

        #endregion //PROPERTIES
        
        public sealed override int CompareTo(object obj)
        {
            PartInformation t = obj as PartInformation;
            // A null or non-PartInformation argument returns -1, so this instance sorts before it.
            if (t == null)
                return -1;
            // String.Compare is culture-sensitive and treats null as less than any string. For
            // example, "Crown" against "Abutment" returns a positive value.
            return String.Compare(this.Name, t.Name);
        }
    }
}
