/*
 * Wraps native blank colour schemes and their layers for managed callers, and adds
 * ColorDefinition, which holds either a plain Color or a BlankColorScheme. Each wrapper member
 * gets its native pointer from blankColorSchemeLayer() or blankColorScheme(), passes it to a
 * Module1 function, then calls GC.KeepAlive(this). BlankColorSchemeSet clears its native pointer
 * on Dispose. ColorDefinition takes its name, display name, ID, ordering, equality and hash from
 * whichever of its two fields is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class BlankColorSchemeLayer : Properties, IComparable
    {
        unsafe public double Height
        {
            get
            {
                var val = Module1.ajbx(blankColorSchemeLayer());
                // Keeps this wrapper reachable until the native call has returned, so the garbage
                // collector cannot reclaim it while its native pointer is still in use; every
                // wrapper call in this file ends the same way.
                GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.ajby(blankColorSchemeLayer(), value);
                GC.KeepAlive(this);
            }
        }
    }
    public sealed partial class BlankColorScheme : Properties, IComparable
    {
        unsafe public bool IsUserdefined { [return: MarshalAs(UnmanagedType.U1)] get { var res = Module1.aiuf(blankColorScheme()) ? true : false; GC.KeepAlive(this); return res;} }

        public sealed override string ToString()
        {
            return Name;
        }

        unsafe public void RemoveLayer(int index)
        {
            Module1.ajoi(blankColorScheme(), index);
            GC.KeepAlive(this);
        }

        unsafe public void RemoveAllLayers()
        {
            Module1.ajoj(blankColorScheme());
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Both indices go to the native call unchanged; no range check is made on the managed
        /// side.
        /// </summary>
        unsafe public void SwapLayers(int index1, int index2)
        {
            Module1.ajok(blankColorScheme(), index1, index2);
            GC.KeepAlive(this);
        }

        unsafe public void ClearToothColors()
        {            
            Module1.ajon(blankColorScheme());
            GC.KeepAlive(this);
        }

        unsafe public bool AllToothColorsSupported { [return: MarshalAs(UnmanagedType.U1)] get { var res = Module1.aiug(blankColorScheme()) ? true : false; GC.KeepAlive(this); return res;} }
    }

    public sealed class BlankColorSchemeSet : IDisposable
    {
        unsafe private veltezo.blankColorSchemeSet*    mpInstance;

        unsafe private void amez()
        {
            if (mpInstance != null)
                mpInstance = (veltezo.blankColorSchemeSet*) 0L;
        }

        /// <summary>
        /// Only the disposing path, reached from Dispose(), clears the pointer; with false nothing
        /// happens.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                amez();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public sealed class ColorDefinition : IComparable
    {
        /// <summary>
        /// Built from a scheme, the colour stays null, so IsValid holds only if A_0 is not null;
        /// the next constructor is the mirror case.
        /// </summary>
        public ColorDefinition(BlankColorScheme A_0)
        {
            mColor  = null;
            mScheme = A_0;
        }

        public ColorDefinition(Color A_0)
        {
            mColor  = A_0;
            mScheme = null;
        }

        private Color mColor;
        private BlankColorScheme mScheme;

        /// <summary>
        /// Orders two definitions of the same kind by delegating to Color.CompareTo or
        /// BlankColorScheme.CompareTo, trying plain colours first. It returns -1 for null, when the
        /// kinds differ (this holds a colour and obj a scheme: the colour branch finds cd.mColor
        /// null, then the scheme branch finds mScheme null), or when neither field is set. An
        /// argument that is not a ColorDefinition makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return -1;

            ColorDefinition cd = (ColorDefinition) obj;
            if (cd != null)
            {
                var colPlain = mColor;
                if (null != colPlain)
                {
                    var other = cd.mColor;
                    if (null != other)
                        return colPlain.CompareTo(other);
                }
                
                var col = mScheme;
                if ( null != col )
                {
                    var other = cd.mScheme;
                    if (null != other)
                        return col.CompareTo(other);
                }
            }

            return -1;
        }
        public Color ColorPlain { get { return mColor; } }
        public BlankColorScheme ColorScheme { get { return mScheme; } }

        public string Name
        {
            get
            {
                var colPlain = mColor;
                if (null != colPlain)
                    return colPlain.Name;

                var col = mScheme;
                if (null != col)
                    return col.Name;

                return string.Empty;
            }
        }

        /// <summary>
        /// Prefers a non-empty display name from the colour, then one from the scheme, and falls
        /// back to Name, so a definition with neither field set yields the empty string.
        /// </summary>
        public string ObjectDisplayName
        { 
            get
            {
                var colPlain = mColor;
                if (null != colPlain && !string.IsNullOrEmpty(colPlain.ObjectDisplayName))
                    return mColor.ObjectDisplayName;

                var col = mScheme;
                if (null != col && !string.IsNullOrEmpty(col.ObjectDisplayName))
                    return mScheme.ObjectDisplayName;

                return Name;
            }             
        }

        public string ObjectID 
        { 
            get
            {
                var colPlain = mColor;
                if (null != colPlain)
                    return colPlain.ID;

                var col = mScheme;
                if (null != col)
                    return col.ID;

                return string.Empty;
            }            
        }
        
        /// <summary>
        /// True only when exactly one of the two fields is set; both null or both set gives false.
        /// </summary>
        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)] 
            get
            {
                var colPlain = mColor;
                if ( (null != colPlain) && (mScheme == null))
                    return true;

                var col = mScheme;
                if ( (colPlain == null) && (null != col) )
                    return true;

                return false;
            }
        }

        public sealed override string ToString()
        {
            return ObjectDisplayName;
        }

        /// <summary>
        /// Equal exactly when CompareTo returns 0, so two empty definitions, or a colour and a
        /// scheme, are never equal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            return ((CompareTo(obj)==0) ? true : false);
        }

        /// <summary>
        /// Hashes the ID of whichever field is set; an empty definition hashes the empty string.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return ObjectID.GetHashCode();
        }
    }
}
