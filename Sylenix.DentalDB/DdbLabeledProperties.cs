/*
 * Exposes the settings of a native labeled-tag profile as managed properties, and gives the
 * profile set a release path. Each getter and setter of LabeledTagProfile calls a native get or
 * set function on the pointer from labeledTagProfile(). It casts enums and counts between the
 * managed and native types, then calls GC.KeepAlive so the wrapper outlives the call. Profiles
 * sort and print by Name. LabeledTagProfileSet releases its native set at most once through
 * Dispose.
 */
using System;
using static mellanor.NativeApi;

namespace Sylenix
{
	namespace DentalDB
	{
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed partial class LabeledTagProfile: Dental.Properties, System.IComparable
		{
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe TagContentType ContentType
			{
				// The native enum is cast numerically to TagContentType, so both enumerations must
				// use the same underlying values; no range check is made.
				get
				{
					TagContentType iType = (DentalDB.TagContentType)labeledTagProfile_getContentType(labeledTagProfile());
					// Keeps this wrapper reachable until the native getter has returned, so the
					// object behind labeledTagProfile() cannot be collected mid-call.
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					// The setter casts back to the native enum; an undefined managed value passes
					// through unchecked.
					labeledTagProfile_setContentType(labeledTagProfile(), (mellanor.eTagContentType)value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe TagContentPattern ContentPattern
			{
				get
				{
					// Uses the same numeric enum mapping as ContentType, here between the native
					// pattern enum and TagContentPattern.
					TagContentPattern iType = (DentalDB.TagContentPattern)labeledTagProfile_getContentPattern(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setContentPattern(labeledTagProfile(), (mellanor.eTagContentPattern)value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe int ContentMaxChars
			{
				get
				{
					// The native count is cast to int; the setter forwards its value with no range
					// check, so a negative number reaches native code unchanged.
					int iType = (int)labeledTagProfile_getContentMaxChars(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setContentMaxChars(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool OutlineClosed
			{
				get
				{
					// The outline flag lives only in the native profile; no managed field caches
					// it.
					bool iType = labeledTagProfile_getOutlineClosed(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setOutlineClosed(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe double TextHeight
			{
				get
				{
					// Backed by labeledTagProfile_getLabelTextHeight; each get reads the native
					// value again, since nothing is cached here.
					double iType = labeledTagProfile_getLabelTextHeight(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setLabelTextHeight(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe double TextDepth
			{
				get
				{
					// TextDepth is backed by the native label-depth accessors,
					// labeledTagProfile_getLabelDepth and labeledTagProfile_setLabelDepth.
					double iType = labeledTagProfile_getLabelDepth(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setLabelDepth(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe double PartDistance
			{
				get
				{
					// No units or limits are applied on the managed side; whatever the native
					// profile stores is returned.
					double iType = labeledTagProfile_getPartDistance(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setPartDistance(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe double PlaneThickness
			{
				get
				{
					double iType = labeledTagProfile_getPlaneThickness(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setPlaneThickness(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe uint ConnectorCount
			{
				get
				{
					// The connector count is unsigned on both sides, so the setter cannot be
					// handed a negative value.
					uint iType = labeledTagProfile_getConnectorCount(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setConnectorCount(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe double ConnectorRadius
			{
				get
				{
					// ConnectorRadius is backed by labeledTagProfile_getConRadius and
					// labeledTagProfile_setConRadius.
					double iType = labeledTagProfile_getConRadius(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setConRadius(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			public unsafe double SafetyOffset
			{
				get
				{
					double iType = labeledTagProfile_getSafetyOffset(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setSafetyOffset(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			public unsafe double DistToPrep
			{
				get
				{
					// DistToPrep is backed by labeledTagProfile_getTagsDistToPrep and its matching
					// setter.
					double iType = labeledTagProfile_getTagsDistToPrep(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setTagsDistToPrep(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool IsActive
			{
				get
				{
					// The active state is stored only in the native profile; setting it changes
					// nothing on the managed side.
					bool iType = labeledTagProfile_isActive(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
				set
				{
					labeledTagProfile_setIsActive(labeledTagProfile(), value);
					GC.KeepAlive(this);
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool IsUserdefined
			{
				// There is no setter, so callers can read this flag through the wrapper but cannot
				// change it.
				get
				{
					bool iType = labeledTagProfile_isUserdefined(labeledTagProfile());
					GC.KeepAlive(this);
					return iType;
				}
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public override String ToString()
			{
				// Prints only Name, which also drives the sort order in CompareTo.
				return this.Name;
			}
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public int CompareTo(Object obj)
			{
				// Null or any non-profile returns -1, so this profile sorts before it.
				LabeledTagProfile other = obj as LabeledTagProfile;
				if(other == null)
					return -1;
				// String.Compare is culture-sensitive and ranks a null Name below any string; "A"
				// against "B" gives a negative result.
				return String.Compare(Name,other.Name);
			}
		};

		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed class LabeledTagProfileSet : IDisposable
		{
			/// <summary>
			/// Native set pointer; null means nothing is held or it has already been released.
			/// </summary>
			unsafe mellanor.labeledTagProfileSet* mpInstance;

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			unsafe void ReleaseInstance()
			{
				if(mpInstance != null)
				{
					// The pointer is cleared before the native release, so a second Dispose skips
					// the release instead of repeating it.
					mpInstance = null;
					// The native release takes no argument, so mpInstance is not passed to it.
					labeledTagProfileSetRelease();
				}
				GC.KeepAlive(this);
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			protected void Dispose(bool bDispose)
			{
				// Only an explicit dispose releases the set; with false nothing happens.
				if(bDispose)
					ReleaseInstance();
			}

			public void Dispose()
			{
				Dispose(true);
				// Suppresses finalization once the set is released; the class declares no
				// finalizer of its own.
				GC.SuppressFinalize(this);
			}
		}
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
	} // Namespace DentalDB

} // Namespace Sylenix
