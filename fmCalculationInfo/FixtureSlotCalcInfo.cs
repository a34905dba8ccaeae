/*
 * One slot of a fixture, identified by an index that blanks refer to through their
 * FixtureSlotIndex.
 */
using System;
using System.Text;

namespace fmCalculationInfo
{
    public class FixtureSlotCalcInfo : CalcInfo
    {
        #region Properties
        public int Index { get; set; }
        /// <summary>
        /// Set by CalculationInstance.BuildDependencies to the first blank whose FixtureSlotIndex
        /// equals Index; stays null when no blank matches and nothing else sets it.
        /// </summary>
        public BlankCalcInfo Blank {get; set;}
        #endregion

        #region constructors
        public FixtureSlotCalcInfo(
                int index,
                string name
                )
            : base(name, String.Empty)
        {
            this.Index = index;
        }
        #endregion

        #region methods
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("FixtureSlotCalcInfo:");
            result.Append("\t|\t");
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");
            result.Append("Index = "); result.Append(this.Index.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }

        #endregion
    }
}
