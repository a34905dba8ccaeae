/*
 * Makes list-valued properties show a fixed placeholder in a property grid instead of their
 * contents.
 */
using Sylenix.Dental;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

#nullable disable
namespace fmInterfaceBase
{
    public sealed class ListTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(
          ITypeDescriptorContext typeDescContext,
          Type destinationType)
        {
            return destinationType == typeof(List<Properties>) || base.CanConvertTo(typeDescContext, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext typeDescContext, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(typeDescContext, sourceType);
        }

        public override object ConvertTo(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object obj,
          Type destinationType)
        {
            // Returns the same placeholder whatever the value or destination type, even for
            // List<Properties>, which CanConvertTo admits.
            return "(...)";
        }

        public override object ConvertFrom(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object obj)
        {
            // Hands the input back unchanged, so a typed string is returned as it is rather than
            // turned into a list.
            return obj;
        }
    }
}
