/*
 * Wraps native database-component objects for managed callers. DatabaseComponentContentRef holds a
 * raw native content-reference pointer and compares by pointer identity. DatabaseComponent passes
 * such references back to native code to remove content, checks whether any content exists, and
 * orders and equates components by ID. Every native call takes the pointer from
 * databaseComponent() and is followed by GC.KeepAlive, so the wrapper stays reachable until the
 * call returns.
 */
using System;
using static mellanor.NativeApi;

namespace Sylenix
{
	namespace DentalDB
	{
		public sealed partial class DatabaseComponentContentRef
		{
			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			unsafe mellanor.dbcompContentRef* mpRef;

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public unsafe DatabaseComponentContentRef(mellanor.dbcompContentRef* pRef)
			{
				// Stores the pointer as given, with no null check, so a wrapper may hold null;
				// RemoveContent treats that as nothing to remove.
				mpRef = pRef;
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public unsafe mellanor.dbcompContentRef* dbcompContentRef()
			{
				// Hands out the raw pointer without keeping this wrapper alive; RemoveContent
				// passes it to native code.
				return mpRef;
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public override unsafe bool Equals(Object obj)
			{

				if (obj == null)
					return false;

				// The as-cast yields null for any other type, so objects of other classes are
				// never equal to a content reference.
				DatabaseComponentContentRef pA =
					obj as DatabaseComponentContentRef;

				if (pA == null)
					return false;

				// Equality is pointer identity: two wrappers built separately around the same
				// native reference are equal.
				if (pA.mpRef == mpRef)
					return true;

				return false;
			}

			//------------------------------------------------------------------------
			//------------------------------------------------------------------------
			public override int GetHashCode()
			{
				return ObjID.GetHashCode();
			}
		};

		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed partial class DatabaseComponent : Dental.Properties
		{
			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public override String ToString()
			{
				// Prefers the display name from the base properties; a null or empty display name
				// falls back to Name.
				if(!String.IsNullOrEmpty(base.ObjectDisplayName))
				{
					return base.ObjectDisplayName;
				}
				else
				{
					return this.Name;
				}
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe void EnsureShortcutValid()
			{
				// Passes the native component pointer to the native shortcut function.
				dbcomp_ensureShortcutValid( databaseComponent());

				// Keeps this wrapper reachable until the native call has returned, so the
				// collector cannot reclaim it while its pointer is still in use.
				GC.KeepAlive( this);
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool RemoveContent( DatabaseComponentContentRef pContentRef)
			{
				// pContentRef itself must not be null, or this line throws; a wrapper around a
				// null pointer returns false without calling native code.
				mellanor.dbcompContentRef* pR = pContentRef.dbcompContentRef();
				if(pR == null)
					return false;

				// The native removal result is returned unchanged, after the keep-alive.
				bool bResult = dbcomp_removeContent( databaseComponent(), pR);

				GC.KeepAlive( this);

				return bResult;
			}

			// ------------------------------------------------------------------------
			// ------------------------------------------------------------------------
			public unsafe bool HasContent()
			{
				// A non-zero handle for the first content entry means at least one entry exists;
				// zero means the component is empty.
				bool bResult = dbcomp_getConstContentsFirst( databaseComponent()) != 0;

				GC.KeepAlive( this);

				return bResult;
			}

			/// <summary>
			/// compare for sorting by ID
			/// </summary>
			/// <param name="obj">other object for comparison</param>
			/// <returns>result of ID comparison of both objects</returns>
			public int CompareTo(object obj)
			{
				if (obj == null) return -1;
				DatabaseComponent other = obj as DatabaseComponent;
				// Components are compared only when both IDs are non-null; every other case falls
				// through to -1.
				if ((other != null) && (this.ID != null) && (other.ID != null))
				{
					return this.ID.CompareTo(other.ID);
				}
				// -1 covers non-components and missing IDs, so this component sorts before such
				// objects and is never Equal to them.
				return -1;
			}

			/// <summary>
			/// equality based on IDs
			/// </summary>
			/// <param name="obj">other object to test</param>
			/// <returns>true if equal</returns>
			public sealed override bool Equals(object obj)
			{
				// True only when CompareTo returns 0, e.g. two components with the same non-null
				// ID; a null ID on either side gives -1 and therefore false, even for the same
				// instance.
				return CompareTo(obj) == 0;
			}

			/// <summary>
			/// returns the hashcode of the ID
			/// </summary>
			/// <returns>The hashcode</returns>
			public sealed override int GetHashCode()
			{
				// ID must be non-null here, or the call throws NullReferenceException; equal IDs
				// give equal hashes, which matches Equals.
				return this.ID.GetHashCode();
			}
		}
	} // Namespace DentalDB

} // Namespace Sylenix
