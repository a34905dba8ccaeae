/*
 * Converts Point3d values to and from the text shown in a property grid, using Point3d.DtConvert
 * in both directions. When typed text can't be parsed, the value the grid item already holds is
 * returned, so an invalid entry keeps the previous point rather than failing.
 */
using Sylenix.Geo;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

#nullable disable
namespace fmInterfaceBase
{
    public sealed class PointTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(
          ITypeDescriptorContext typeDescContext,
          Type destinationType)
        {
            return destinationType == typeof(Point3d) || base.CanConvertTo(typeDescContext, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext typeDescContext, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(typeDescContext, sourceType);
        }

        public override object ConvertTo(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object objPt,
          Type destinationType)
        {
            if (objPt == null)
                return null;
            if (destinationType == typeof(string) && objPt.GetType() == typeof(Point3d))
            {
                string pstrVal = string.Empty;
                // DtConvert reports success; if it fails, the base converter is asked instead, as
                // it is for every non-string destination.
                if (Point3d.DtConvert(ref pstrVal, (Point3d)objPt))
                    return pstrVal;
            }
            return base.ConvertTo(typeDescContext, cultureInfo, objPt, destinationType);
        }

        public override object ConvertFrom(
          ITypeDescriptorContext typeDescContext,
          CultureInfo cultureInfo,
          object displayName)
        {
            if (displayName == null)
                return null;
            if (!(displayName.GetType() == typeof(string)))
                return base.ConvertFrom(typeDescContext, cultureInfo, displayName);
            Point3d pArg = new Point3d();
            if (Point3d.DtConvert(ref pArg, (string)displayName))
                return pArg;
            // This is the fallback for unparsable text: the context is expected to be the grid
            // item being edited.
            if (typeDescContext == null)
                return null;
            GridItem gridItem = typeDescContext as GridItem;
            if (gridItem == null || gridItem.Value == null)
                return null;
            // The as cast gives null when the held value is not a Point3d.
            return gridItem.Value as Point3d;
        }
    }
}
