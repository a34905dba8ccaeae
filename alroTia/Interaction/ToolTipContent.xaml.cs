using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace alroTia.Interaction
{
    /// <summary>
    /// Interaktionslogik für ToolTipContent.xaml
    /// </summary>
    public partial class ToolTipContent : UserControl
    {
        /// <summary>
        /// Identified the ImageSrc dependency property
        /// </summary>
        public static readonly DependencyProperty ImageSrcProperty =
          DependencyProperty.Register("ImageSrc", 
            typeof(string), typeof(ToolTipContent), new FrameworkPropertyMetadata(
                String.Empty, FrameworkPropertyMetadataOptions.Inherits, OnImageSrcChanged));
        
        /// <summary>
        /// Identified the ImageSource dependency property
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
          DependencyProperty.Register("ImageSource", typeof(ImageSource),
            typeof(ToolTipContent), new FrameworkPropertyMetadata(
                null, FrameworkPropertyMetadataOptions.Inherits, null));

        /// <summary>
        /// Identified the CaptionText dependency property
        /// </summary>
        public static readonly DependencyProperty CaptionTextProperty =
          DependencyProperty.Register("CaptionText",
            typeof(string), typeof(ToolTipContent), new FrameworkPropertyMetadata(
                String.Empty, FrameworkPropertyMetadataOptions.Inherits, null));
        
        /// <summary>
        /// Identified the ContentText dependency property
        /// </summary>
        public static readonly DependencyProperty ContentTextProperty =
          DependencyProperty.Register("ContentText", typeof(string), typeof(ToolTipContent), new FrameworkPropertyMetadata(
                String.Empty, FrameworkPropertyMetadataOptions.Inherits, null));

        /// <summary>
        /// Initializes a new instance of the ToolTipContent class
        /// </summary>
        public ToolTipContent()
        {
            // Bindings in ToolTipContent.xaml resolve against this control, so they read its own
            // dependency properties. With the Inherits option, these values also flow down to the
            // child elements.
            InitializeComponent();
            // Bind control's visual look to the user control because because it needs
            // to inherit some properties such as ImageSrc and DataContext
            this.DataContext = this;
        }

        /// <summary>
        /// Gets or sets the nickname/partial url of the default button overlay image
        /// </summary>
        public string ImageSrc
        {
            get
            {
                return (string)GetValue(ImageSrcProperty);
            }
            set
            {
                // The old value is read before SetValue so that the explicit change call receives
                // a correct old/new pair.
                string oldValue = this.ImageSrc;
                SetValue(ImageSrcProperty, value);
                // SetValue already runs OnImageSrcChanged when the value actually changes. This
                // extra call also runs it when the same name is assigned again, so every
                // assignment through this setter reconverts the image.
                OnImageSrcChanged(this, new DependencyPropertyChangedEventArgs(
                  ImageSrcProperty, oldValue, value));
            }
        }

        /// <summary>
        /// Called when ImageSrcProperty is changed on "d."
        /// </summary>
        /// <param name="depObj"></param>
        /// <param name="eventArgs"></param>
        private static void OnImageSrcChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            // This is reached both from the registered property callback and from the ImageSrc
            // setter. In both cases the object is a ToolTipContent.
            ToolTipContent newButton = (ToolTipContent)depObj;
            if (newButton != null)
            {
                newButton.SetButtonImage((string)eventArgs.NewValue);
            }
        }

        /// <summary>
        /// Sets the default button overlay image based on the image name
        /// </summary>
        /// <param name="imgName">nickname/partial url of the image</param>
        public void SetButtonImage(string imgName)
        {
            // ImageSource is derived from the name here. Assigning ImageSource directly, as the
            // tooltip handler does for icon objects, leaves ImageSrc unchanged.
            this.ImageSource = zalviNor.Converter.ImageConverter.ConvertImage(imgName);
        }

        /// <summary>
        /// Gets or sets the default overlay image of the button
        /// </summary>
        public ImageSource ImageSource
        {
            get
            {
                return (ImageSource)GetValue(ImageSourceProperty);
            }
            set
            {
                SetValue(ImageSourceProperty, value);
            }
        }

        /// <summary>
        /// Heading text of the tooltip, filled from TooltipInfo.Title.
        /// </summary>
        public string CaptionText
        {
            get
            {
                return (string)GetValue(CaptionTextProperty);
            }
            set
            {
                SetValue(CaptionTextProperty, value);
            }
        }

        /// <summary>
        /// Body text of the tooltip, filled from TooltipInfo.Text.
        /// </summary>
        public string ContentText
        {
            get
            {
                return (string)GetValue(ContentTextProperty);
            }
            set
            {
                SetValue(ContentTextProperty, value);
            }
        }
    }
}
