/*
 * Holds a record of name, position, id, type, geometry and lifetime values, built through Create;
 * equality, hashing and ordering all use only Position, and ToString shows Name.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace Sylenix.DentalDB
{
	public sealed partial class MagazineEntry : WrappedUnmanaged
	{
		private void DisposeManaged()
		{
		}

		private void DisposeUnmanaged()
		{
		}

		/// <summary>
		/// Each argument is stored as given; the TimeSpan and minute-count pairs are set
		/// independently of each other.
		/// </summary>
		public static MagazineEntry Create(string name, int position, int id, int type, double radius, double length, TimeSpan maxLifeTime, TimeSpan workTime, uint maxLifeTimeMinutes, uint workTimeMinutes)
		{
			return new MagazineEntry
			{
				Name = name,
				Position = position,
				Id = id,
				Type = type,
				Radius = radius,
				Length = length,
				MaxLifeTime = maxLifeTime,
				WorkTime = workTime,
				MaxLifeTimeMinutes = maxLifeTimeMinutes,
				WorkTimeMinutes = workTimeMinutes
			};
		}

		public bool IsEmpty
		{
			get
			{
				// True only when Id is 0 and Name is null or empty.
				return (byte)((this.Id == 0 && string.IsNullOrEmpty(this.Name)) ? 1 : 0) != 0;
			}
		}

		/// <summary>
		/// Orders by Position: 3 against 5 gives -1, 5 against 3 gives 1, and equal positions give
		/// 0; null or another type gives -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			MagazineEntry magazineEntry = obj as MagazineEntry;
			if (magazineEntry == null)
			{
				return -1;
			}
			if (this.Position == magazineEntry.Position)
			{
				return 0;
			}
			int result = -1;
			if (this.Position > magazineEntry.Position)
			{
				result = -result;
			}
			return result;
		}

		public sealed override bool Equals(object obj)
		{
			return (byte)((this.CompareTo(obj) == 0) ? 1 : 0) != 0;
		}

		/// <summary>
		/// Returning Position keeps hashing consistent with Equals, which also compares only
		/// Position.
		/// </summary>
		public sealed override int GetHashCode()
		{
			return this.Position;
		}

		public sealed override string ToString()
		{
			return this.Name;
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally makes the base cleanup run even if the local hook throws.
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.DisposeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
