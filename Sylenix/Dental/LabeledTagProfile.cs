/*
 * Maps a set of tag profile settings onto a native object. Every property getter and setter passes
 * the pointer from labeledTagProfile() to one Module1 function and keeps no managed copy, so each
 * read sees the current native value. Enum values cross by numeric cast between the managed and
 * native enum types. Profiles display and sort by Name: ToString returns it and CompareTo orders
 * by it.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class LabeledTagProfile : Properties, IComparable
    {
        public unsafe TagContentType ContentType
        {
            get
            {
                // The cast converts by underlying number and does no range check. A native value
                // with no matching TagContentType member therefore comes back as an undefined enum
                // value.
                return (TagContentType)Module1.aksi(this.labeledTagProfile());
            }
            set
            {
                // Likewise, an out-of-range managed value reaches the native setter as its raw
                // number.
                Module1.aksh(this.labeledTagProfile(), (fmdental.eTagContentType)value);
            }
        }
        public unsafe Sylenix.Dental.TagContentPattern ContentPattern
        {
            get
            {
                return (TagContentPattern)Module1.aksk(this.labeledTagProfile());
            }
            set
            {
                Module1.aksj(this.labeledTagProfile(), (fmdental.eTagContentPattern)value);
            }
        }
        public unsafe int ContentMaxChars
        {
            get
            {
                return Module1.aksm(this.labeledTagProfile());
            }
            set
            {
                // No range check is made here; negative or zero values reach aksl unchanged.
                Module1.aksl(this.labeledTagProfile(), value);
            }
        }
        public unsafe bool OutlineClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.aksq(this.labeledTagProfile());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.aksp(this.labeledTagProfile(), value);
            }
        }
        public unsafe double TextHeight
        {
            get
            {
                return Module1.akss(this.labeledTagProfile());
            }
            set
            {
                Module1.aksr(this.labeledTagProfile(), value);
            }
        }
        public unsafe double TextDepth
        {
            get
            {
                return Module1.aksu(labeledTagProfile());

            }
            set
            {
                Module1.akst(this.labeledTagProfile(), value);
            }
        }
        public unsafe double PartDistance
        {
            get
            {
                return Module1.aksw(this.labeledTagProfile());
            }
            set
            {
                Module1.aksv(this.labeledTagProfile(), value);
            }
        }
        public unsafe double PlaneThickness
        {
            get
            {
                return Module1.aksy(this.labeledTagProfile());
            }
            set
            {
                Module1.aksx(this.labeledTagProfile(), value);
            }
        }
        public unsafe uint ConnectorCount
        {
            get
            {
                // The property is unsigned, so a negative count cannot be passed in, while zero
                // passes through to aktb.
                return Module1.aktc(labeledTagProfile());
        }
            set
            {
                Module1.aktb(labeledTagProfile(), value);
            }
        }
        public unsafe double ConnectorRadius
        {
            get
            {
                return Module1.akte(this.labeledTagProfile());
            }
            set
            {
                Module1.aktd(this.labeledTagProfile(), value);
            }
        }
        public unsafe double SafetyOffset
        {
            get
            {
                return Module1.aktk(this.labeledTagProfile());
            }
            set
            {
                Module1.aktj(this.labeledTagProfile(), value);
            }
        }
        public unsafe double DistToPrep
        {
            get
            {
                return Module1.aktm(labeledTagProfile());
            }
            set
            {
                Module1.aktl(labeledTagProfile(), value);
            }
        }
        public unsafe bool IsActive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.akto(this.labeledTagProfile());
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.aktn(this.labeledTagProfile(), value);
            }
        }
        public unsafe bool IsUserdefined
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.aktr(labeledTagProfile());
            }
        }


        /// <summary>
        /// Returns Name as it is, so a null Name makes ToString return null.
        /// </summary>
        public sealed override string ToString() => Name;

        /// <summary>
        /// Any object that is not a LabeledTagProfile, null included, gives -1, so this profile
        /// sorts before it. For two profiles, string.Compare orders the names by current culture
        /// and case. For example, "Anterior" against "Molar" gives a negative result, equal names
        /// give 0, and a null Name sorts before any non-null one.
        /// </summary>
        public int CompareTo(object obj) => ((obj is LabeledTagProfile profile) ? string.Compare(this.Name, profile.Name) : -1);
    }
}
