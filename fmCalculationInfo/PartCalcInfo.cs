using System;
using System.Collections.Generic;

namespace fmCalculationInfo
{
    /// <summary>
    /// describes a single part of a calculation
    /// </summary>
    public class PartCalcInfo : CalcInfo
    {
        #region properties

        /// <summary>
        /// index of this part in calculation instance
        /// </summary>
        public int Index
        { get; set; }

        /// <summary>
        /// result of merger of duplicates
        /// </summary>
        public int IndexMerge
        { get; set; }

        /// <summary>
        /// index of blank, part is placed in
        /// </summary>
        public int BlankIndex
        { get; set; }

        /// <summary>
        /// slot position inside the blank, -1 if none
        /// </summary>
        public int BlankSlotIndex
        { get; set; }

        /// <summary>
        /// position of part in project image, -1 if none
        /// </summary>
        public int ImageIndex
        { get; set; }

        public bool CalcSuccess
        { get; set; }

        public bool ToolPathsExist
        { get; set; }

        public bool MeshLoaded
        { get; set; }

        public bool SystemLocked
        { get; set; }

        public bool Selected
        { get; set; }

        public string TagId
        { get; set; }

        /// <summary>
        /// localization of part type ("id|default text")
        /// </summary>
        public string LocStringType
        { get; set; }

        /// <summary>
        /// path of part file
        /// </summary>
        public string FilePath
        { get; set; }

        /// <summary>
        /// name of strategy (template)
        /// </summary>
        public string StrategyName
        { get; set; }

        /// <summary>
        /// name of nc output
        /// </summary>
        public string NCOutName
        { get; set; }

        public List<string> ImplantNames
        { get; set; }

        public List<PartProperty> UserProperties
        { get; set; }

        /// <summary>
        /// set by CalculationInstance.BuildDependencies
        /// </summary>
        public List<ToolCalcInfo> Tools
        { get; set; }

        public List<ToolpathCalcInfo> ToolPaths
        { get; set; }

        public List<StatisticCalcInfo> Statistics
        { get; set; }

        public List<NCSCalcInfo> NCSInfos
        { get; set; }

        #endregion

        #region constructors

        public PartCalcInfo(int index, int blankIndex, string name)
            : base(name, String.Empty)
        {
            this.Index = index;
            this.IndexMerge = index;
            this.BlankIndex = blankIndex;
            this.BlankSlotIndex = -1;
            this.ImageIndex = -1;
            this.ImplantNames = new List<string>();
            this.UserProperties = new List<PartProperty>();
        }

        #endregion
    }
}
