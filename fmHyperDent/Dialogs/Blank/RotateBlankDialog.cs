/*
 * Edits a blank's Z rotation with a NumericUpDown limited to -359..359, shown in
 * SingleValueDialog's layout. OK calls ApplyValue, which writes the whole-degree value back to the
 * blank.
 */
using System;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Sets the rotation of a blank around its Z axis, in whole degrees.
    /// </summary>
    public class RotateBlankDialog : SingleValueDialog
    {
        private readonly BlankModel mBlankModel;
        private readonly NumericUpDown mAngle;

        public RotateBlankDialog(BlankModel blankModel)
        {
            mBlankModel = blankModel;
            mAngle = new NumericUpDown();
            mAngle.Minimum = -359;
            mAngle.Maximum = 359;
            // Clamps the stored rotation into the control's range, since a Value outside
            // Minimum/Maximum throws; a stored 400 shows as 359.
            mAngle.Value = blankModel != null ? Math.Max(-359, Math.Min(359, blankModel.GetBlankZRotation())) : 0;
            mAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            InitializeLayout(MultiLanguageUtil.TranslateStringID("Form_Dialog_RotateBlank", "Rotate blank"),
                MultiLanguageUtil.TranslateStringID("Form_Dialog_Print_BlankRot", "Blank rotation") + " [" + MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg") + "]",
                mAngle, 300);
        }

        protected override void ApplyValue()
        {
            // With no blank there is nothing to write, and OK just closes.
            if (mBlankModel != null)
                mBlankModel.SetBlankZRotation((int)mAngle.Value);
        }
    }
}
