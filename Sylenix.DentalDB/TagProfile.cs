/*
 * Exposes a native tag profile's settings as properties: each getter or setter hands the pointer
 * from tagProfile() to a Module1 function, converting enums by cast, then calls GC.KeepAlive so
 * this wrapper stays reachable until the call returns. IsUserdefined is read-only, and ordering
 * and ToString use Name.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;

namespace Sylenix.DentalDB
{
	public sealed partial class TagProfile : Properties, IComparable
	{
		public unsafe TagContentType ContentType
		{
			get
			{
				mellanor.eTagContentType eTagContentType = Module1.qqe(this.tagProfile());
				GC.KeepAlive(this);
				// The cast maps by numeric value, so TagContentType and mellanor.eTagContentType
				// must keep the same underlying values.
				return (TagContentType)eTagContentType;
			}
			set
			{
				// An enum cast does no range check, so a TagContentType value outside the native
				// enum is passed on unchanged.
				Module1.qqd(this.tagProfile(), (mellanor.eTagContentType)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe TagContentPattern ContentPattern
		{
			get
			{
				mellanor.eTagContentPattern eTagContentPattern = Module1.qqg(this.tagProfile());
				GC.KeepAlive(this);
				// The same numeric-value mapping holds between TagContentPattern and
				// mellanor.eTagContentPattern.
				return (TagContentPattern)eTagContentPattern;
			}
			set
			{
				Module1.qqf(this.tagProfile(), (mellanor.eTagContentPattern)value);
				GC.KeepAlive(this);
			}
		}

		public unsafe int ContentMaxChars
		{
			get
			{
				int contentMaxChars = Module1.qqi(this.tagProfile());
				GC.KeepAlive(this);
				return contentMaxChars;
			}
			set
			{
				Module1.qqh(this.tagProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe double TextHeight
		{
			get
			{
				double textHeight = Module1.qqo(this.tagProfile());
				GC.KeepAlive(this);
				return textHeight;
			}
			set
			{
				Module1.qqn(this.tagProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool OutlineClosed
		{
			get
			{
				bool outlineClosed = Module1.qqq(this.tagProfile());
				GC.KeepAlive(this);
				return outlineClosed;
			}
			set
			{
				Module1.qqp(this.tagProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool Occlusal
		{
			get
			{
				bool occlusal = Module1.qqs(this.tagProfile());
				GC.KeepAlive(this);
				return occlusal;
			}
			set
			{
				Module1.qqr(this.tagProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IsActive
		{
			get
			{
				bool isActive = Module1.qqu(this.tagProfile());
				GC.KeepAlive(this);
				return isActive;
			}
			set
			{
				Module1.qqt(this.tagProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool IsUserdefined
		{
			get
			{
				bool isUserdefined = Module1.qqx(this.tagProfile());
				GC.KeepAlive(this);
				return isUserdefined;
			}
		}

		public sealed override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Null or a non-TagProfile returns -1; otherwise string.Compare orders names
		/// culture-sensitively, with a null Name sorting before any other.
		/// </summary>
		public int CompareTo(object obj)
		{
			TagProfile tagProfile = obj as TagProfile;
			if (tagProfile == null)
			{
				return -1;
			}
			return string.Compare(this.Name, tagProfile.Name);
		}
	}
}
