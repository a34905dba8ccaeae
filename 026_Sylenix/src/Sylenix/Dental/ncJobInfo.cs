/*
 * Copies a native ncJobInfo into a 136-byte block and gives it managed equality. CompareTo asks
 * ncDatabaseManager.similar and returns 0 for similar jobs and -1 for anything else, including
 * null and other types. Equals is CompareTo == 0, while GetHashCode hashes Ncfile, so hash-based
 * collections see equal jobs together only when similar jobs share an Ncfile hash.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
	public sealed unsafe partial class NcJobInfo
	{
		public NcJobInfo(ncJobInfo* info)
		{
			ncJobInfo* ptr = (ncJobInfo*)Module1.@new(136UL);
			bool constructed = false;
			try
			{
				bool flag = ptr != null;
				if (flag)
				{
					this.mpInfo = ptr->__ctor(info);
				}
				else
				{
					this.mpInfo = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(ptr, 136UL);
				}
			}
			GC.KeepAlive(this);
		}

		public ncJobInfo* info()
		{
			return this.mpInfo;
		}

		public bool Empty
		{
			get
			{
				// Emptiness is decided by the static ncDatabaseManager.isEmpty on the native copy,
				// not by any managed field.
				bool empty = ncDatabaseManager.isEmpty(this.mpInfo);
				GC.KeepAlive(this);
				return empty;
			}
		}

		public int CompareTo(object obj)
		{
			bool flag = obj == null;
			int result;
			if (flag)
			{
				result = -1;
			}
			else
			{
				NcJobInfo ncJob = obj as NcJobInfo;
				bool flag2 = ncJob == null;
				if (flag2)
				{
					result = -1;
				}
				else
				{
					ncJobInfo* mpInfo = ncJob.mpInfo;
					int then = ncDatabaseManager.similar(this.mpInfo, mpInfo) ? 0 : ~0;
					GC.KeepAlive(this);
					result = then;
				}
			}
			return result;
		}

		public sealed override bool Equals(object obj)
		{
			return this.CompareTo(obj) == 0;
		}

		public sealed override int GetHashCode()
		{
			return this.Ncfile.GetHashCode();
		}

		private ncJobInfo* mpInfo;
	}

}
