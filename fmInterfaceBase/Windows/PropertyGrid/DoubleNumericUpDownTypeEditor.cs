using System;

namespace fmInterfaceBase.Windows.PropertyGrid
{
    /// <summary>
    /// A numeric up/down type inside a property dialog for double  numbers.
    /// Some aspects are first handled by the base class.
    /// </summary>
    public sealed class DoubleNumericUpDownTypeEditor : NumericUpDownTypeEditor
    {
        /// <summary>
        /// Initialize parameters to optimal setting for doubles.
        /// </summary>
        public DoubleNumericUpDownTypeEditor()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            double dIncr = 0.1;
            // The increment falls back to 0.1 when no global settings object exists or it holds no
            // "incrNumUpDown" value.
            if (Sylenix.Dental.AppGlobals.Instance() != null)
            {
#pragma warning disable 0618
                object incrementSetting = Sylenix.Dental.AppGlobals.Instance().GetValue("incrNumUpDown");
#pragma warning restore 0618

                // The stored setting must be a boxed double; any other boxed type makes the
                // unboxing throw.
                if (incrementSetting != null)
                    dIncr = (double)incrementSetting;
            }
            // The double to decimal cast keeps about 15 significant digits, so 0.1 becomes exactly
            // 0.1m.
            Increment = (decimal)dIncr;
            UseDecimalPlaceFormatting = false;
            ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.RegularExpDouble;
        }

        /// <summary>
        /// Convert a value to one that can be handled by the numeric up/down control.
        /// For doubles special checks are performed if the value can be converted to
        /// a decimal and shown inside the control. If one tries to select a valid value,
        /// it will be converted to the decimal number and put into the numeric up/down
        /// control.
        /// </summary>
        /// <param name="val">A value of type double.</param>
        /// <returns>A decimal type value that equals to val.</returns>
        protected override decimal ConvertFrom(object val)
        {
            // Only a boxed double is accepted; a boxed float or int throws on unboxing.
            var value = (double)val;

            // First check via the property info
            if ((mPropInfo != null) && mPropInfo.IsAValidValue(value))
                return (decimal)value;
            else
            {
                // When the property info can't help to decide we use the double and the
                // decimal type to see if the number will be allowed inside the control.
                bool valid;
                bool isSupported;
                // isSupported tells whether the check could judge the value at all; only a
                // supported and valid value is shown as it is.
                valid = this.CheckIsValidValue(value, out isSupported);
                if (isSupported && valid)
                    return (decimal)value;
                else
                    // Either no property info or something else that we don't understand.
                    return mNumericUpDown != null ? mNumericUpDown.Value : (decimal)value;
            }
        }

        /// <summary>
        /// Convert a decimal value to a double type value.
        /// </summary>
        /// <param name="val">The decimal type value.</param>
        /// <returns>A double type value.</returns>
        protected override object ConvertTo(decimal val)
        {
            // Converting to double may lose digits past about 15 significant figures, so a very
            // long decimal may not round-trip exactly.
            var valDouble = (double)val;

            // First check via the property info
            if ((mPropInfo != null) && mPropInfo.IsAValidValue(valDouble))
                return valDouble;
            else
            {
                // When the property info can't help to decide we use the double and the
                // decimal type to see if the number will be allowed inside the control.
                bool valid;
                bool isSupported;
                // The same fallback check as in ConvertFrom, so both directions accept the same
                // values when no property info exists.
                valid = this.CheckIsValidValue(valDouble, out isSupported);
                if (isSupported && valid)
                    return valDouble;
                else
                    // Either no property info or something else that we don't understand.
                    return mNumericUpDown != null
                        ? (double)mNumericUpDown.Value
                        : valDouble;
            }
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
            // A value is rejected only when a check actually fails; an unsupported check leaves it
            // accepted.
            bool retVal = true;   // Assume we have a valid value.

            if (mPropInfo != null && obj != null)
            {
                // If we have a property info than we only look into it.
                retVal = mPropInfo.IsAValidValue(obj);
            }
            else if (obj != null)
            {
                // This branch is only reached with a non-null object, since unboxing null would
                // throw a NullReferenceException.
                double val = (double)obj;
                bool valid;
                bool isSupported;
                valid = this.CheckIsValidValue(val, out isSupported);
                if (isSupported && !valid)
                    return false;
            }

            return retVal;
        }
        
    }
}
