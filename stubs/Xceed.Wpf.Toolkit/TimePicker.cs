/*
 * Stand-in for Xceed.Wpf.Toolkit.TimePicker: a text field for a time of day ("HH:mm"); the date
 * part of Value is kept.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A plain text box takes the place of the toolkit's drop-down time list and spinner. It
    /// accepts only "HH:mm", and text that does not parse is replaced by the last value.
    /// </summary>
    public class TimePicker : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(DateTime?), typeof(TimePicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        private readonly TextBox mText = new TextBox();

        public TimePicker()
        {
            Content = mText;
            mText.LostKeyboardFocus += (s, e) =>
            {
                if (DateTime.TryParseExact(mText.Text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
                {
                    DateTime day = (Value ?? DateTime.Today).Date;
                    Value = day + time.TimeOfDay;
                }
                ShowValue();
            };
        }

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private void ShowValue()
        {
            mText.Text = Value?.ToString("HH:mm", CultureInfo.InvariantCulture) ?? string.Empty;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (TimePicker)d;
            picker.ShowValue();
            picker.ValueChanged?.Invoke(picker, new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue));
        }
    }
}
