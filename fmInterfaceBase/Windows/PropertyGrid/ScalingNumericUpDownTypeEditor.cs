using System;

using Sylenix.Dental;

namespace fmInterfaceBase.Windows.PropertyGrid
{
    /// <summary>
    /// A numeric up/down type inside a property dialog for integer numbers representing a 
    /// scaling scale code.
    /// </summary>
    public sealed class ScalingNumericUpDownTypeEditor : NumericUpDownTypeEditor
    {
        /// <summary>
        /// Initialize parameters to optimal setting for scale codes.
        /// </summary>
        public ScalingNumericUpDownTypeEditor()
        {
            // Limits, step and decimal places all come from ScaleCodeManager, so the spin box
            // works in scale codes, not in scale factors.
            Minimum = (decimal)ScaleCodeManager.ScaleCodeMin();
            Maximum = (decimal)ScaleCodeManager.ScaleCodeMax();
            Increment = (decimal)ScaleCodeManager.ScaleCodeStep();
            DecimalPlaces = ScaleCodeManager.ScaleCodeDecimalPlaces();
            // Unlike the integer and double editors, the shown value is formatted to the scale
            // code's decimal places.
            UseDecimalPlaceFormatting = true;
            ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.RegularExpDouble;
        }

        /// <summary>
        /// Convert a value to one that can be handled by the numeric up/down control.
        /// The value is interpreted to be a scaling factor.
        /// </summary>
        /// <param name="val">A value of type double.</param>
        /// <returns>A decimal type value that equals to val.</returns>
        protected override decimal ConvertFrom(object val)
        {
            // The stored scale factor is turned into a scale code for display; ConvertTo performs
            // the reverse step.
            return (decimal)ScaleCodeManager.ScaleFactorToScaleCode((double)val);
        }

        /// <summary>
        /// Convert a decimal value to a double type value.
        /// </summary>
        /// <param name="val">The decimal type value.</param>
        /// <returns>A double type value.</returns>
        protected override object ConvertTo(decimal val)
        {
            // The code is converted back to the factor stored in the property, so the property
            // never holds the code itself.
            return ScaleCodeManager.ScaleCodeToScaleFactor((double)val);
        }

    }
}
