/*
 * Provides a mode choice button whose highlight color is a dependency property from which a
 * second, derived color is computed. Setting HighlightColor, through the wrapper or through the
 * property system, runs OnHighlightColorChanged, which passes the color to ColorUtil.Light with a
 * factor of 0.35 and stores the result in HighlightColorBright. Both colors default to black and
 * are inherited by descendant elements, so template parts can read either one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace zalviNor.Controls.UserControls
{
    public partial class ColoredModeChoiceButton : ModeChoiceButton
    {
        /// <summary>
        /// initializes a new instance of the ColoredModeChoiceButton class
        /// </summary>
        public ColoredModeChoiceButton()
        {
            // The control is its own data context, set before InitializeComponent so that bindings
            // created while the XAML loads resolve against this instance's properties.
            DataContext = this;
            InitializeComponent();

            // The style is applied by resource key only after the XAML content has been loaded.
            SetDefaultStyle("ColoredModeChoiceButtonStyle");
        }


        /// <summary>
        /// Represents the HighlightColor property
        /// </summary>
        public static readonly DependencyProperty HighlightColorProperty =
            DependencyProperty.Register("HighlightColor",
            typeof(Color),
            typeof(ColoredModeChoiceButton),
            new FrameworkPropertyMetadata(Colors.Black,
                                          FrameworkPropertyMetadataOptions.Inherits,
                                          new PropertyChangedCallback(OnHighlightColorChanged)));

        /// <summary>
        /// get / set the Highlight color
        /// </summary>
        public Color HighlightColor
        {
            get
            {
                return (Color)GetValue(HighlightColorProperty);
            }
            set
            {
                var oldValue = HighlightColor;
                // XAML, styles and bindings set the value through the property system without
                // calling this wrapper, so the callback registered in the metadata is what covers
                // those cases.
                SetValue(HighlightColorProperty, value);
                OnHighlightColorChanged(this, new DependencyPropertyChangedEventArgs(HighlightColorProperty, oldValue, value));
            }
        }

        /// <summary>
        /// handles changes to the HighlightColor property.
        /// </summary>
        private static void OnHighlightColorChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // The handler is static and shared by all instances, so the affected button is taken
            // from the sender.
            var depMod = (ColoredModeChoiceButton)depObj;
            if (depMod != null)
            {
                // calc colorBright
                var aColor = System.Drawing.Color.FromArgb(depMod.HighlightColor.R, depMod.HighlightColor.G, depMod.HighlightColor.B);
                var bColor = landaRex.ColorUtil.Light(aColor, 0.35f);
                // Assigning through the wrapper also runs the bright color's own change handler.
                depMod.HighlightColorBright = System.Windows.Media.Color.FromRgb(bColor.R, bColor.G, bColor.B);
            }
        }


        /// <summary>
        /// Represents the HighlightColorBright property
        /// </summary>
        public static readonly DependencyProperty HighlightColorBrightProperty =
                                 DependencyProperty.Register("HighlightColorBright",
                                 typeof(Color),
                                 typeof(ColoredModeChoiceButton),
                                 new FrameworkPropertyMetadata(Colors.Black,
                                                               FrameworkPropertyMetadataOptions.Inherits,
                                                               new PropertyChangedCallback(OnHighlightColorBrightChanged)));
        /// <summary>
        /// get / set the Highlight color Bright
        /// </summary>
        public Color HighlightColorBright
        {
            get
            {
                return (Color)GetValue(HighlightColorBrightProperty);
            }
            set
            {
                var oldValue = HighlightColorBright;
                SetValue(HighlightColorBrightProperty, value);
                OnHighlightColorBrightChanged(this, new DependencyPropertyChangedEventArgs(HighlightColorBrightProperty, oldValue, value));
            }
        }

        /// <summary>
        /// handles changes to the HighlightColorBright property.
        /// </summary>
        private static void OnHighlightColorBrightChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            var depMod = (ColoredModeChoiceButton)depObj;
        }
    }
}
