/*
 * Managed wrapper for a native tag profile. Each property forwards to a veltezo.velteZo getter or
 * setter on the pointer from tagProfile(), so values live natively and nothing is cached here.
 * setTagProfile links this wrapper to an existing native profile through SetUnmanaged. Profiles
 * display and sort by Name.
 */
namespace Sylenix.Dental
{
	using System;
	using fmUtils;
	using System.Runtime.InteropServices;
	using fmutils = fmUtils;

	public partial class TagProfile : Properties, System.IComparable
	{
		/// <summary>
		/// Only the 32-bit word four bytes past pProfile is read; when that word is zero, the
		/// wrapper is left untouched.
		/// </summary>
		private unsafe void setTagProfile(NativeCore.TagProfile* pProfile)
		{
			// Is the Profile managed or unmanaged?
			uint pMemory = *(uint*)((byte*)pProfile + 4);
			// if managed we need to call unmanaged with correct position
			if (pMemory != 0)
			{
				// Eight is added to the stored word before the cast: a word of 0x1000 gives 4104
				// (0x1008), which SetUnmanaged receives as an int.
				int nUnmanaged = (int)pMemory + 8;
				this.SetUnmanaged(nUnmanaged);
			}
		}

		#region Properties
		public unsafe TagContentType ContentType
		{
			get { return (TagContentType)veltezo.velteZo.getTagProfileContentType(tagProfile()); }
			// The cast keeps the numeric value, so TagContentType numbers must keep matching
			// veltezo.eTagContentType.
			set { veltezo.velteZo.setTagProfileContentType(tagProfile(), (veltezo.eTagContentType)value); }
		}
		public unsafe TagContentPattern ContentPattern
		{
			get { return (TagContentPattern)veltezo.velteZo.getTagProfileContentPattern(tagProfile()); }
			set { veltezo.velteZo.setTagProfileContentPattern(tagProfile(), (veltezo.eTagContentPattern)value); }
		}
		/// <summary>
		/// The value passes through as a plain int, with no range check on this side.
		/// </summary>
		public unsafe int ContentMaxChars
		{
			get { return veltezo.velteZo.getTagProfileContentMaxChars(tagProfile()); }
			set { veltezo.velteZo.setTagProfileContentMaxChars(tagProfile(), value); }
		}
		public unsafe double TextHeight
		{
			get { return veltezo.velteZo.getTagProfileTextHeight(tagProfile()); }
			set { veltezo.velteZo.setTagProfileTextHeight(tagProfile(), value); }
		}
		/// <summary>
		/// This bool property and the ones after it marshal as one-byte values in both directions.
		/// </summary>
		public unsafe bool OutlineClosed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.velteZo.getTagProfileOutlineClosed(tagProfile()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { veltezo.velteZo.setTagProfileOutlineClosed(tagProfile(), value); }
		}
		public unsafe bool Occlusal
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.velteZo.getTagProfileOcclusal(tagProfile()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { veltezo.velteZo.setTagProfileOcclusal(tagProfile(), value); }
		}
		public unsafe bool IsActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.velteZo.getTagProfileIsActive(tagProfile()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { veltezo.velteZo.setTagProfileIsActive(tagProfile(), value); }
		}
		/// <summary>
		/// Read-only, because no setter forwards this flag to the native profile.
		/// </summary>
		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.velteZo.getTagProfileIsUserdefined(tagProfile()); }
		}
		#endregion
		/// <summary>
		/// Returns Name, so default string formatting shows the profile name.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		/// <summary>
		/// A null argument or one that is not a TagProfile gives -1, so this instance sorts before
		/// it. Otherwise String.Compare orders by Name under the current culture, and a null Name
		/// sorts first.
		/// </summary>
		virtual public int CompareTo(object obj)
		{
			TagProfile o = obj as TagProfile;

			if (o == null)
			{
				return -1;
			}

			return System.String.Compare(this.Name, o.Name);
		}
	}
}
