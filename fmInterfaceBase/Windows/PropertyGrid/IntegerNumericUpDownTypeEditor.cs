using System;

namespace fmInterfaceBase.Windows.PropertyGrid
{
    /// <summary>
    /// A numeric up/down type inside a property dialog for integer numbers.
    /// Some aspects are first handled by the base class.
    /// </summary>
    public sealed class IntegerNumericUpDownTypeEditor : NumericUpDownTypeEditor
    {
        /// <summary>
        /// Initialize parameters to optimal setting for integers.
        /// </summary>
        public IntegerNumericUpDownTypeEditor()
        {
            // The limits span the whole int range, so every int value can be shown and the spin
            // box itself never clamps a stored value.
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            Increment = 1;
            DecimalPlaces = 0;
            UseDecimalPlaceFormatting = false;
            ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.RegularExpInteger;
        }

        /// <summary>
        /// Convert a value to one that can be handled by the numeric up/down control.
        /// For integers this is straight forward.
        /// </summary>
        /// <param name="val">A value of type integer.</param>
        /// <returns>A decimal type value that equals to val.</returns>
        protected override decimal ConvertFrom(object val)
        {
            // The unboxing cast only accepts a boxed int; a value of any other type throws here.
            var value = (int)val;
            // A value the property info rejects is not shown; the box keeps its current value, and
            // only without a box is the rejected value passed through.
            if ((mPropInfo != null) && mPropInfo.IsAValidValue(value))
                return value;
            else
                return mNumericUpDown != null ? mNumericUpDown.Value : value;
        }

        /// <summary>
        /// Convert a decimal value to an integer type value.
        /// </summary>
        /// <param name="val">The decimal type value.</param>
        /// <returns>An integer type value.</returns>
        protected override object ConvertTo(decimal val)
        {
            // The cast drops the fraction, so 2.9 becomes 2 and -2.9 becomes -2; a decimal beyond
            // the int range throws an OverflowException.
            var value = (int)val;
            if ((mPropInfo != null) && mPropInfo.IsAValidValue(value))
                return value;
            else
                return mNumericUpDown != null
                    ? (int)mNumericUpDown.Value
                    : value;
        }

        /// <summary>
        /// Used by the base class GetEditorValue. If the value is valid, then an out value
        /// of true is returned.
        /// </summary>
        /// <param name="identifier">The identifier of the object</param>
        /// <param name="obj">The value to check</param>
        /// <param name="value">
        /// out variable containing the value to check if false == true, otherwise the valid value.
        /// </param>
        /// <returns>Whether the value is valid or not.</returns>
        protected override bool GetValidValueEvent(string identifier, object obj, ref decimal value)
        {
            // Without property info or with a null object every value is accepted.
            bool retVal = true;
            if (mPropInfo != null && obj != null)
                retVal = mPropInfo.IsAValidValue(obj);

            return retVal;
        }
    }
}
