/*
 * Models a read/write/execute permission trio, compared by its flags and printed in a compact form
 * such as "rw-". An instance from the no-argument constructor is marked unused and prints as an
 * empty string; one built with flags is marked used.
 */
using System.Text;

namespace cyteRel.ProductStructure
{
    public class LicensePermission
    {
        public bool LicensePermissionUsed { get { return true; } set {} }
        public bool Read { get; set; }
        public bool Write { get; set; }
        public bool Execute { get; set; }

        /// <summary>
        /// Starts true so that only the no-argument constructor marks an instance unused; readonly
        /// still lets constructors assign it.
        /// </summary>
        private readonly bool mUsed = true;

        public LicensePermission()
        {
            mUsed = false;
        }

        public LicensePermission(bool licensePermissionUsed, bool read, bool write, bool execute)
        {
            Read = read;
            Write = write;
            Execute = execute;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            LicensePermission lp;
            if ((lp = obj as LicensePermission) == null) { return false; }
            if (LicensePermissionUsed != lp.LicensePermissionUsed) { return false; }
            if (Read != lp.Read) { return false; }
            if (Write != lp.Write) { return false; }
            if (Execute != lp.Execute) { return false; }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            if (!mUsed) { return string.Empty; }
            StringBuilder sb = new StringBuilder();
            if (LicensePermissionUsed)
            {
                // Each flag becomes one character in r, w, x order; for example, Read and Execute
                // set with Write clear gives "r-x".
                sb.Append(Read ? 'r' : '-');
                sb.Append(Write ? 'w' : '-');
                sb.Append(Execute ? 'x' : '-');
            }
            return sb.ToString();
        }

        public LicensePermission Copy
        {
            get
            {
                // A copy keeps the mUsed state, so an unused instance copies to a new unused one.
                if (!mUsed) { return new LicensePermission(); }
                return new LicensePermission(LicensePermissionUsed, Read, Write, Execute);
            }
        }
    }
}
