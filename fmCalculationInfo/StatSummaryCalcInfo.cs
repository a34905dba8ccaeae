/*
 * Summarises a calculation as a tool-change count and a total milling time. It passes a fixed name
 * and an empty value to the CalcInfo base, and ToString renders both fields as one tab-and-pipe
 * separated line.
 */
using System;
using System.Text;

using landaRex;
using fmGeo.Misc;

namespace fmCalculationInfo
{
    public class StatSummaryCalcInfo : CalcInfo
    {
        public int ToolChanges { get; set; }
        public TimeSpan MillingTime { get; set; }
        
        public StatSummaryCalcInfo(Int32 toolChanges, TimeSpan time)
            :base("StatSummaryCalcInfo", string.Empty)
        {
            ToolChanges = toolChanges;
            MillingTime = time;
        }

        /// <summary>
        /// Output looks like "StatSummaryCalcInfo:\t|\tToolChanges = 3\t|\tMillingTime =
        /// 00:12:30\t|\t", with a trailing separator.
        /// </summary>
        public override string ToString()
        {
            StringBuilder infoText = new StringBuilder();
            infoText.Append("StatSummaryCalcInfo:");
            infoText.Append("\t|\t");
            infoText.Append("ToolChanges = "); infoText.Append(ToolChanges.ToString());
            infoText.Append("\t|\t");
            infoText.Append("MillingTime = "); infoText.Append(MillingTime.ToString());
            infoText.Append("\t|\t");
            
            return infoText.ToString();
        }
        
        
    }
}
