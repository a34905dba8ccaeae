using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Blank
{
    /// <summary>
    /// One fixture slot as a row of the slot list: its name and the blank that sits in it.
    /// </summary>
    public class FixtureSlotItem
    {
        public FixtureSlotItem(int slotIndex, string slotName, BlankModel blankModel, bool currentSlotMark)
        {
            SlotIndex = slotIndex;
            SlotName = slotName;
            BlankModel = blankModel;
            CurrentSlotMark = currentSlotMark;
        }

        public int SlotIndex { get; private set; }

        public string SlotName { get; private set; }

        public BlankModel BlankModel { get; private set; }

        /// <summary>
        /// The slot of the blank the dialog was opened for.
        /// </summary>
        public bool CurrentSlotMark { get; private set; }

        public Sylenix.Dental.Blank BlankInst { get { return BlankModel != null ? BlankModel.GetBlank() : null; } }

        public string BlankName { get { return BlankInst != null ? BlankInst.Name : string.Empty; } }

        public string BlankType { get { return BlankInst != null && BlankInst.Type != null ? BlankInst.Type.ToString() : string.Empty; } }

        public string BlankMaterial { get { return BlankInst != null && BlankInst.Mat != null ? BlankInst.Mat.ToString() : string.Empty; } }

        public string BlankColor { get { return BlankInst != null && BlankInst.Type != null && BlankInst.Type.ColorScheme != null ? BlankInst.Type.ColorScheme.ToString() : string.Empty; } }

        public string BlankHeight { get { return BlankInst != null && BlankInst.Type != null ? BlankInst.Type.Height.ToString("F2") : string.Empty; } }
    }
}
