using System;
using System.Collections.Generic;
using System.Text;

namespace fmCalculationInfo
{
    public class BlankCalcInfo : CalcInfo
    {
        #region Properties

        /// <summary>
        /// Index for machine calc instance
        /// </summary>
        public int Index
        { get; set; }

        /// <summary>
        /// index of fixture slot, blank is placed on
        /// </summary>
        public int FixtureSlotIndex
        { get; set; }

        /// <summary>
        /// charge name
        /// </summary>
        public string Charge
        { get; set; }

        /// <summary>
        /// charge id
        /// </summary>
        public string ExternalID
        { get; set; }

        /// <summary>
        /// name of blank type
        /// </summary>
        public string TypeName
        { get; set; }

        /// <summary>
        /// name of geotype
        /// </summary>
        public string GeoTypeName
        { get; set; }


        /// <summary>
        /// name of material, used by blank
        /// </summary>
        public string MaterialName
        { get; set; }

        /// <summary>
        /// is material scaling required ?
        /// </summary>
        public bool MaterialScalingRequired
        { get; set; }

        /// <summary>
        /// formatted x scaling factor
        /// </summary>
        public string ScalingXFormatted
        { get; set; }

        /// <summary>
        /// formatted y scaling factor
        /// </summary>
        public string ScalingYFormatted
        { get; set; }

        /// <summary>
        /// formatted z scaling factor
        /// </summary>
        public string ScalingZFormatted
        { get; set; }

        /// <summary>
        /// blank rotation around z axis (after calculation)
        /// </summary>
        public double BlankZRotation
        { get; set; }


        /// <summary>
        /// colorscheme
        /// </summary>
        public string ColorScheme
        { get; set; }

        /// <summary>
        /// total height of blank
        /// </summary>
        public double Height
        { get; set; }

        /// <summary>
        /// nominal height of blank (before base cutting)
        /// </summary>
        public double NominalHeight
        { get; set; }

        /// <summary>
        /// globel factor for length of all toolpaths,
        /// due to external influences as material removal
        /// </summary>
        public double ToolpathLengthFactor
        { get; set; }

        /// <summary>
        /// parts, blank is contained of
        /// </summary>
        public List<PartCalcInfo> Parts
        { get; set; }

        public bool HasParts
        {
            get
            {
                // False for both a null list and an empty one.
                return Parts != null && Parts.Count > 0;
            }
        }

        /// <summary>
        /// is prefab blank ?
        /// </summary>
        public bool IsPrefabBlank
        { get; set; }


        #endregion

        #region constructors
        public BlankCalcInfo(
            int index,
            int fixtureSlotIndex,
            string name,  // blank name 
            string charge,
            string externalID,
            string typeName,
            string geoTypeName,
            string materialName,
            double height,
            double nominalHeight,
            double toolpathLengthFactor,
            bool isPrefabBlank,
            bool materialScalingRequired,
            string scalingXFormatted,
            string scalingYFormatted,
            string scalingZFormatted,
            double blankZRotation,
            string colorScheme,
            List<PartCalcInfo> parts)
            : base(name, String.Empty)
        {


            this.Index = index;
            // Must equal the Index of a fixture slot for the blank to be linked to it.
            this.FixtureSlotIndex = fixtureSlotIndex;

            this.Charge = charge;
            this.ExternalID = externalID;
            this.TypeName = typeName;
            this.GeoTypeName = geoTypeName;
            this.MaterialName = materialName;

            this.Height = height;
            this.NominalHeight = nominalHeight;
            this.ToolpathLengthFactor = toolpathLengthFactor;

            this.IsPrefabBlank = isPrefabBlank;
            this.MaterialScalingRequired = materialScalingRequired;
            this.ScalingXFormatted = scalingXFormatted;
            this.ScalingYFormatted = scalingYFormatted;
            this.ScalingZFormatted = scalingZFormatted;
            this.BlankZRotation = blankZRotation;
            this.ColorScheme = colorScheme;

            // Replaced by CalculationInstance.BuildDependencies with the parts whose BlankIndex
            // matches Index.
            this.Parts = parts;

        }

        #endregion


        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("BlankCalcInfo:");
            result.Append("\t|\t");
            result.Append("Index = "); result.Append(this.Index.ToString());
            result.Append("\t|\t");
            result.Append("FixtureSlotIndex = "); result.Append(this.FixtureSlotIndex.ToString());
            result.Append("\t|\t");
            result.Append("Name = "); result.Append(this.Name.ToString());
            result.Append("\t|\t");
            // Each string field is dereferenced, so a null Charge, ExternalID, TypeName,
            // GeoTypeName, MaterialName or Name throws here.
            result.Append("Charge = "); result.Append(this.Charge.ToString());
            result.Append("\t|\t");
            result.Append("ExternalID = "); result.Append(this.ExternalID.ToString());
            result.Append("\t|\t");
            result.Append("TypeName = "); result.Append(this.TypeName.ToString());
            result.Append("\t|\t");
            result.Append("GeoTypeName = "); result.Append(this.GeoTypeName.ToString());
            result.Append("\t|\t");
            result.Append("MaterialName = "); result.Append(this.MaterialName.ToString());
            result.Append("\t|\t");
            result.Append("Height = "); result.Append(this.Height.ToString());
            result.Append("\t|\t");
            result.Append("NominalHeight = "); result.Append(this.NominalHeight.ToString());
            result.Append("\t|\t");
            result.Append("ToolpathLengthFactor = "); result.Append(this.ToolpathLengthFactor.ToString());
            result.Append("\t|\t");
            return result.ToString();
        }

    }
}
