/*
 * Exposes the settings of a native bar profile as managed properties and orders profiles by name.
 * Every accessor fetches the native pointer through barProfile(), makes one veltezo call, and then
 * calls GC.KeepAlive so the wrapper stays reachable until the native call has returned. Enum
 * properties are converted by numeric value in both directions, so the managed and native enums
 * must keep matching numbers.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using Sylenix.Utils;
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed partial class BarProfile : Properties, IComparable
    {
            /// <summary>
            /// The cast is by number, so a managed value with no native counterpart is passed
            /// through as its raw integer.
            /// </summary>
            public unsafe BarProfileType ProfileType
            {
                get
                {
                    var __pTmp = veltezo.ajiw(barProfile());
                    GC.KeepAlive(this);
                    return (BarProfileType)(__pTmp);
                }
                set
                {
                    veltezo.ajiv(barProfile(), (veltezo.barProfileType)(value));
                    GC.KeepAlive(this);
                }
            }
    
            /// <summary>
            /// Diameter, Width and Height are written straight to the native profile, with no range
            /// or sign check in this wrapper; every read goes back to the native object, and
            /// nothing is cached.
            /// </summary>
            public unsafe double Diameter
            {
                get
                {
                    var __pTmp = veltezo.ajiy(barProfile());
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajix(barProfile(), value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double Width
            {
                get
                {
                    var __pTmp = veltezo.ajja(barProfile());
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajiz(barProfile(), value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double Height
            {
                get
                {
                    var __pTmp = veltezo.ajjc(barProfile());
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajjb(barProfile(), value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe BarEndsType EndsType
            {
                get
                {
                    var __pTmp = veltezo.ajjg(barProfile());
                    GC.KeepAlive(this);
                    return (BarEndsType)(__pTmp);
                }
                set
                {
                    veltezo.ajjf(barProfile(), (veltezo.barEndsType)(value));
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double IntrusionDistance
            {
                get
                {
                    var __pTmp = veltezo.ajji(barProfile());
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajjh(barProfile(), value);
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe double ConeHeight
            {
                get
                {
                    var __pTmp = veltezo.ajjk(barProfile());
                    GC.KeepAlive(this);
                    return (double)(__pTmp);
                }
                set
                {
                    veltezo.ajjj(barProfile(), value);
                    GC.KeepAlive(this);
                }
            }
    
            /// <summary>
            /// Read-only, and the bool is marshalled as a single byte, as U1 specifies.
            /// </summary>
            public unsafe bool IsUserdefined
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    var __pTmp = veltezo.ajjn(barProfile());
                    GC.KeepAlive(this);
                    return (bool)(__pTmp);
                }
            }
    
            /// <summary>
            /// Returns the Name from the Properties base, so any display that calls ToString shows
            /// the profile's name.
            /// </summary>
            public override sealed string ToString()
            {
                return base.Name;
            }
            
            /// <summary>
            /// Anything that is not a BarProfile, null included, returns -1 and places this profile
            /// first. Otherwise the names are compared with string.Compare, which is
            /// culture-sensitive. For example, "Bar 2" against "Bar 10" gives a positive result,
            /// because the character '2' sorts after '1'.
            /// </summary>
            public override sealed int CompareTo(object obj)
            {
                BarProfile __pTmp = (obj as BarProfile);
                if (__pTmp is null)
                    return -1;
    
                return string.Compare(Name, __pTmp.Name);
            }
    }
    
    #line default
}
