using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using fmInterfaceBase.Components;

namespace fmInterfaceBase.Windows.PropertyGrid
{
    /// <summary>
    /// Property grid editor that edits a number in a drop-down numeric up-down box. Subclasses
    /// convert between the property's type and the box's decimal; a value is taken only when the
    /// property's info (or the IsValidValue handlers) accept it.
    /// </summary>
    public abstract class NumericUpDownTypeEditor : UITypeEditor
    {
        public delegate bool IsValidValueHandler(object value);

        /// <summary>
        /// Asked for every value before it is written back; any handler returning false rejects it.
        /// </summary>
        public static event IsValidValueHandler IsValidValue;

        public decimal Minimum { get; set; } = decimal.MinValue;
        public decimal Maximum { get; set; } = decimal.MaxValue;
        public decimal Increment { get; set; } = 1;
        public int DecimalPlaces { get; set; } = 2;
        public bool UseDecimalPlaceFormatting { get; set; }
        public CustomNumericUpDownControl.ValidationMode ValMode { get; set; }

        /// <summary>
        /// Info of the edited property in a Sylenix properties object; null for other objects.
        /// </summary>
        protected Sylenix.Dental.PropertyInfo mPropInfo = null;
        protected CustomNumericUpDownControl mNumericUpDown = null;

        protected abstract decimal ConvertFrom(object val);
        protected abstract object ConvertTo(decimal val);

        protected virtual bool GetValidValueEvent(string identifier, object obj, ref decimal value)
        {
            return true;
        }

        /// <summary>
        /// Whether the value fits in the box's range; isSupported is false for values a decimal
        /// cannot hold (NaN, infinity, out of range).
        /// </summary>
        protected bool CheckIsValidValue(double value, out bool isSupported)
        {
            isSupported = !double.IsNaN(value) && !double.IsInfinity(value)
                && value >= (double)decimal.MinValue && value <= (double)decimal.MaxValue;
            if (!isSupported)
                return false;
            decimal d = (decimal)value;
            return d >= Minimum && d <= Maximum;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var service = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null || value == null)
                return value;

            mPropInfo = null;
            if (context?.Instance is Sylenix.Dental.Properties props && context.PropertyDescriptor != null)
                mPropInfo = props.GetInfo(context.PropertyDescriptor.Name);

            using (mNumericUpDown = new CustomNumericUpDownControl())
            {
                mNumericUpDown.Minimum = Minimum;
                mNumericUpDown.Maximum = Maximum;
                mNumericUpDown.Increment = Increment;
                mNumericUpDown.DecimalPlaces = DecimalPlaces;
                mNumericUpDown.ValMode = ValMode;
                mNumericUpDown.Value = Math.Max(Minimum, Math.Min(Maximum, ConvertFrom(value)));

                service.DropDownControl(mNumericUpDown);

                decimal newValue = mNumericUpDown.Value;
                object result = ConvertTo(newValue);
                string identifier = context?.PropertyDescriptor?.Name;
                if (!GetValidValueEvent(identifier, result, ref newValue))
                    return value;
                if (IsValidValue != null)
                {
                    foreach (IsValidValueHandler handler in IsValidValue.GetInvocationList())
                    {
                        if (!handler(result))
                            return value;
                    }
                }
                return result;
            }
        }
    }
}
