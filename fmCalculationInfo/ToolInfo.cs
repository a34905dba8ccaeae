/*
 * Describes the tools of a calculation and the magazines that hold them. ToolCalcInfo keeps an
 * index for linking to toolpaths, a separate IndexMerge that starts equal to it, and an ID on
 * which equality and hashing rest. Tools with the same ID therefore collapse in hash-based
 * collections whatever their index. Diameter and the formatted strings are derived on each read
 * from Radius and Length. ToolMagazineCalcInfo only groups a list of tools under a name and prints
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace fmCalculationInfo
{
    /// <summary>
    /// describes a single tool, used in calculation
    /// </summary>
    public class ToolCalcInfo : CalcInfo
    {

        #region properties

        /// <summary>
        /// index of this tool in calculation instance
        /// </summary>
        public int Index
        { get; set; }

        /// <summary>
        /// result of merger of duplicates (equal ids)
        /// </summary>
        public int IndexMerge
        { get; set; }

        /// <summary>
        /// id of tool used in machine calc
        /// </summary>
        public int ID
        { get; set; }

        /// <summary>
        /// type of tool
        /// </summary>
        public int Type
        { get; set; }

        /// <summary>
        /// radius of tool
        /// </summary>
        public double Radius
        { get; set; }

        /// <summary>
        /// diameter of tool
        /// </summary>
        public double Diameter
        {
            get
            {
                // Computed on each read, so it follows later Radius changes; Radius 3 gives
                // Diameter 6.
                return this.Radius * 2;
            }
        }

        /// <summary>
        /// length of tool
        /// </summary>
        public double Length
        { get; set; }

        /// <summary>
        /// diameter of tool, formatted for UI output
        /// </summary>
        public string DiameterFormatted
        {
            get
            {
                // Formats the derived Diameter, not the stored Radius.
                return landaRex.CultureUtil.FormatDecimalNumber(this.Diameter, 3);
            }
        }

        /// <summary>
        /// length of tool, formatted for UI output
        /// </summary>
        public string LengthFormatted
        {
            get
            {
                return landaRex.CultureUtil.FormatDecimalNumber(this.Length, 3);
            }
        }

        #endregion




        #region constructors

        /// <summary>
        /// Name goes to the base and Value stays empty.
        /// </summary>
        public ToolCalcInfo(
            int index,
            int id,
            int type,
            string name,
            double radius,
            double length)
            : base(name, String.Empty)
        {
            this.Index = index;
            // IndexMerge starts equal to Index and differs only once something sets it afterwards.
            this.IndexMerge = index;
            this.ID = id;
            this.Type = type;
            this.Type = type;
            this.Radius = radius;
            this.Length = length;
        }

        #endregion

        #region methods

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("ToolCalcInfo:");
            result.Append("\t|\t");
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");
            result.Append("Index = "); result.Append(this.Index.ToString());
            result.Append("\t|\t");
            result.Append("IndexMerge = "); result.Append(this.IndexMerge.ToString());
            result.Append("\t|\t");
            result.Append("ID = "); result.Append(this.ID.ToString());
            result.Append("\t|\t");
            result.Append("Type = "); result.Append(this.Type.ToString());
            result.Append("\t|\t");
            result.Append("Radius = "); result.Append(this.Radius.ToString());
            result.Append("\t|\t");
            result.Append("Length = "); result.Append(this.Length.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }

        /// <summary>
        /// compares equality of the id only
        /// this may not be totally transparent. So call carefully
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and non-tool objects are never equal. For two tools only ID is compared, so
            // tools with Index 1 and Index 4 that both have ID 12 are equal.
            if (obj == null)
            {
                return false;
            }

            ToolCalcInfo other = obj as ToolCalcInfo;
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.ID.Equals(other.ID);
            }
        }

        /// <summary>
        /// remapping to ID for distribution of duplicates
        /// </summary>
        public override int GetHashCode()
        {
            // Uses only ID, matching Equals, so tools that are equal always produce the same hash.
            return this.ID.GetHashCode();
        }

        public string LocTypeName
        {
            get
            {
                // Type is stored as an int, so each ToolTypes member is cast for comparison; any
                // value outside these six cases returns an empty string.
                switch (this.Type)
                {
                    case (int)ToolTypes.TSLOTCUTER:
                        {
                            // Each result holds a lookup key and English text separated by a pipe.
                            return "Tool_type_tslotcutter|T-slot cutter";
                        }

                    case (int)ToolTypes.BALLMILL:
                        {
                            return "Tool_type_ball|Ballmill";
                        }

                    case (int)ToolTypes.ENDMILL:
                        {
                            return "Tool_type_end|Endmill";
                        }

                    case (int)ToolTypes.BULLNOSE:
                        {
                            return "Tool_type_bullnose|Bullnose";
                        }

                    case (int)ToolTypes.DRILL:
                        {
                            return "Tool_type_drill|Drill tool";
                        }

                    case (int)ToolTypes.LOLLIPOP:
                        {
                            return "Tool_type_lollipop|Lollipop";
                        }

                    default:
                        {
                            return String.Empty;
                        }
                }
            }
        }

        #endregion
    }


    /// <summary>
    /// magazine instance, containing tools
    /// </summary>
    public class ToolMagazineCalcInfo : CalcInfo
    {
        #region properties
        /// <summary>
        /// Kept by reference as passed in and may be null, which ToString tolerates.
        /// </summary>
        public List<ToolCalcInfo> Tools
        { get; set; }
        #endregion

        #region constructors

        /// <summary>
        /// constructor
        /// </summary>
        public ToolMagazineCalcInfo(       
            string name,
            List<ToolCalcInfo> tools)
            : base(name, String.Empty)
        {
            this.Tools = tools;
        }

        #endregion


        #region methods
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("ToolMagazineCalcInfo:");
            result.Append("\t|\t");
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");

            // A null list or null entries are skipped, so the output may hold only the header and
            // name; each printed tool follows on its own line.
            if (Tools != null)
            {
                foreach (ToolCalcInfo tool in Tools)
                {
                    if (tool != null)
                    {
                        result.Append("\n");
                        result.Append(tool.ToString());
                    }
                }
            }

            return result.ToString();
        }
        #endregion

    }
}
