/*
 * An attached bool property that, on a TextBlock, turns on word-ellipsis trimming and then, after
 * each size change, sets the full text as its tool tip only while the text is cut off.
 */
using System.Windows;
using System.Windows.Controls;

namespace zalviNor.Utilities
{
    public static class TextBlockUtils
    {
        /// <summary>
        /// When set, the text block shows its text as tool tip while the text is cut off.
        /// </summary>
        public static readonly DependencyProperty AutoTooltipProperty =
            DependencyProperty.RegisterAttached("AutoTooltip", typeof(bool), typeof(TextBlockUtils), new PropertyMetadata(false, OnAutoTooltipChanged));

        public static bool GetAutoTooltip(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoTooltipProperty);
        }

        public static void SetAutoTooltip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoTooltipProperty, value);
        }

        private static void OnAutoTooltipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = d as TextBlock;
            // On any element other than a TextBlock the value is stored but has no effect.
            if (textBlock == null)
            {
                return;
            }
            // Detaching first keeps the handler from being attached twice when true is set again,
            // and leaves it detached when false is set.
            textBlock.SizeChanged -= OnTextBlockSizeChanged;
            if ((bool)e.NewValue)
            {
                textBlock.TextTrimming = TextTrimming.WordEllipsis;
                textBlock.SizeChanged += OnTextBlockSizeChanged;
            }
        }

        private static void OnTextBlockSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var textBlock = (TextBlock)sender;
            // Measuring with unlimited space gives the untrimmed width in DesiredSize; for
            // example, 180 against an ActualWidth of 120 shows the text as tool tip, while 100
            // clears it to null.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            ToolTipService.SetToolTip(textBlock, textBlock.DesiredSize.Width > textBlock.ActualWidth ? textBlock.Text : null);
        }
    }
}
