using System;
using System.Text;

using Sylenix.Geo;

namespace fmCalculationInfo
{
    public class ToolpathCalcInfo : CalcInfo
    {

        /// <summary>
        /// enumerator describing calculation status
        /// </summary>
        public enum ToolpathStatus : int
        {
            /// <summary>
            /// Values count from zero in this order, so reordering them changes the numbers any
            /// stored int value maps to.
            /// </summary>
            ToBeCalc,   // not calculated so far
            OK,    // OK
            Failed,    // failed to calculate
            Skipped,   // toolpath was skipped because of user request
            Unknown    // some disaster happened, status cannot be evaluated at all
        };


        #region properties
        /// <summary>
        /// id of toolpath generation
        /// </summary>
        public int ID
        { get; set; }

        /// <summary>
        /// index of this toolpath in calculation instance
        /// </summary>
        public int Index
        { get; set; }

        /// <summary>
        /// index of part in calculation instance
        /// </summary>
        public int PartIndex
        { get; set; }

        /// <summary>
        /// result of merger of duplicates
        /// </summary>
        public int PartMergeIndex
        { get; set; }

        /// <summary>
        /// index of tool in calculation instance
        /// </summary>
        public int ToolIndex
        { get; set; }

        /// <summary>
        /// result of merger of duplicates
        /// </summary>
        public int ToolMergeIndex
        { get; set; }

        /// <summary>
        /// index of ncs of toolpath
        /// </summary>
        public int NCSIndex
        { get; set; }

        /// <summary>
        /// id of frame of ncs
        /// </summary>
        public int FrameID
        { get; set; }

        /// <summary>
        /// origin of coordinate system
        /// in NC coordinates, NC offsets must be taken
        /// </summary>
        public Point3d Origin
        { get; set; }

        /// <summary>
        /// X direction as above
        /// </summary>
        public Vector3d X
        { get; set; }

        /// <summary>
        /// Y direction as above
        /// </summary>
        public Vector3d Y
        { get; set; }

        /// <summary>
        /// Z direction as above
        /// </summary>
        public Vector3d Z
        { get; set; }

        /// <summary>
        /// length of G0 toolpath portions in mm
        /// </summary>
        public double G0Length
        { get; set; }

        /// <summary>
        /// length of G1 toolpath portions in mm
        /// </summary>
        public double G1Length
        { get; set; }

        /// <summary>
        /// G0 time in time span
        /// </summary>
        public TimeSpan G0Time
        { get; set; }

        /// <summary>
        /// G1 time in time span
        /// </summary>
        public TimeSpan G1Time
        { get; set; }

        /// <summary>
        /// status of calculation
        /// </summary>
        public ToolpathStatus Status
        {
            get;
            set;
        }

        #endregion
        #region constructors

        /// <summary>
        /// constructor
        /// </summary>
        public ToolpathCalcInfo(
            int id,
            int index,
            string name,
            int partIndex,
            int toolIndex,
            int ncsIndex,
            int frameID,
            Point3d origin,
            Vector3d x,
            Vector3d y,
            Vector3d z,
            double g0Length,
            double g1Length,
            TimeSpan g0Time,
            TimeSpan g1Time,
            ToolpathStatus status,
            string value)
            :base(string.Empty, value)
        {
            this.ID = id;
            this.Index = index;
            // Name is set after the base constructor, which was given an empty name.
            this.Name = name;
            this.PartIndex = partIndex;
            // Both merge indices start equal to the raw indices until a merge changes them.
            this.PartMergeIndex = partIndex;
            this.ToolIndex = toolIndex;
            this.ToolMergeIndex = toolIndex;
            this.NCSIndex = ncsIndex;
            this.FrameID = frameID;
            this.Origin = origin;
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.G0Length = g0Length;
            this.G1Length = g1Length;
            this.G0Time = g0Time;
            this.G1Time = g1Time;
            this.Status = status;

        }

        #endregion

        #region methods




        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("ToolpathCalcInfo:");
            result.Append("\t|\t");
            result.Append("ID = "); result.Append(this.ID.ToString());
            result.Append("\t|\t");
            // Name is appended without calling ToString, so a null name prints as empty, but a
            // null Origin, axis or Value further down still throws.
            result.Append("Name = "); result.Append(this.Name);
            result.Append("\t|\t");
            result.Append("PartIndex = "); result.Append(this.PartIndex.ToString());
            result.Append("\t|\t");
            result.Append("PartMergeIndex = "); result.Append(this.PartMergeIndex.ToString());
            result.Append("\t|\t");
            result.Append("ToolIndex = "); result.Append(this.ToolIndex.ToString());
            result.Append("\t|\t");
            result.Append("ToolMergeIndex = "); result.Append(this.ToolMergeIndex.ToString());
            result.Append("\t|\t");
            result.Append("NCSIndex = "); result.Append(this.NCSIndex.ToString());
            result.Append("\t|\t");
            result.Append("FrameID = "); result.Append(this.FrameID.ToString());
            result.Append("\t|\t");
            result.Append("Origin = "); result.Append(this.Origin.ToString());
            result.Append("\t|\t");
            result.Append("X = "); result.Append(this.X.ToString());
            result.Append("\t|\t");
            result.Append("Y = "); result.Append(this.Y.ToString());
            result.Append("\t|\t");
            result.Append("Z = "); result.Append(this.Z.ToString());
            result.Append("\t|\t");
            result.Append("G0Length = "); result.Append(this.G0Length.ToString());
            result.Append("\t|\t");
            result.Append("G1Length = "); result.Append(this.G1Length.ToString());
            result.Append("\t|\t");
            result.Append("G0Time = "); result.Append(this.G0Time.ToString());
            result.Append("\t|\t");
            result.Append("G1Time = "); result.Append(this.G1Time.ToString());
            result.Append("\t|\t");
            result.Append("Status = "); result.Append(this.Status.ToString());
            result.Append("\t|\t");
            result.Append("Value = "); result.Append(this.Value.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }
        #endregion
    }
}
