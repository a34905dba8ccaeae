/*
 * These value converters read the warning text, warning brush and highlight brush of the first
 * ticket in a grouped collection view, so group headers can show them. Each falls back to an empty
 * string or a transparent brush when no ticket is found, and none converts back.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using renveDor.DataHandling;
using System.Windows;

namespace renveDor.Converter
{
    /// <summary>
    /// Yields the warning text of the group's first ticket.
    /// </summary>
    public sealed class WarningTextToExpanderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This direct cast throws InvalidCastException when the bound value is neither null
            // nor a CollectionViewGroup.
            CollectionViewGroup wrapper = (CollectionViewGroup)value;
            // The header reflects only the first item of the group. An empty group, or a first
            // item that is not TicketData, gives null.
            TicketData ticket = (null != wrapper && wrapper.Items.Count > 0 ? wrapper.Items[0] as TicketData : null);

            if (null == ticket)
            {
                return string.Empty;
            }
 
            return ticket.WarningText;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // These converters are one-way only: a TwoWay binding throws here when the target
            // value changes.
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Yields the warning brush of the group's first ticket.
    /// </summary>
    public sealed class WarningColorToExpanderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CollectionViewGroup wrapper = (CollectionViewGroup)value;
            TicketData ticket = (null != wrapper && wrapper.Items.Count > 0 ? wrapper.Items[0] as TicketData : null);

            if (null == ticket)
            {
                // Transparent leaves the header unpainted when there is no ticket to take a color
                // from.
                return System.Windows.Media.Brushes.Transparent;
            }

            return ticket.WarningColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Yields the highlight brush of the group's first ticket, with the same fallback as the
    /// warning brush.
    /// </summary>
    public sealed class HighlightColorToExpanderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CollectionViewGroup wrapper = (CollectionViewGroup)value;
            TicketData ticket = (null != wrapper && wrapper.Items.Count > 0 ? wrapper.Items[0] as TicketData : null);

            if (null == ticket)
            {
                return System.Windows.Media.Brushes.Transparent;
            }

            return ticket.HighlightColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
