using System;
using System.Globalization;
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Numeric up-down box that accepts only what its validation mode allows (whole numbers, or
    /// decimal numbers in the current culture) and reports value and text changes through its
    /// own parameterless events.
    /// </summary>
    public class CustomNumericUpDownControl : NumericUpDown
    {
        public enum ValidationMode
        {
            None,
            RegularExpInteger, Integer = RegularExpInteger, Integers = RegularExpInteger, IntegerOnly = RegularExpInteger, Digits = RegularExpInteger,
            RegularExpDouble, Decimals = RegularExpDouble, Float = RegularExpDouble, IntegerOrFloat = RegularExpDouble, IsNumeric = RegularExpDouble, ToRoundedValue = RegularExpDouble,
            ValueRange, fmValidateValueRange = ValueRange, MinMax = ValueRange, MinMaxCheck = ValueRange, MinMaxWrapped = ValueRange, Limit = ValueRange, LimitPositive = ValueRange, LargerZero = ValueRange, GreaterThanMin = ValueRange, Restricted = ValueRange,
            OnChange, ChangeAllowed = OnChange, UserAllowed = OnChange, OnValidated = OnChange, fmValidateCorrectData = OnChange,
        }

        public delegate void ValueChanged();
        public delegate void ValueTextChanged();

        public event ValueChanged ValueChangedEvent;
        public event ValueTextChanged ValueTextChangedEvent;

        public ValidationMode ValMode { get; set; } = ValidationMode.RegularExpDouble;

        /// <summary>
        /// Shows no number (as for "no value"); the box keeps its last value.
        /// </summary>
        public void SetValueEmpty()
        {
            Text = string.Empty;
        }

        public bool IsValueEmpty()
        {
            return string.IsNullOrEmpty(Text);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            ValueChangedEvent?.Invoke();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueTextChangedEvent?.Invoke();
        }

        /// <summary>
        /// Lets through only digits (and, unless the mode is whole numbers, one decimal
        /// separator), a leading minus sign and control keys.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
                return;
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool isSeparator = e.KeyChar.ToString() == separator;
            if (isSeparator && ValMode != ValidationMode.RegularExpInteger && !Text.Contains(separator))
                return;
            if (e.KeyChar == '-' && Minimum < 0 && !Text.Contains("-"))
                return;
            e.Handled = true;
        }
    }
}
