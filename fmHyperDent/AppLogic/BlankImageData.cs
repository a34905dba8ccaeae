using System.Collections.Generic;

using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// What a blank image shows of one blank model: the model, its index in the project and
    /// its nested parts.
    /// </summary>
    public class BlankImageData
    {
        public BlankImageData(BlankModel blankModel, int blankIndex)
        {
            BlankModel = blankModel;
            BlankIndex = blankIndex;
            Parts = new List<NestedPart>();
        }

        public BlankModel BlankModel { get; private set; }

        public int BlankIndex { get; private set; }

        public List<NestedPart> Parts { get; private set; }
    }
}
