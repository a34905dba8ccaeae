/*
 * Lets path properties travel as plain strings in both directions without any parsing or checking
 * of the path text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

#nullable disable
namespace fmInterfaceBase
{
    public sealed class PathTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(
          ITypeDescriptorContext typeDescContext,
          Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(typeDescContext, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext typeDescContext, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(typeDescContext, sourceType);
        }

        public override object ConvertTo(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object path,
          Type destinationType)
        {
            // A null path stays null instead of reaching the base converter.
            if (path == null)
                return null;
            // Uses an exact type check: a string is returned untouched, and any other object goes
            // to the base TypeConverter conversion.
            return path.GetType() == typeof(string) ? path : base.ConvertTo(typeDescContext, cultureInfo, path, destinationType);
        }

        public override object ConvertFrom(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object path)
        {
            if (path == null)
                return null;
            // Applies the same pass-through to incoming values, so an edited string is stored
            // exactly as typed.
            return path.GetType() == typeof(string) ? path : base.ConvertFrom(typeDescContext, cultureInfo, path);
        }
    }
}
