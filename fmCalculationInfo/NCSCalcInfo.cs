/*
 * Describes one NC suborigin as an origin point plus three axis vectors, with an index that
 * toolpaths point to through NCSIndex. Equals and GetHashCode look only at the axes and the
 * origin, so two suborigins at the same place compare equal whatever their index, name or value.
 * All coordinate comparisons are exact, with no tolerance.
 */
using System;
using System.Linq;
using System.Text;

using Sylenix.Geo;

namespace fmCalculationInfo
{
    public class NCSCalcInfo : CalcInfo
    {
        #region properties

        /// <summary>
        /// Matched against ToolpathCalcInfo.NCSIndex in CalculationInstance.BuildDependencies; it
        /// plays no part in equality or hashing.
        /// </summary>
        public int Index
        { get; set; }


        public Point3d Origin
        { get; set; }


        public Vector3d X
        { get; set; }

        public Vector3d Y
        { get; set; }

        public Vector3d Z
        { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// constructor
        /// </summary>
        public NCSCalcInfo(
            int index,
            Point3d origin,
            Vector3d x,
            Vector3d y,
            Vector3d z)
            : base(string.Empty, string.Empty)
        {
            // Name and Value stay empty; this type is described only by its index and geometry.
            this.Index = index;
            this.Origin = origin;
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        #endregion

        #region methods
        /// <summary>
        /// compares all outstanding members only, becauuse this matters for merging
        /// </summary>
        public override bool Equals(object obj)
        {
            // For null, or an object that is not an NCSCalcInfo, the inherited Equals is used.
            // CalcInfo does not override it, so references are compared and the result is false.
            if (obj == null)
            {
                return base.Equals(obj);
            }

            NCSCalcInfo other = obj as NCSCalcInfo;
            if (other == null)
            {
                return base.Equals(obj);
            }
            else
            {

                bool equal = true;

                // A null axis or origin on either side makes the result false, even when the same
                // member is null on both sides.
                equal &= IsVectorEqual(other.X, this.X);

                equal &= IsVectorEqual(other.Y, this.Y);

                equal &= IsVectorEqual(other.Z, this.Z);

                if (equal)
                {
                    // values equal, so compare further
                    if (other.Origin == null || this.Origin == null)
                    {
                        return false;
                    }
                    else
                    {
                        return IsPointEqual(other.Origin, this.Origin);
                    }
                }
                else
                {
                    return false;
                }
            }
        }




        private static bool IsVectorEqual(Vector3d vec1, Vector3d vec2)
        {
            if (vec1 == null || vec2 == null)
            {
                return false;
            }

            bool equal = true;

            // Exact == on doubles: 1.0 and 1.0000000001 differ, 0.0 and -0.0 match, and NaN never
            // matches.
            equal &= vec1.X == vec2.X;
            equal &= vec1.Y == vec2.Y;
            equal &= vec1.Z == vec2.Z;

            return equal;
        }

        private static bool IsPointEqual(Point3d pt1, Point3d pt2)
        {
            if (pt1 == null || pt2 == null)
            {
                return false;
            }

            bool equal = true;

            equal &= pt1.X == pt2.X;
            equal &= pt1.Y == pt2.Y;
            equal &= pt1.Z == pt2.Z;

            return equal;

        }

        /// <summary>
        /// Hash based on the axes and the origin, matching the members compared by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                // Each null member contributes 0, and unchecked lets the multiply-by-31 chain wrap
                // on overflow instead of throwing.
                hash = hash * 31 + (this.X == null ? 0 : CoordinateHash(this.X.X, this.X.Y, this.X.Z));
                hash = hash * 31 + (this.Y == null ? 0 : CoordinateHash(this.Y.X, this.Y.Y, this.Y.Z));
                hash = hash * 31 + (this.Z == null ? 0 : CoordinateHash(this.Z.X, this.Z.Y, this.Z.Z));
                hash = hash * 31 + (this.Origin == null ? 0 : CoordinateHash(this.Origin.X, this.Origin.Y, this.Origin.Z));
                return hash;
            }
        }

        private static int CoordinateHash(double x, double y, double z)
        {
            unchecked
            {
                int hash = 17;
                // Zero is mapped to 0 before hashing, so 0.0 and -0.0, which == treats as equal in
                // Equals, always share a hash. Example: an all-zero vector gives
                // ((17*31+0)*31+0)*31+0 = 506447.
                hash = hash * 31 + (x == 0 ? 0 : x.GetHashCode());
                hash = hash * 31 + (y == 0 ? 0 : y.GetHashCode());
                hash = hash * 31 + (z == 0 ? 0 : z.GetHashCode());
                return hash;
            }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("NCSCalcInfo:");
            result.Append("\t|\t");
            result.Append("Index = "); result.Append(this.Index.ToString());
            result.Append("\t|\t");
            // Origin and all three axes must be non-null here, since ToString is called on each.
            result.Append("Origin = "); result.Append(this.Origin.ToString());
            result.Append("\t|\t");
            result.Append("X = "); result.Append(this.X.ToString());
            result.Append("\t|\t");
            result.Append("Y = "); result.Append(this.Y.ToString());
            result.Append("\t|\t");
            result.Append("Z = "); result.Append(this.Z.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }

        #endregion

    }

}
