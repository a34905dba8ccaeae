/*
 * Code-behind for a row with an icon, a header and one button, backed by a SingleButtonViewModel
 * set as its DataContext. Three string dependency properties drive the row. ImageSrc is converted
 * into the icon's image source. Label and ButtonLabel are passed through
 * MultiLanguageUtil.TranslateStringID and written into the view model's Header and ButtonLabel.
 * Clicks are forwarded to the view model, which hands them to the handlers registered there.
 */
using zalviNor.Converter;
using zalviNor.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace alroTia.Controls
{
    /// <summary>
    /// Interaktionslogik für SingleButtonControlRow.xaml
    /// </summary>
    public partial class SingleButtonControlRow : UserControl
    {
        /// <summary>
        /// Registered with Inherits, so a value set on an ancestor flows down to this row. The
        /// change callback makes values from markup, styles or bindings reach the icon and view
        /// model, even though those sources bypass the CLR setter.
        /// </summary>
        public static readonly DependencyProperty ImageSrcProperty =
            DependencyProperty.Register("ImageSrc", typeof(string), typeof(SingleButtonControlRow), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, OnImageSrcChanged));
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(SingleButtonControlRow), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, OnLabelChanged));
        public static readonly DependencyProperty ButtonLabelProperty =
            DependencyProperty.Register("ButtonLabel", typeof(string), typeof(SingleButtonControlRow), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits, OnButtonLabelChanged));

        public SingleButtonControlRow()
        {
            // The view model is assigned before InitializeComponent so that bindings created while
            // loading the markup resolve against it from the start.
            DataContext = new SingleButtonViewModel();
            InitializeComponent();
        }

        public SingleButtonViewModel ViewModel
        {
            get
            {
                // Null if DataContext has been replaced with an object of another type; the
                // callbacks and the click handler check for that.
                return DataContext as SingleButtonViewModel;
            }
        }

        public void SetInteractionEnabled(bool enabled)
        {
            if (content != null)
            {
                content.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// Subscribers registered through RegisterButtonClick receive this handler's own sender and
        /// arguments unchanged.
        /// </summary>
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.RaiseButtonClick(sender, e);
            }
        }

        #region Properties of UserControl

        public string ImageSrc
        {
            get { return (string)GetValue(ImageSrcProperty); }
            set
            {
                string oldValue = ImageSrc;
                // After SetValue, the change callback is also invoked directly, with the previous
                // value captured just before.
                SetValue(ImageSrcProperty, value);
                OnImageSrcChanged(this,
                    new DependencyPropertyChangedEventArgs(ImageSrcProperty, oldValue, value));
            }
        }

        private static void OnImageSrcChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SingleButtonControlRow userControl = depObj as SingleButtonControlRow;
            if (userControl != null)
            {
                string imageSrc = eventArgs.NewValue as string;

                // Runs on every change, including a change to an empty string; whatever
                // ConvertImage returns becomes the icon's source.
                userControl.rowIcon.Source = ImageConverter.ConvertImage(imageSrc);
            }
        }

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set
            {
                string oldValue = ImageSrc;
                SetValue(LabelProperty, value);
                OnLabelChanged(this,
                    new DependencyPropertyChangedEventArgs(LabelProperty, oldValue, value));
            }
        }

        private static void OnLabelChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SingleButtonControlRow userControl = depObj as SingleButtonControlRow;
            if (userControl != null)
            {
                string label = eventArgs.NewValue as string;
                // Label holds a string ID, not display text, and only the translation ends up in
                // Header. A null or empty new value is passed to the translator as it is.
                string translation = MultiLanguageUtil.TranslateStringID(label);

                if (userControl.ViewModel != null)
                {
                    userControl.ViewModel.Header = translation;
                }
            }
        }

        public string ButtonLabel
        {
            get { return (string)GetValue(ButtonLabelProperty); }
            set
            {
                string oldValue = ImageSrc;
                SetValue(ButtonLabelProperty, value);
                OnButtonLabelChanged(this,
                    new DependencyPropertyChangedEventArgs(ButtonLabelProperty, oldValue, value));
            }
        }

        private static void OnButtonLabelChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            SingleButtonControlRow userControl = depObj as SingleButtonControlRow;
            if (userControl != null)
            {
                string label = eventArgs.NewValue as string;
                // Same translation step as for the header, but the result goes to the view model's
                // ButtonLabel.
                string translation = MultiLanguageUtil.TranslateStringID(label);

                if (userControl.ViewModel != null)
                {
                    userControl.ViewModel.ButtonLabel = translation;
                }
            }
        }

        #endregion
    }
}
