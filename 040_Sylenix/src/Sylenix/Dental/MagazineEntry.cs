/*
 * Wraps a native tool magazine entry whose numeric fields are read and written through the pointer
 * from magazineEntry(). When that pointer is null, the getters return 0 and the setters do
 * nothing. Create builds an entry and fills it through those setters. Entries compare, test equal
 * and hash by Position alone.
 */
using System;
using Sylenix.Utils;
using Sylenix.Geo;


namespace Sylenix.Dental
{
    public partial class MagazineEntry : WrappedUnmanaged
    {
        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }

        public static MagazineEntry Create(string name, int position, int id, int type, double radius, double length,
            TimeSpan maxLifeTime, TimeSpan workTime, uint maxLifeTimeMinutes, uint workTimeMinutes)
        {
            // Values go through property setters, so if the new entry has no native record the
            // numeric ones are dropped and read back as 0. The TimeSpan and minute arguments are
            // set separately, and nothing here checks that they agree.
            MagazineEntry result = new MagazineEntry();
            result.Name = name;
            result.Position = position;
            result.Id = id;
            result.Type = type;
            result.Radius = radius;
            result.Length = length;
            result.MaxLifeTime = maxLifeTime;
            result.WorkTime = workTime;
            result.MaxLifeTimeMinutes = maxLifeTimeMinutes;
            result.WorkTimeMinutes = workTimeMinutes;
            return result;
        }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally makes base.Dispose run even if the hook throws; disposing true calls
                // the added hook, false calls the removed one.
                try
                {
                    checkNotifyDataAdded();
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
                    checkNotifyDataRemoved();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        public unsafe int Position
        {
            get { return magazineEntry() != null ? magazineEntry()->mPosition : 0; }
            set { if (magazineEntry() != null) magazineEntry()->mPosition = value; }
        }

        public unsafe int Id
        {
            get { return magazineEntry() != null ? magazineEntry()->mId : 0; }
            set { if (magazineEntry() != null) magazineEntry()->mId = value; }
        }

        public unsafe int Type
        {
            get { return magazineEntry() != null ? magazineEntry()->mType : 0; }
            set { if (magazineEntry() != null) magazineEntry()->mType = value; }
        }

        public unsafe double Radius
        {
            get { return magazineEntry() != null ? magazineEntry()->mRadius : 0.0; }
            set { if (magazineEntry() != null) magazineEntry()->mRadius = value; }
        }

        public unsafe double Length
        {
            get { return magazineEntry() != null ? magazineEntry()->mLength : 0.0; }
            set { if (magazineEntry() != null) magazineEntry()->mLength = value; }
        }

        public virtual bool IsEmpty
        {
            get
            {
                // Without a native record Id reads 0, so such an entry counts as empty once Name
                // is null or empty.
                return Id == 0 && string.IsNullOrEmpty(Name);
            }
        }

        public virtual int CompareTo(object obj)
        {
            MagazineEntry other = obj as MagazineEntry;
            if (other == null)
            {
                return -1;
            }
            // Orders by Position only: 3 against 5 gives -1, 7 against 5 gives 1, and equal
            // positions give 0.
            if (Position == other.Position)
            {
                return 0;
            }
            int res = -1;
            if (Position > other.Position)
                res = -res;
            return res;
        }

        public override bool Equals(object obj)
        {
            // Two entries at the same Position are equal even with different Id or Name, and
            // Equals(null) is false because CompareTo gives -1.
            return CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            // Agrees with Equals, since equal entries share a Position.
            return Position;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
