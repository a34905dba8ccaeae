/*
 * Turns a ProcessingStatus into the tooltip text shown for it. Each listed status is mapped to a
 * fixed string that pairs a resource ID with English text, separated by "|". That string is handed
 * to MultiLanguageUtil.TranslateStringID, and its result is returned. A non-status input, or a
 * value without a case, yields DependencyProperty.UnsetValue so the binding falls back.
 * ConvertBack always throws, so the converter only works one-way.
 */
using valleDex.Model;
using zalviNor.Utilities;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace valleDex.Converters
{
    [ValueConversion(typeof(ProcessingStatus), typeof(string))]
    public sealed class ProcessingStatusToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ProcessingStatus processingStatus;
            if (value is ProcessingStatus)
                processingStatus = (ProcessingStatus)value;
            else
                return DependencyProperty.UnsetValue;

            // Holds the whole "ID|text" string, not just the fallback text.
            string defaultText;
            switch (processingStatus)
            {
                case ProcessingStatus.Pending:
                    defaultText = "ProductionCenter_Tooltip_Pending|pending...";
                    break;
                case ProcessingStatus.Processing:
                    defaultText = "ProductionCenter_Tooltip_Processing|processing...";
                    break;
                case ProcessingStatus.CannotProcess:
                    defaultText = "ProductionCenter_Tooltip_CannotProcess|cannot process";
                    break;
                case ProcessingStatus.Failed:
                    defaultText = "ProductionCenter_Tooltip_Failed|failed";
                    break;
                case ProcessingStatus.Success:
                    defaultText = "ProductionCenter_Tooltip_Success|success";
                    break;
                case ProcessingStatus.FileNotFound:
                    defaultText = "ProductionCenter_Tooltip_FileNotFound|file not found";
                    break;
                case ProcessingStatus.InvalidProductContext:
                    defaultText = "ProductionCenter_Tooltip_InvalidProductContext|invalid product context";
                    break;
                case ProcessingStatus.InvalidHyperDentVersion:
                    // The lowercase "hyperDENT" spelling here is the text passed on for this
                    // status.
                    defaultText = "ProductionCenter_Tooltip_InvalidHyperDentVersion|invalid hyperDENT version";
                    break;
                // Catches integers cast to the enum and members without a case. For these, no text
                // is produced instead of an empty string.
                default:
                    return DependencyProperty.UnsetValue;
            }

            // The translated text is what the binding shows. The "ID|text" string is never shown
            // as-is.
            return MultiLanguageUtil.TranslateStringID(defaultText);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text cannot be mapped back to a status, so this direction is refused.
            throw new NotSupportedException();
        }
    }
}
