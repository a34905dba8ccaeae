/*
 * Wraps a native sinter frame profile: each property forwards a wall, base or support plate
 * setting to a sinterFrameProfile_ getter or setter through the pointer from sinterFrameProfile(),
 * and three flags can only be read. Ordering compares Name with String.Compare, with null or other
 * types placed first. SinterFrameProfileSet keeps one native pointer; Dispose reaches
 * ReleaseInstance, which clears that pointer and calls the parameterless native release, so the
 * release runs at most once per set instance.
 */
using System;
using static mellanor.NativeApi;

namespace Sylenix
{
	namespace DentalDB
	{
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed partial class SinterFrameProfile : Dental.Properties, System.IComparable
		{
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool WallReducedHeight
			{
				get
				{
					// Every accessor reads or writes the native profile directly; nothing is
					// cached on the managed side.
					bool bVal = sinterFrameProfile_isWallReducedHeight(sinterFrameProfile());
					GC.KeepAlive(this);
					return bVal;
				}
				set
				{
					// KeepAlive follows each native call so the wrapper outlives the pointer use.
					sinterFrameProfile_setWallReducedHeight(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double WallHeight
			{
				// WallReducedHeight and WallHeight are written independently; nothing here makes
				// one depend on the other.
				get
				{
					double dVal = sinterFrameProfile_getWallHeight(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					// Values are passed unchecked; any range limits are up to the native profile.
					sinterFrameProfile_setWallHeight(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool WallTopAlignPart
			{
				// WallTopAlignPart and WallTopOffset are likewise separate native values that this
				// wrapper never reconciles.
				get
				{
					bool bVal = sinterFrameProfile_isWallTopAlignPart(sinterFrameProfile());
					GC.KeepAlive(this);
					return bVal;
				}
				set
				{
					sinterFrameProfile_setWallTopAlignPart(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double WallTopOffset
			{
				get
				{
					double dVal = sinterFrameProfile_getWallTopOffset(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					sinterFrameProfile_setWallTopOffset(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double WallCenterOffset
			{
				get
				{
					double dVal = sinterFrameProfile_getWallCenterOffset(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					sinterFrameProfile_setWallCenterOffset(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double WallThickness
			{
				get
				{
					double dVal = sinterFrameProfile_getWallThickness(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					sinterFrameProfile_setWallThickness(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double BaseThickness
			{
				// Base settings can be written whatever UsesBase reports; this wrapper does not
				// consult UsesBase before a set.
				get
				{
					double dVal = sinterFrameProfile_getBaseThickness(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					sinterFrameProfile_setBaseThickness(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double BaseExtendedWidth
			{
				get
				{
					double dVal = sinterFrameProfile_getBaseExtendedWidth(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					sinterFrameProfile_setBaseExtendedWidth(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe double SupportPlateThickness
			{
				// The same holds for the support plate: its thickness is set without checking
				// UsesSupportPlate.
				get
				{
					double dVal = sinterFrameProfile_getSupportPlateThickness(sinterFrameProfile());
					GC.KeepAlive(this);
					return dVal;
				}
				set
				{
					sinterFrameProfile_setSupportPlateThickness(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			public unsafe bool AddBaseConnectors
			{
				// AddBaseConnectors is writable, unlike UsesBase, and the two flags are not tied
				// together in this wrapper.
				get
				{
					bool bVal = sinterFrameProfile_getAddBaseConnectors(sinterFrameProfile());
					GC.KeepAlive(this);
					return bVal;
				}
				set
				{
					sinterFrameProfile_setAddBaseConnectors(sinterFrameProfile(),value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool UsesBase
			{
				get
				{
					// UsesBase and UsesSupportPlate are read-only and come from the native
					// profile.
					bool bVal = sinterFrameProfile_usesBase(sinterFrameProfile());
					GC.KeepAlive(this);
					return bVal;
				}
			}
			// ------------------------------------------------------------------------
			public unsafe bool UsesSupportPlate
			{
				get
				{
					bool bVal = sinterFrameProfile_usesSupportPlate(sinterFrameProfile());
					GC.KeepAlive(this);
					return bVal;
				}
			}
			// ------------------------------------------------------------------------
			public unsafe bool IsUserdefined
			{
				get
				{
					// Read-only: whether a profile is user-defined is decided natively.
					bool bVal = sinterFrameProfile_isUserdefined(sinterFrameProfile());
					GC.KeepAlive(this);
					return bVal;
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public override String ToString()
			{
				// Profiles display and sort by Name.
				return this.Name;
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public int CompareTo(Object obj)
			{
				// Null and other types sort before this profile; otherwise order is by
				// culture-aware Name comparison.
				SinterFrameProfile other = obj as SinterFrameProfile;
				// Because null and other types return -1, a profile compared with null is never
				// reported as equal.
				if(other == null)
					return -1;
				// String.Compare uses the current culture, places a null Name before any non-null
				// one and gives 0 for two null Names.
				return String.Compare(Name,other.Name);
			}
		}

		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed class SinterFrameProfileSet : IDisposable
		{
			/// <summary>
			/// A non-null value marks a native set not yet released; ReleaseInstance is the only
			/// member that reads or writes it.
			/// </summary>
			unsafe mellanor.sinterFrameProfileSet* mpInstance;

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			unsafe void ReleaseInstance()
			{
				// Clearing the pointer before release means later Dispose calls do nothing.
				if(mpInstance != null)
				{
					mpInstance = null;
					// The native release takes no argument and acts on the whole sinter frame set.
					sinterFrameProfileSetRelease();
				}
				GC.KeepAlive(this);
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			protected void Dispose(bool bDispose)
			{
				// With false nothing is released; only the public Dispose passes true.
				if(bDispose)
					ReleaseInstance();
			}

			/// <summary>
			/// Releases natively and skips finalization, since no native state remains.
			/// </summary>
			public void Dispose()
			{
				// Repeated calls run ReleaseInstance again but find mpInstance already null, so
				// the native release is not repeated.
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
	}
}
