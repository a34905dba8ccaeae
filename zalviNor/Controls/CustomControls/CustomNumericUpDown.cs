/*
 * Holds a nullable decimal Value, a two-way-bound dependency property, and shows it in a text box
 * with a unit and two repeat buttons, all built in code. Every change to Value, whether from a
 * button step, typed text or a binding, passes through OnValuePropertyChanged, which rewrites the
 * text and raises ValueChangedEvent. Button steps and typed text both go through Validate before
 * they reach Value, so those paths keep the ValMode rounding and the Minimum..Maximum limits; a
 * binding sets Value unchecked.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace zalviNor.Controls.CustomControls
{
    /// <summary>
    /// Number field with up and down buttons and a unit. The typed text is taken on Enter or when
    /// the field loses focus; ValMode decides whether the value is whole and whether it is kept
    /// within Minimum and Maximum.
    /// </summary>
    public class CustomNumericUpDown : UserControl
    {
        public enum ValidationMode
        {
            /// <summary>Whole numbers within Minimum..Maximum.</summary>
            Integer,
            /// <summary>Any number within Minimum..Maximum.</summary>
            Double,
            /// <summary>Numbers within Minimum..Maximum, rounded to DecimalPlaces.</summary>
            Range,
            /// <summary>Whole numbers within Minimum..Maximum.</summary>
            IntRange
        }

        public delegate void ValueChanged(object sender, decimal? oldValue, decimal? newValue);
        public event ValueChanged ValueChangedEvent;

        /// <summary>
        /// Larger buttons, for touch input.
        /// </summary>
        public static bool UseBalancedStyle { get; set; }

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(decimal?), typeof(CustomNumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValuePropertyChanged));

        private readonly TextBox mText = new TextBox { VerticalContentAlignment = VerticalAlignment.Center, HorizontalContentAlignment = HorizontalAlignment.Right };
        private readonly TextBlock mUnit = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(3, 0, 0, 0) };

        public CustomNumericUpDown()
        {
            // UseBalancedStyle is read only here, so changing it later affects only controls
            // created afterwards.
            double buttonWidth = UseBalancedStyle ? 28 : 16;
            var up = new RepeatButton { Content = "\u25B2", Width = buttonWidth, FontSize = 7 };
            var down = new RepeatButton { Content = "\u25BC", Width = buttonWidth, FontSize = 7 };
            up.Click += (s, e) => Step(1);
            down.Click += (s, e) => Step(-1);
            var buttons = new UniformGrid { Rows = 2, Columns = 1 };
            buttons.Children.Add(up);
            buttons.Children.Add(down);
            var panel = new DockPanel();
            // The unit is docked right first, so it sits at the far right with the buttons to its
            // left; the text box, added last, fills the remaining space.
            DockPanel.SetDock(mUnit, Dock.Right);
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(mUnit);
            panel.Children.Add(buttons);
            panel.Children.Add(mText);
            Content = panel;
            mText.LostKeyboardFocus += (s, e) => TakeText();
            mText.KeyDown += (s, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    TakeText();
                }
            };
        }

        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public ValidationMode ValMode { get; set; } = ValidationMode.Double;
        public decimal Minimum { get; set; } = decimal.MinValue;
        public decimal Maximum { get; set; } = decimal.MaxValue;
        public decimal Increment { get; set; } = 1;
        public int DecimalPlaces { get; set; } = 2;

        public string UnitText
        {
            get { return mUnit.Text; }
            set { mUnit.Text = value; }
        }

        /// <summary>
        /// The value as ValMode allows it: whole or rounded as the mode says, and within
        /// Minimum..Maximum.
        /// </summary>
        private decimal Validate(decimal value)
        {
            switch (ValMode)
            {
                case ValidationMode.Integer:
                case ValidationMode.IntRange:
                    value = Math.Round(value, 0, MidpointRounding.AwayFromZero);
                    break;
                case ValidationMode.Range:
                    // Math.Round throws for decimal places outside 0..28, hence the clamp; with
                    // DecimalPlaces 2, 1.005 rounds away from zero to 1.01.
                    value = Math.Round(value, Math.Max(0, Math.Min(28, DecimalPlaces)), MidpointRounding.AwayFromZero);
                    break;
            }
            // With Minimum 0 and Maximum 10, 12 becomes 10 and -3 becomes 0; if Minimum were above
            // Maximum, Minimum would win.
            return Math.Max(Minimum, Math.Min(Maximum, value));
        }

        private void Step(int direction)
        {
            // A null Value counts as 0, so the first down step with Increment 1 gives -1 before
            // clamping.
            Value = Validate((Value ?? 0) + direction * Increment);
        }

        private void TakeText()
        {
            // NumberStyles.Number accepts a sign, decimal point and group separators but no
            // exponent; empty or unparsable text leaves Value unchanged, so typing can never make
            // it null.
            if (decimal.TryParse(mText.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal typed))
            {
                Value = Validate(typed);
            }
            // Runs even when Value is unchanged, since setting an equal value raises no change
            // callback; this discards bad text and reformats good text, e.g. "3" shown as "3.00"
            // in Range mode with two places.
            ShowValue();
        }

        private void ShowValue()
        {
            decimal? value = Value;
            // Integer modes use "F0", Range uses "F" plus DecimalPlaces (2 gives 1.5 as "1.50"),
            // and Double uses "G" (1.5 as "1.5").
            string format = ValMode == ValidationMode.Integer || ValMode == ValidationMode.IntRange ? "F0" : ValMode == ValidationMode.Range ? "F" + Math.Max(0, DecimalPlaces) : "G";
            mText.Text = value.HasValue ? value.Value.ToString(format, CultureInfo.CurrentCulture) : string.Empty;
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var upDown = (CustomNumericUpDown)d;
            upDown.ShowValue();
            // Old and new values may each be null; WPF calls this only when the value actually
            // differs.
            upDown.ValueChangedEvent?.Invoke(upDown, (decimal?)e.OldValue, (decimal?)e.NewValue);
        }
    }
}
