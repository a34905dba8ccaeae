using System.Collections.Generic;

namespace fmHyperDent
{
    /// <summary>
   /// Structure carrying the most important part params that the user may enter when filtering the Inqueue list 
    /// </summary>
    public struct FilterPartParams
    {
        public Sylenix.Dental.IPartType PartType;
        public bool IncUnassignedPartType;
        public Sylenix.Dental.Material Material;
        public bool IncUnassignedMaterial;
        public List<Sylenix.Dental.ColorDefinition> Colors;
        public bool IncUnassignedColor;
        /// <summary>
        /// Factor applied to heights when comparing parts against the height filter.
        /// </summary>
        public double Heightscalefactor;
        public string Name;

        /// <summary>
        /// MaxHeight is considered only when MaxHeightFilterValid is set. MaxHeightUseEnvironment
        /// selects the environment-adjusted height.
        /// </summary>
        public bool MaxHeightFilterValid;
        public bool MaxHeightUseEnvironment;
        public double MaxHeight;

        public Dictionary<string, string> CustomFields;

    }




    public enum ProjectTypeView
    {
        None,
        Milling,
        LaserSintering,
    }

}
