/*
 * BlankType exposes a blank's material-related values, such as transparency, part alignment,
 * offset and heights, by forwarding each read to a native accessor. Its ordering is by Name.
 * BlankTypeSet owns a native pointer and releases it only on explicit disposal.
 */
using Sylenix.Dental;
using System;

namespace Sylenix.DentalDB
{
    public sealed partial class BlankType : Properties, IComparable
    {
        public Boolean IsUserdefined
        {
            get { return IsUserdefinedNative(); }
        }

        public Double Transparency
        {
            get { return GetTransparencyNative(); }
        }

        public BlankTypePartAlignment PartAlignment
        {
            // The native value is cast without a check, so an unknown number comes through as an
            // unnamed BlankTypePartAlignment value.
            get { return (BlankTypePartAlignment)GetPartAlignmentNative(); }
        }

        public Double PartOffset
        {
            get { return GetPartOffsetNative(); }
        }

        public Double Height
        {
            // Height always asks for the maximum size type, so it gives the largest height;
            // UsableHeight is a separate native value.
            get { return GetHeightNative(mellanor.eBlankGeometrySizeType.cBlankGeometrySizeTypeMaximum); }
        }

        public Double UsableHeight
        {
            get { return GetUsableHeightNative(); }
        }

        // overrides base methods
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Compares this with another blanktype
        /// </summary>
        /// <param name="obj">the other blanktype to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public int CompareTo(object obj)
        {
            BlankType o = obj as BlankType;
            if (o == null)
            {
                // A null or a non-BlankType sorts after this object.
                return -1;
            }

            // The comparison is culture-sensitive, and a null name sorts first.
            return String.Compare(this.Name, o.Name);
        }
    }

    public sealed partial class BlankTypeSet : IDisposable
    {
        private unsafe mellanor.blankTypeSet* mpInstance;

        private unsafe void DeleteNative()
        {
            if (mpInstance != null)
            {
                mpInstance = null;

                DeleteBlankTypeSetNative();
            }
        }

        protected unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mpInstance != null)
                {
                    // The pointer is cleared before the native delete, so a repeated Dispose skips
                    // it.
                    mpInstance = null;

                    DeleteBlankTypeSetNative();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
