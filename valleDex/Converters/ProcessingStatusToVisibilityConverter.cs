/*
 * Shows the bound element only once a ProcessingStatus is final. Pending and Processing collapse
 * it, so it takes no layout space. Success and the five failure statuses make it visible. A
 * non-status input, or an unlisted value, yields DependencyProperty.UnsetValue, which makes the
 * binding fall back. ConvertBack throws, so the binding must be one-way.
 */
using valleDex.Model;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace valleDex.Converters
{
    [ValueConversion(typeof(ProcessingStatus), typeof(Visibility))]
    public sealed class ProcessingStatusToVisibilityConverter : IValueConverter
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
                    return Visibility.Collapsed;
                case ProcessingStatus.CannotProcess:
                case ProcessingStatus.Failed:
                case ProcessingStatus.Success:
                case ProcessingStatus.FileNotFound:
                case ProcessingStatus.InvalidProductContext:
                case ProcessingStatus.InvalidHyperDentVersion:
                    return Visibility.Visible;
            }

            // Any enum value that no case lists ends up here.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Visibility cannot be turned back into a status.
            throw new NotSupportedException();
        }
    }
}
