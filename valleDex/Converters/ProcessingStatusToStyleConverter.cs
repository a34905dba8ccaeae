/*
 * Picks the cell text style for a ProcessingStatus. Pending, Processing and Success use
 * CellTextStyle. The five failure statuses use CellTextErrorStyle. A non-status input, or a status
 * not listed here, yields DependencyProperty.UnsetValue, which makes the binding fall back.
 * Conversion is one-way only.
 */
using valleDex.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace valleDex.Converters
{
    [ValueConversion(typeof(ProcessingStatus), typeof(Style))]
    public sealed class ProcessingStatusToStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ProcessingStatus processingStatus;
            if (value is ProcessingStatus)
                processingStatus = (ProcessingStatus)value;
            else
                return DependencyProperty.UnsetValue;

            switch (processingStatus)
            {
                case ProcessingStatus.Pending:
                case ProcessingStatus.Processing:
                case ProcessingStatus.Success:
                    // The style is looked up in the application resources on every conversion.
                    return App.Instance.FindResource("CellTextStyle");
                case ProcessingStatus.CannotProcess:
                case ProcessingStatus.Failed:
                case ProcessingStatus.FileNotFound:
                case ProcessingStatus.InvalidProductContext:
                case ProcessingStatus.InvalidHyperDentVersion:
                    return App.Instance.FindResource("CellTextErrorStyle");
            }

            // Reached by any enum value that no case lists.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is expected to run one-way, so converting back is refused.
            throw new NotSupportedException();
        }
    }
}
