/*
 * Reads display and layout values of a native machine type and falls back to fixed defaults when
 * no native object is attached. Each getter checks lsMachineType() for null, calls the native
 * getter, then keeps the wrapper alive on both paths. Machine types sort and print by Name.
 */
using System;
using static mellanor.NativeApi;

namespace Sylenix
{
	// ============================================================================
    // ============================================================================
    namespace DentalDB
    {   
		// ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        public sealed partial class LSMachineType: Dental.DomainObject, System.IComparable
        {
			public unsafe double ModelExtDepth
			{
				get
				{
					// Without a native machine type, the depth defaults to 10.0.
					if(lsMachineType() != null)
					{
                        double d = lsMachineType_getModelExtDepth( lsMachineType());
                        GC.KeepAlive( this);
                        return d;
					}
                    // The fallback path also keeps the wrapper alive, because the null check above
                    // already used its pointer.
                    GC.KeepAlive( this);
					return 10.0;
				}
			}
			 
			//--------------------------------------------------------------------
			//--------------------------------------------------------------------
			public unsafe int CountExcludeAreas()
			{
				// With no native object there are no exclude areas, so 0 is returned; otherwise
				// the native count is cast to int.
				if(lsMachineType() != null)
				{
                    int i = (int)lsMachineType_countExcludeAreas( lsMachineType());
                    GC.KeepAlive( this);
                    return i;
				}
                GC.KeepAlive( this);
				return 0;
			}

			
			//--------------------------------------------------------------------
			//--------------------------------------------------------------------
			public unsafe double Transparency
			{
				get
				{
					// A default transparency of 0.75 applies when the native object is missing.
					if(lsMachineType() != null)
					{
                        double d = lsMachineType_getTransparency( lsMachineType());
                        GC.KeepAlive( this);
                        return d;
					}
                    GC.KeepAlive( this);
					return 0.75;
				}
			}
			
			//--------------------------------------------------------------------
			//--------------------------------------------------------------------
			public int CompareTo(object obj)
			{
				// Null or other types give -1; otherwise Names are compared culture-sensitively.
				LSMachineType other = obj as LSMachineType;
				if(other == null)
					return -1;
				return String.Compare(Name,other.Name);
			}

			public override String ToString()
			{
				return Name;
			}

			
        };

        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        public sealed class LSMachineTypeSet
        {
			/// <summary>
			/// Empty constructor; the set holds no state of its own.
			/// </summary>
			public LSMachineTypeSet()
			{
			}
 		};

        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
    }
}
