/*
 * Records statistics for one calculation entry: an ID, part, tool, toolpath and NCS indices, plus
 * rapid (G0) and feed (G1) lengths and times. Name and value go to the CalcInfo base. Each of the
 * part, tool and toolpath indices has a separate merge index, and ToString dumps every field as
 * key = value pairs separated by tab and pipe.
 */
using System;

using System.Text;

using fmGeo.Colors;
using fmGeo.Geos.BezierSplines;
using fmGeo.GeoMathematics;
using fmGeo.Misc;
using landaRex;


namespace fmCalculationInfo
{
    public class StatisticCalcInfo : CalcInfo
    {
        public Int32 ID { get; set; }
        public Int32 PartIndex { get; set; }
        /// <summary>
        /// Merge indices are separate settable copies of PartIndex, ToolIndex and ToolpathIndex.
        /// They can be reassigned without touching the index they started from.
        /// </summary>
        public Int32 PartMergeIndex { get; set; }
        
        public Int32 ToolIndex { get; set; }
        public Int32 ToolMergeIndex { get; set; }
        
        public Int32 ToolpathIndex { get; set; }
        public Int32 ToolpathMergeIndex { get; set; }

        public Int32 NCSIndex { get; set; }
        
        public Double G0Length  { get; set; }
        public Double G1Length { get; set; }
        public TimeSpan G0Time { get; set; }
        public TimeSpan G1Time { get; set; }
                
        /// <summary>
        /// The argument order matters because it is long and positional: the indices come before
        /// the lengths, and the lengths come before the times. Swapping g0 and g1 arguments of the
        /// same type would compile unnoticed.
        /// </summary>
        public StatisticCalcInfo(Int32 id, string name, Int32 partIndex, Int32 toolIndex, Int32 toolpathIndex, Int32 ncsIndex, Double g0Length, Double g1Length, TimeSpan g0Time, TimeSpan g1Time, string value)
            :base(name, value)
        {
            ID = id;
            PartIndex = partIndex;
            // Each merge index starts equal to its source index. With partIndex 4, for example,
            // both PartIndex and PartMergeIndex read 4 until one of them is set.
            PartMergeIndex = partIndex;
            
            ToolIndex = toolIndex;
            ToolMergeIndex = toolIndex;
            
            ToolpathIndex = toolpathIndex;
            ToolpathMergeIndex = toolpathIndex;

            NCSIndex = ncsIndex;
            
            G0Length = g0Length;
            G1Length = g1Length;
            G0Time = g0Time;
            G1Time = g1Time;
        }

        /// <summary>
        /// Emits fields in a fixed order: ID, Name, then index and merge index pairs, NCSIndex,
        /// lengths, times and Value. Each field is followed by "\t|\t", so the string ends in a
        /// separator.
        /// </summary>
        public override string ToString()
        {
            StringBuilder infoText = new StringBuilder();
            infoText.Append("ToolpathCalcInfo:");
            infoText.Append("\t|\t");
            infoText.Append("ID = ");infoText.Append(ID.ToString());
            infoText.Append("\t|\t");
            infoText.Append("Name = "); infoText.Append(Name);
            infoText.Append("\t|\t");

            infoText.Append("PartIndex = "); infoText.Append(PartIndex.ToString());
            infoText.Append("\t|\t");
            infoText.Append("PartMergeIndex = "); infoText.Append(PartMergeIndex.ToString());
            infoText.Append("\t|\t");

            infoText.Append("ToolIndex = "); infoText.Append(ToolIndex.ToString());
            infoText.Append("\t|\t");
            infoText.Append("ToolMergeIndex = "); infoText.Append(ToolMergeIndex.ToString());
            infoText.Append("\t|\t");

            infoText.Append("ToolpathIndex = "); infoText.Append(ToolpathIndex.ToString());
            infoText.Append("\t|\t");
            infoText.Append("ToolpathMergeIndex = "); infoText.Append(ToolpathMergeIndex.ToString());
            infoText.Append("\t|\t");

            infoText.Append("NCSIndex = "); infoText.Append(NCSIndex.ToString());
            infoText.Append("\t|\t");
 
            // The doubles and TimeSpans use their default ToString, so number formatting follows
            // the current culture rather than CultureUtil.
            infoText.Append("G0Length = "); infoText.Append(G0Length.ToString());
            infoText.Append("\t|\t");
            
            infoText.Append("G1Length = "); infoText.Append(G1Length.ToString());
            infoText.Append("\t|\t");
            
            infoText.Append("G0Time = "); infoText.Append(G0Time.ToString());
            infoText.Append("\t|\t");
            
            infoText.Append("G1Time = "); infoText.Append(G1Time.ToString());
            infoText.Append("\t|\t");

            infoText.Append("Value = "); infoText.Append(Value.ToString());
            infoText.Append("\t|\t");
            
            return infoText.ToString();
        }
    }
}
