using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Open-file dialog for part files with the geometry preview. It carries the intended part
    /// type, material and colour applied to the loaded parts and the fixture slot they go to.
    /// </summary>
    public class OpenFileDialogObject : OpenFileDialogGeometry
    {
        /// <param name="partType">Part type given to the loaded parts; null keeps their own.</param>
        /// <param name="material">Intended material; null makes it unknown.</param>
        /// <param name="colors">Intended colour; null makes it unknown.</param>
        public OpenFileDialogObject(IPartType partType, Material material, ColorDefinition colors)
        {
            PartType = partType;
            Material = material;
            Color = colors;
            BlankModel blankModel = fmInterfaceBase.Globals.GetCommandContext() != null ? fmInterfaceBase.Globals.GetCommandContext().GetBlankModelFromContext() : null;
            DomainModel model = fmInterfaceBase.Globals.GetCommandContext() != null ? fmInterfaceBase.Globals.GetCommandContext().Model : null;
            if (model != null && blankModel != null)
                for (uint i = 0; i < model.CountBlankmodels(); i++)
                    if (model.GetBlankmodelAt(i) == blankModel)
                        SelectedSlotIdx = (int)i;
        }

        public IPartType PartType { get; set; }

        public Material Material { get; set; }

        public ColorDefinition Color { get; set; }

        /// <summary>
        /// Fixture slot the parts are loaded into: the slot of the current blank, else 0.
        /// </summary>
        public int SelectedSlotIdx { get; set; }
    }
}
