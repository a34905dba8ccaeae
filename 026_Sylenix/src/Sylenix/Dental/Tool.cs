/*
 * Exposes a native tool's IsLocalOnly flag and orders tools by name. Dispose runs Destruct only
 * for explicit disposal, and both paths end in the base class's Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using veltezo;

namespace Sylenix.Dental
{
    public sealed partial class Tool : Properties, IComparable
    {
        #region PROPERTIES
        public unsafe bool IsLocalOnly {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool ret;
                ret = global::Module1.toolIsLocalOnly(tool());
                GC.KeepAlive(this);
                return ret;
            }
        }

        #endregion //PROPERTIES

        private void Destruct() 
        { 
        }

        public sealed override int CompareTo(object obj)
        {
            Tool t = obj as Tool;
            // A null or non-Tool argument yields -1, which places this tool first.
            if (t == null)
                return -1;
            return String.Compare(this.Name, t.Name);
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only explicit disposal runs Destruct. On the finalizer path, the else branch calls
            // base.Dispose(false) directly.
            if (disposing)
            {
                try
                {
                    Destruct();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else base.Dispose(false);
        }
    }
}
