/*
 * Holds the outcome of processing one NC file: a status plus rapid (G0) and feed (G1) path lengths
 * and times. Equality and hashing are keyed on the file name when one is set, so two instances
 * with the same non-empty file name count as equal and share a hash code.
 */
using System;

using landaRex;

namespace fmCalculationInfo
{
    /// <summary>
    /// this info is collected during optimization to hand the
    /// result back
    /// </summary>
    public class NCCalcInfo
    {
        /// <summary>
        /// Status reported for the NC file; Unknown is one of three values a caller can pass to the
        /// constructor or set later.
        /// </summary>
        public enum NCCalcStatus
        {
            OK,
            Failed,
            Unknown
        }

        /// <summary>
        /// Only the constructor sets the file name, so the value that Equals and GetHashCode key on
        /// stays fixed for the object's lifetime.
        /// </summary>
        private string mNCfile;
        public string NCfile { get { return mNCfile; } }

        private NCCalcStatus mNCStatus;
        public NCCalcStatus NCStatus { get { return mNCStatus; } set { mNCStatus = value; } }

        public Double G0Length { get; set; }
        public Double G1Length { get; set; }
        public TimeSpan G0Time { get; set; }
        public TimeSpan G1Time { get; set; }

        public NCCalcInfo(string ncfile, NCCalcStatus ncStatus, Double g0Length, Double g1Length, TimeSpan g0Time, TimeSpan g1Time)
        {
            mNCfile = ncfile;
            mNCStatus = ncStatus;
            G0Length = g0Length;
            G1Length = g1Length;
            G0Time = g0Time;
            G1Time = g1Time;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            NCCalcInfo other = obj as NCCalcInfo;
            if (other == null)
                return false;

            // File names are compared only when both are non-empty. If either is null or empty,
            // the check falls through to reference equality.
            if (other != null && !string.IsNullOrEmpty(other.NCfile) && !string.IsNullOrEmpty(NCfile))
            {
                return NCfile.Equals(other.NCfile);
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Matches Equals: a non-empty name gives a hash from its text; otherwise the object's
            // default identity hash is used.
            if (!string.IsNullOrEmpty(NCfile))
            {
                return NCfile.ToString().GetHashCode();
            }

            return base.GetHashCode();
        }
    }
}
