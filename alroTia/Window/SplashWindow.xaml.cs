/*
 * Shows a splash image, sized by screen DPI, inside a window that animates itself in and out with
 * storyboards from its resources. The constructor sizes the window and waits for Loaded to start
 * the entry storyboards. CloseThreadSafe, which any thread may call, starts the exit storyboards
 * on the UI thread. Completion of the "scaleOutXStoryBoard" closes the window and then raises
 * FadeOutEndedEvent.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using zalviNor.Converter;

namespace alroTia.Window
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// </summary>
    public partial class SplashWindow : System.Windows.Window
    {
        private DispatcherTimer mTimer = null;

        private string mImageFile = "TestNCS.jpg";
        public string ImageFile
        {
            get { return mImageFile; }
            set { mImageFile = value; }
        }

        /// <summary>
        /// Each read runs ImageConverter.ConvertImage again on ImageFile; nothing is cached, so
        /// callers that need it twice keep a local copy.
        /// </summary>
        public ImageSource ImageSrc
        {
            get { return ImageConverter.ConvertImage( ImageFile ); }
        }

        private int mFadeIntervalMilliSec = 10;
        private double mFormOpacityLevelIncr = 0.05;
        public int FadeIntervalMilliSec
        {
            get { return mFadeIntervalMilliSec; }
            set { mFadeIntervalMilliSec = value; }
        }
        public delegate void FadeOutEndedHandler();
        /// <summary>
        /// Raised after Close() has run, so handlers see a window that is already closed.
        /// </summary>
        public event FadeOutEndedHandler FadeOutEndedEvent = null;

        public SplashWindow( string imageFile )
        {
            // ImageFile must be set before InitializeComponent and CheckImageDPI, both of which
            // may read ImageSrc.
            ImageFile = imageFile;

            InitializeComponent();
            // Makes the window itself the binding source for its XAML, so bindings can reach
            // ImageSrc.
            this.DataContext = this;

            // Must follow InitializeComponent, because LogoImage exists only after it.
            CheckImageDPI();

            Loaded += OnLoaded;
        }


        private void OnLoaded( object sender, RoutedEventArgs e )
        {
            // Unsubscribes first, so the entry animation starts only once even if Loaded is raised
            // again.
            Loaded -= OnLoaded;
            StartFadeIn();
        }

        /// <summary>
        /// Returns early when no image is converted, leaving the XAML size in place.
        /// </summary>
        private void CheckImageDPI()
        {
            ImageSource imageSrc = ImageSrc;
            if ( imageSrc == null ) {
                return;
            }

            // DpiX and Dpi are non-public static properties of SystemParameters, so they are read
            // by reflection with a null target.
            System.Reflection.PropertyInfo dpiX = typeof( SystemParameters ).GetProperty( "DpiX", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static );
            System.Reflection.PropertyInfo dpi = typeof( SystemParameters ).GetProperty( "Dpi", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static );

            int dpiXValue = (int)dpiX.GetValue( null, null );
            int dpiValue = (int)dpi.GetValue( null, null );

            // Scales the image size by 96 over the screen DPI. For example a width of 300 at 144
            // DPI gives 300 * 96 / 144 = 200.
            LogoImage.Width = imageSrc.Width * ( 96.0 / dpiXValue );
            LogoImage.Height = imageSrc.Height * ( 96.0 / dpiValue );

            // The window takes the scaled image size, so it fits the logo with no margin.
            Width = LogoImage.Width;
            Height = LogoImage.Height;
        }

        //fade in
        private void StartFadeIn()
        {
            // Each storyboard is looked up by key; a missing key gives null and that animation is
            // skipped.
            Storyboard storyboardSplineX = (Storyboard)Resources[ "moveSplineXStoryBoard" ];
            Storyboard storyboardSplineY = (Storyboard)Resources[ "moveSplineYStoryBoard" ];

            Storyboard storyboardScaleInX = (Storyboard)Resources[ "scaleInXStoryBoard" ];
            Storyboard storyboardScaleInY = (Storyboard)Resources[ "scaleInYStoryBoard" ];

            Storyboard storyboardOpacityIn = (Storyboard)Resources[ "opacityInStoryBoard" ];

            // All entry storyboards begin on splashGrid in the same call, so they run in parallel.
            if ( storyboardSplineX != null )
                splashGrid.BeginStoryboard( storyboardSplineX );
            if ( storyboardSplineY != null )
                splashGrid.BeginStoryboard( storyboardSplineY );
            if ( storyboardScaleInX != null )
                splashGrid.BeginStoryboard( storyboardScaleInX );
            if ( storyboardScaleInY != null )
                splashGrid.BeginStoryboard( storyboardScaleInY );
            if ( storyboardOpacityIn != null )
                splashGrid.BeginStoryboard( storyboardOpacityIn );
        }
        private void FadeInTimer_Tick( object sender, EventArgs e )
        {
            if ( LogoImage.Opacity < 1 ) {
                LogoImage.Opacity += mFormOpacityLevelIncr;
                double factor = 0.75;
                double scaleX = factor + LogoImage.Opacity * ( 1.0 - factor );
                ScaleTransform transform = new ScaleTransform( scaleX, scaleX, LogoImage.ActualWidth / 2, LogoImage.ActualHeight / 2 );
                LogoImage.RenderTransform = transform;
            } else {
                mTimer.Stop();
                mTimer.Tick -= FadeInTimer_Tick;
                LogoImage.Opacity = 1.0;
                ScaleTransform transform = new ScaleTransform( 1.0, 1.0, 0, 0 );
                LogoImage.RenderTransform = transform;
            }
        }

        //fade out
        private void StartFadeOut()
        {
            mTimer = new DispatcherTimer();
            mTimer.Tick += FadeOutTimer_Tick;

            mTimer.Interval = new TimeSpan( 0, 0, 0, 0, FadeIntervalMilliSec );
            mTimer.Start();
        }

        private void FadeOutTimer_Tick( object sender, EventArgs e )
        {
            double factor = 0.75;
            if ( LogoImage.Opacity > 0 ) {
                LogoImage.Opacity -= mFormOpacityLevelIncr;
                double scaleX = factor + LogoImage.Opacity * ( 1.0 - factor );
                ScaleTransform transform = new ScaleTransform( scaleX, scaleX, LogoImage.ActualWidth / 2, LogoImage.ActualHeight / 2 );
                LogoImage.RenderTransform = transform;
            } else {
                mTimer.Stop();
                mTimer.Tick -= FadeOutTimer_Tick;
                LogoImage.Opacity = 0.0;
                ScaleTransform transform = new ScaleTransform( factor, factor, LogoImage.ActualWidth / 2, LogoImage.ActualHeight / 2 );
                LogoImage.RenderTransform = transform;
                if ( FadeOutEndedEvent != null ) {
                    FadeOutEndedEvent();
                }
                Close();
            }
        }

        public void FadeOutThreadSafe()
        {
            CloseThreadSafe();
        }

        public void CloseThreadSafe()
        {
            // Dispatcher.Invoke is synchronous. A caller on another thread waits until the exit
            // storyboards have been started, not until the window is closed.
            if ( !Dispatcher.CheckAccess() ) {
                Dispatcher.Invoke( () => { CloseThreadSafe(); } );
                return;
            }

            Storyboard storyboardMoveXOut = (Storyboard)Resources[ "moveOutXStoryBoard" ];
            Storyboard storyboardMoveYOut = (Storyboard)Resources[ "moveOutYStoryBoard" ];
            Storyboard storyboardScaleOutX = (Storyboard)Resources[ "scaleOutXStoryBoard" ];
            Storyboard storyboardScaleOutY = (Storyboard)Resources[ "scaleOutYStoryBoard" ];
            Storyboard storyboardOpacityOut = (Storyboard)Resources[ "opacityOutStoryBoard" ];

            // The Completed handler is added before the storyboard begins, so completion is not
            // missed. Only this storyboard's completion closes the window; the other exit
            // storyboards are not waited on. If its resource is absent, this path never closes the
            // window.
            if ( storyboardScaleOutX != null ) {
                storyboardScaleOutX.Completed += OnOutStoryboardsCompleted;
                splashGrid.BeginStoryboard( storyboardScaleOutX );
            }
            if ( storyboardScaleOutY != null ) {
                splashGrid.BeginStoryboard( storyboardScaleOutY );
            }
            if ( storyboardMoveXOut != null ) {
                splashGrid.BeginStoryboard( storyboardMoveXOut );
            }
            if ( storyboardMoveYOut != null ) {
                splashGrid.BeginStoryboard( storyboardMoveYOut );
            }
            if ( storyboardOpacityOut != null ) {
                splashGrid.BeginStoryboard( storyboardOpacityOut );
            }
        }

        private void OnOutStoryboardsCompleted( object sender, EventArgs e )
        {
            // Completed may arrive off the UI thread, so the handler re-enters itself through the
            // dispatcher before touching Resources or Close.
            if ( !Dispatcher.CheckAccess() ) {
                Dispatcher.Invoke( () => { OnOutStoryboardsCompleted( sender, e ); } );
                return;
            }

            Storyboard storyboardScaleOutX = (Storyboard)Resources[ "scaleOutXStoryBoard" ];
            if ( storyboardScaleOutX != null ) {
                // Removing the single subscription added in CloseThreadSafe keeps the handler from
                // running again if this storyboard is begun later.
                storyboardScaleOutX.Completed -= OnOutStoryboardsCompleted;
            }

            // Close runs before the event, so subscribers are notified only once the splash is
            // gone.
            Close();

            if ( FadeOutEndedEvent != null ) {
                FadeOutEndedEvent();
            }
        }
    }
}
