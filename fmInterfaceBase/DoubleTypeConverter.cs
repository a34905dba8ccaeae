/*
 * Converts text typed into a double property cell, passing strings through the UI formatting
 * helper before the base DoubleConverter parses them. If any exception occurs, it shows one
 * localized error box and returns the property's current value, so the bad edit leaves the stored
 * value unchanged.
 */
using Sylenix.Utils;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using StringConverter = Sylenix.Utils.StringConverter;

#nullable disable
namespace fmInterfaceBase
{
    public sealed class DoubleTypeConverter : DoubleConverter
    {
        /// <summary>
        /// This is true only during the error box call, so a failure that re-enters this instance
        /// meanwhile returns the old value without opening a second box.
        /// </summary>
        private bool mMsgBoxVisible = false;

        public override object ConvertFrom(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object decValue)
        {
            try
            {
                object formattedValue = decValue is string valueStr ? StringConverter.FormatUiDoubleString(valueStr) : null;
                return base.ConvertFrom(typeDescContext, cultureInfo, formattedValue != null ? formattedValue : decValue);
            }
            catch (Exception)
            {
                if (!this.mMsgBoxVisible)
                {
                    this.mMsgBoxVisible = true;
                    using (LocString messageText = new LocString("Msg_Property_NotValidDecimal", string.Format("{0} is not a valid decimal number", decValue.ToString())))
                    {
                        messageText.InsertParameter("p1", decValue.ToString());
                        using (LocString titleText = new LocString("Msg_Title_Error", "Error"))
                            Globals.ShowMessageBox(messageText.GetString(), new object[3]
                            {
                titleText.GetString(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand
                            });
                    }
                }
                this.mMsgBoxVisible = false;
                // Reads the current value back through the context; for example, typing abc into a
                // cell holding 2.5 yields 2.5 again.
                return typeDescContext.PropertyDescriptor.GetValue(typeDescContext.Instance);
            }
        }
    }
}
