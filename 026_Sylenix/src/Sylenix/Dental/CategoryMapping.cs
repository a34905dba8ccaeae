/*
 * CategoryMapping reads a native mapping's user-defined flag, number and type through Module1
 * calls on categoryMapping(), and it orders mappings by Name. CategoryMappingSet holds a native
 * set pointer and answers two queries for a given type: the next free number from a starting
 * point, and whether any mapping of that type exists. Enum values cross the boundary by direct
 * casts between CategoryMappingType and the native eCategoryMappingType.
 */
using System;
using Sylenix.Utils;
using System.Runtime.InteropServices;
using System.Diagnostics.Contracts;

namespace Sylenix.Dental
{
    public sealed partial class CategoryMapping : Properties, IComparable
    {
        #region Members

        /// <summary>
        /// A static field rather than a const, so its value can be reassigned at run time.
        /// </summary>
        static public int MaxNumber = 1000000;

        unsafe public bool IsUserdefined
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                var _result = global::Module1.ajxg(this.categoryMapping());
                GC.KeepAlive(this);
                return _result;
            }
        }
        unsafe public int Number
        {
            get
            {
                var _result = global::Module1.ajxk(this.categoryMapping());
                GC.KeepAlive(this);
                return _result;
            }
            set
            {
                // The setter passes the value to native code without any range check of its own.
                global::Module1.ajxl(this.categoryMapping(), value);
                GC.KeepAlive(this);
            }
        }

        unsafe public CategoryMappingType Type
        {
            get
            {
                var _result = global::Module1.ajxm(this.categoryMapping());
                GC.KeepAlive(this);
                return (CategoryMappingType)_result;
            }
            set
            {
                // The cast keeps the numeric value, so the managed and native enums must number
                // their members the same way.
                global::Module1.ajxn(this.categoryMapping(), (global::veltezo.categoryMappingType.eCategoryMappingType)value);
                GC.KeepAlive(this);
            }
        }

        #endregion


        public override sealed int CompareTo(object obj)
        {
            // Null or non-CategoryMapping arguments return -1, which places this mapping before
            // them.
            CategoryMapping cm = obj as CategoryMapping;
            if ((object)cm == null)
                return -1;
            // Uses String.Compare's culture-sensitive comparison of the two names, and a null Name
            // sorts before any non-null Name.
            return String.Compare(this.Name, cm.Name);
        }
    }


    public sealed class CategoryMappingSet : IDisposable
    {
        #region Members

        /// <summary>
        /// Native set pointer; disposal clears it to null.
        /// </summary>
        private unsafe global::veltezo.categoryMappingSet* mpInstance = null;

        #endregion

        #region IDisposable members

        private unsafe void DisposeDispose()
        {
            if (this.mpInstance != null)
                this.mpInstance = null;
        }
        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The pointer is cleared only when disposing is true; the finalizer path leaves it as
            // it is.
            if (disposing)
            {
                if (this.mpInstance != null)
                    this.mpInstance = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        unsafe public int GetNextFreeNumber(CategoryMappingType type, int startingFrom)
        {
            // type and startingFrom are forwarded as given. mpInstance is not null-checked, so a
            // call after Dispose passes a null pointer.
            int _result = global::Module1.ajxe(this.mpInstance, (global::veltezo.categoryMappingType.eCategoryMappingType)type, startingFrom);
            GC.KeepAlive(this);
            return _result;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool HasMapping(CategoryMappingType type)
        {
            var _result = global::Module1.ajxf(this.mpInstance, (global::veltezo.categoryMappingType.eCategoryMappingType)type);
            GC.KeepAlive(this);
            return _result;
        }
    }
}
