/*
 * Exposes a native labeled-tag profile record as managed properties, and provides a disposable
 * holder for a native profile set. setLabeledTagProfile finds the record's data and hands its
 * offset to SetUnmanaged. From then on, each property dereferences the pointer from
 * labeledTagProfile(), so reads and writes go straight to native memory. Profiles print and sort
 * by Name.
 */
using System;

namespace Sylenix.Dental
{
    public partial class LabeledTagProfile : Properties, IComparable
    {
        /// <summary>
        /// Reads the second 32-bit word of the record, 4 bytes in. Zero leaves the wrapper
        /// untouched; otherwise 8 is added before SetUnmanaged, so a value of 16 gives offset 24.
        /// </summary>
        unsafe void setLabeledTagProfile(NativeCore.NativeRecord* p)
        {
            uint loc = *((uint*)p + 1);
            if (loc != 0)
            {
                int offs = (int)loc + 8;
                SetUnmanaged(offs);
            }
        }

        public unsafe TagContentType ContentType 
        { 
            // Enum casts convert by numeric value, so the managed and native enums must keep
            // matching member values for this round trip to hold.
            get => (TagContentType)labeledTagProfile()->mContentType;
            set => labeledTagProfile()->mContentType = (veltezo.eTagContentType)value;
        }
        public unsafe TagContentPattern ContentPattern 
        { 
            get => (TagContentPattern)labeledTagProfile()->mContentPattern; 
            set => labeledTagProfile()->mContentPattern = (veltezo.eTagContentPattern)value;
        }
        public unsafe int ContentMaxChars 
        { 
            get => labeledTagProfile()->mContentMaxChars; 
            set => labeledTagProfile()->mContentMaxChars = value;
        }
        public unsafe bool OutlineClosed 
        { 
            get => labeledTagProfile()->mbOutlineClosed; 
            set => labeledTagProfile()->mbOutlineClosed = value;
        }
        public unsafe double TextHeight 
        { 
            get => labeledTagProfile()->mHeight; 
            set => labeledTagProfile()->mHeight = value;
        }
        public unsafe double TextDepth { 
            get => labeledTagProfile()->mDepth; 
            set => labeledTagProfile()->mDepth = value;
        }
        public unsafe double PartDistance
        { 
            get => labeledTagProfile()->mPartDistance; 
            set => labeledTagProfile()->mPartDistance = value;
        }
        public unsafe double PlaneThickness
        { 
            get => labeledTagProfile()->mPlaneThickness; 
            set => labeledTagProfile()->mPlaneThickness = value;
        }
        public unsafe uint ConnectorCount
        { 
            get => labeledTagProfile()->mConnectorCount; 
            set => labeledTagProfile()->mConnectorCount = value;
        }
        public unsafe double ConnectorRadius 
        { 
            get => labeledTagProfile()->mConnectorRadius; 
            set => labeledTagProfile()->mConnectorRadius = value;
        }
        public unsafe double SafetyOffset 
        { 
            get => labeledTagProfile()->mSafetyOffset; 
            set => labeledTagProfile()->mSafetyOffset = value;
        }
        public unsafe double DistToPrep 
        { 
            get => labeledTagProfile()->mDistToPrep; 
            set => labeledTagProfile()->mDistToPrep = value;
        }
        public unsafe bool IsActive
        { 
            get => labeledTagProfile()->mbIsActive; 
            set => labeledTagProfile()->mbIsActive = value;
        }

        public unsafe bool IsUserdefined 
        { 
            // With no setter, managed code cannot change this flag through the wrapper.
            get => labeledTagProfile()->mbIsUserdefined; 
        }

        public override string ToString()
        {
            return Name;
        }
        
        public virtual int CompareTo(object obj)
        {
            // Null or a non-profile gives -1, which places this profile first. Otherwise
            // String.Compare orders by Name; it is culture-sensitive and ranks a null name before
            // any string.
            LabeledTagProfile tp = obj as LabeledTagProfile;
            if (tp == null) 
            {
                return -1;
            }
            return String.Compare(Name, tp.Name);
        }
    }

    public class LabeledTagProfileSet : IDisposable
    {
        /// <summary>
        /// Null means nothing is held and nothing needs releasing.
        /// </summary>
        unsafe veltezo.labeledTagProfileSet* mpInstance;
       
        unsafe void checkDestroyInstance() 
        {
            if (mpInstance != null)
            {
                // The field is cleared before release is called, so a repeated call finds null and
                // releases only once; release is called on the type and is not given the pointer.
                mpInstance = null;
                veltezo.labeledTagProfileSet.release();
            }
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            // Only the disposing path releases anything; with disposing false nothing happens.
            if (disposing)
            {
                if (mpInstance != null) 
                {
                    mpInstance = null;
                    veltezo.labeledTagProfileSet.release();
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
