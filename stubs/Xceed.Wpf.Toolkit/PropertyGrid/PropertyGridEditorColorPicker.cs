/*
 * Stand-in for Xceed.Wpf.Toolkit.PropertyGrid.Editors.PropertyGridEditorColorPicker: a button that
 * shows the colour (and its hex name) and picks a new one with the system colour dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Xceed.Wpf.Toolkit.PropertyGrid.Editors
{
    /// <summary>
    /// A click opens the Windows Forms colour dialog instead of the toolkit's drop-down palette.
    /// DisplayColorAndName is a plain property that is read only when the colour is shown, so
    /// changing it later has no effect until SelectedColor changes.
    /// </summary>
    public class PropertyGridEditorColorPicker : Button
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            nameof(SelectedColor), typeof(Color), typeof(PropertyGridEditorColorPicker), new PropertyMetadata(Colors.Black, OnSelectedColorChanged));

        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged;

        private readonly Rectangle mSwatch = new Rectangle { Width = 24, Height = 14, Stroke = Brushes.Gray, Margin = new Thickness(0, 0, 5, 0) };
        private readonly TextBlock mName = new TextBlock();

        public PropertyGridEditorColorPicker()
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(mSwatch);
            panel.Children.Add(mName);
            Content = panel;
            HorizontalContentAlignment = HorizontalAlignment.Left;
            ShowColor();
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public bool DisplayColorAndName { get; set; }

        public bool UsingAlphaChannel { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            using (var dialog = new System.Windows.Forms.ColorDialog { FullOpen = true })
            {
                var color = SelectedColor;
                dialog.Color = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SelectedColor = Color.FromArgb(UsingAlphaChannel ? dialog.Color.A : (byte)255, dialog.Color.R, dialog.Color.G, dialog.Color.B);
                }
            }
        }

        private void ShowColor()
        {
            mSwatch.Fill = new SolidColorBrush(SelectedColor);
            mName.Text = SelectedColor.ToString();
            mName.Visibility = DisplayColorAndName ? Visibility.Visible : Visibility.Collapsed;
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (PropertyGridEditorColorPicker)d;
            picker.ShowColor();
            picker.SelectedColorChanged?.Invoke(picker, new RoutedPropertyChangedEventArgs<Color>((Color)e.OldValue, (Color)e.NewValue));
        }
    }
}
