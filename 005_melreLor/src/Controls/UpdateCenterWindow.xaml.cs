/*
 * Builds the update center window: toolbar pages for news, components and, given an install
 * location, software, plus About and Close buttons and a news navigation bar that is visible only
 * while News is current. Page view models report through events; each finished XML download sets a
 * flag on the window's view model, and read news URLs become visited at once or when News is next
 * shown. With push news, a Later button blinks for six timer ticks and closes without asking.
 * Otherwise closing asks first, putting a snapshot of the news browser into a placeholder, and
 * saves the window placement.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Sylenix.Utils;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using InfoBox;
using zalviNor.Window;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using MessageBox = System.Windows.MessageBox;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Timer = System.Timers.Timer;

namespace melreLor.Controls
{
  /// <summary>
  /// Represents a window of the DorriVex
  /// </summary>
  public sealed partial class UpdateCenterWindow
  {
    #region Constants

    /// <summary>
    /// Toolbar identifiers of the two stateless buttons; OnToolbarButtonClickEvent switches on
    /// these exact strings, so they must match what InitPageContent registers.
    /// </summary>
    private const string IdentifierAbout = "about";
    private const string IdentifierClose = "close";

    #endregion Constants

    #region Fields

    /// <summary>
    /// View model of the window itself, taken from DataContext; it collects one done-flag per page
    /// download (news, components, software).
    /// </summary>
    private readonly UpdateCenterViewModel mViewModel;

    /// <summary>
    /// Bar with the previous and next news buttons, the unread badge and, with push news, the Later
    /// button; it stays collapsed until the News page becomes current.
    /// </summary>
    private TransparentToolbar mNewsNavigationPanel;
    /// <summary>
    /// Created only when push news is on and null otherwise; the blink timer is only started in
    /// that case, so OnElapsed never meets a null button.
    /// </summary>
    private ModeChoiceButton mLaterButton;

    /// <summary>
    /// Blink timer for the Later button; a System.Timers.Timer raises Elapsed on a thread-pool
    /// thread, not the UI thread.
    /// </summary>
    private Timer mTimer;
    /// <summary>
    /// Number of blink ticks so far; the timer stops when it reaches 6.
    /// </summary>
    private int mTimerCounter;
    /// <summary>
    /// Set by the Later button so that OnClosing skips the exit question.
    /// </summary>
    private bool mSuppressCloseConfirmation;
    /// <summary>
    /// A news URL read while another page was current, added to the visited URLs when the News page
    /// is shown next. Only the last such URL is kept.
    /// </summary>
    private string mUrlToAddLater;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateCenterWindow"/> class.
    /// </summary>
    public
      UpdateCenterWindow()
    {
      var logger = new Logger( GetType(), ".ctor" );
      logger.Log_Debug( "entered" );

      InitializeComponent();

      Icon = Globals.GetInstance().AppIcon;
      // Read after InitializeComponent so the DataContext from the markup is in place;
      // InitPageContent uses mViewModel in the software branch, so this order must hold.
      mViewModel = DataContext as UpdateCenterViewModel;

      InitPageContent();

      logger.Log_Debug( "passed" );
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Initializes the content of the main page with the different buttons implementing
    /// the user control page, that contains a panel to perform the user actions and a
    /// view model to handle the information requests.
    /// </summary>
    private void
      InitPageContent()
    {
      var logger = new Logger( GetType(), "InitPageContent" );
      logger.Log_Debug( "entered" );

      //
      // Page "News"
      //
      var pageNews = new ContentPageNews();
      // The news view model is wired to three handlers: download completion via PropertyChanged,
      // and the read and unread events that keep the application's visited URL list in step.
      pageNews.ViewModel.PropertyChanged += OnPropertyChanged;
      pageNews.ViewModel.PageRead += OnPageRead;
      pageNews.ViewModel.PageUnread += OnPageUnread;
      // The identifier "News" is what IsCurrentContentPage, OnToolbarPageChangedEvent and
      // ReplaceBrowserControl compare against, so it cannot change here alone.
      MainPage.AddToolBarItem( ToolbarContentPanel.ToolbarSide.Left,
                               "News",
                               new LocString( "UpdateCenter_News_Label", "News" ),
                               new LocString( "UpdateCenter_News_Caption", "Read news" ),
                               new LocString( "UpdateCenter_News_Description", "Read the latest news." ),
                               "article_48",
                               ToolbarContentPanel.InteractionType.ContentPage,
                               pageNews );
      logger.Log_Debug( "page read news added" );


      //
      // Page "SelectComponents"
      //
      var pageSelectComponents = new ContentPageSelectComponents();
      // Only download completion is tracked for this page; OnPropertyChanged unsubscribes once it
      // arrives.
      pageSelectComponents.ViewModel.PropertyChanged += OnPropertyChanged;
      MainPage.AddToolBarItem( ToolbarContentPanel.ToolbarSide.Left,
                               "Components",
                               new LocString( "UpdateCenter_SelectComponents_Label", "Components" ),
                               new LocString( "UpdateCenter_SelectComponents_Caption", "Select components" ),
                               new LocString( "UpdateCenter_SelectComponents_Description", "Select the components you want to download and install or update." ),
                               "rule_48",
                               ToolbarContentPanel.InteractionType.ContentPage,
                               pageSelectComponents );
      logger.Log_Debug( "page select components added" );


      //
      // Page "SoftwareUpdate"
      //

      if( CurrentApplication.HasInstallLocation == true )
      {
      // The software page exists only when the application has an install location.
      var pageSoftwareUpdate = new ContentPageSoftwareUpdate();
      pageSoftwareUpdate.ViewModel.PropertyChanged += OnPropertyChanged;
      MainPage.AddToolBarItem( ToolbarContentPanel.ToolbarSide.Left,
                               "Software",
                               new LocString( "UpdateCenter_SoftwareUpdate_Label", "Software" ),
                               new LocString( "UpdateCenter_SoftwareUpdate_Caption", "Software update" ),
                               new LocString( "UpdateCenter_SoftwareUpdate_Description", "Select the software updates you want to download and/or install." ),
                               "system_update_alt_48",
                               ToolbarContentPanel.InteractionType.ContentPage,
                               pageSoftwareUpdate );
      logger.Log_Debug( "page software update added" );
      }
      else
      {
        // Without a software page nothing would ever report that download, so the window view
        // model's flag is set here at once.
        mViewModel.IsSoftwareUpdateXmlDownloadDone = true;
      }


      //
      // Button "About"
      //

      MainPage.AddToolBarItem( ToolbarContentPanel.ToolbarSide.Right,
                               IdentifierAbout,
                               new LocString( "Form_Dialog_About", "About" ),
                               new LocString( "Form_Dialog_About", "About" ),
                               new LocString( "UpdateCenter_Main_About", "Information for SYLENIX! - DorriVex" ),
                               "About_48",
                               ToolbarContentPanel.InteractionType.Stateless );
      logger.Log_Debug( "button about added" );


      //
      // Button "Close"
      //
      MainPage.AddToolBarItem( ToolbarContentPanel.ToolbarSide.Right,
                               IdentifierClose,
                               new LocString( "General_Close", "Close" ),
                               new LocString( "General_Close", "Close" ),
                               new LocString( "UpdateCenter_Main_Close", "Close SYLENIX! - DorriVex" ),
                               "CloseApp_48",
                               ToolbarContentPanel.InteractionType.Stateless );
      logger.Log_Debug( "button close added" );


      //
      // News navigation panel
      //

      var unreadItemsBadgeLabel = new TextBlock
      {
        Foreground = FindResource( "ThemeLightForegroundBrush" ) as Brush,
        HorizontalAlignment = HorizontalAlignment.Center,
        VerticalAlignment = VerticalAlignment.Center,
        FontWeight = FontWeights.Bold
      };
      // The badge text is bound to UnreadItemsBadgeText on the news view model rather than to the
      // window's DataContext.
      unreadItemsBadgeLabel.SetBinding( TextBlock.TextProperty,
                                        new System.Windows.Data.Binding( "UnreadItemsBadgeText" )
                                        {
                                          Source = pageNews.ViewModel
                                        } );

      // Round 30 by 24 badge; its brush is looked up through a new ModeChoiceButton, so that
      // button's resources are searched instead of this window's. Right and top alignment put it
      // over the Next button's upper right corner, since both share one Grid cell.
      var unreadBadgeBorder = new Border
      {
        Background = new ModeChoiceButton().FindResource( "BareModeChoiceButtonCheckedForegroundBrush" ) as Brush,
        Child = unreadItemsBadgeLabel,
        CornerRadius = new CornerRadius( 12 ),
        Height = 24,
        HorizontalAlignment = HorizontalAlignment.Right,
        Margin = new Thickness( 6 ),
        VerticalAlignment = VerticalAlignment.Top,
        Width = 30
      };
      // Visibility follows UnreadItemsBadgeVisibility on the same news view model.
      unreadBadgeBorder.SetBinding( VisibilityProperty,
                                    new System.Windows.Data.Binding("UnreadItemsBadgeVisibility")
                                    {
                                      Source = pageNews.ViewModel
                                    } );

      // Collapsed at first; OnToolbarPageChangedEvent shows it only while News is the current
      // page. Previous and Next are non-toggling buttons bound to the news view model's commands.
      mNewsNavigationPanel = new TransparentToolbar
      {
        Background = Brushes.Transparent,
        HorizontalAlignment = HorizontalAlignment.Center,
        Items =
        {
          new ModeChoiceButton
          {
            CanUntoggleItself = false,
            Command = pageNews.ViewModel.PrevCommand,
            Height = 62,
            ImageSrc = "skip_prev_48",
            ImageVisible = true,
            IsHighlightCircleStyle = true,
            IsToggable = false,
            ItemHeight = 54,
            ItemWidth = 54,
            Label = "UpdateCenter_News_Previous_Label|Previous",
            LabelVisible = true,
            Margin = new Thickness( 18, 8, 18, 28 ),
            ToolTipLabel = "UpdateCenter_News_Previous_Hint|Go to previous news page",
            Width = 62
          },
          new Grid
          {
            Children =
            {
              new ModeChoiceButton
              {
                CanUntoggleItself = false,
                Command = pageNews.ViewModel.NextCommand,
                Height = 62,
                ImageSrc = "skip_next_48",
                ImageVisible = true,
                IsHighlightCircleStyle = true,
                IsToggable = false,
                ItemHeight = 54,
                ItemWidth = 54,
                Label = "UpdateCenter_News_Next_Label|Next",
                LabelVisible = true,
                Margin = new Thickness( 18, 8, 18, 28 ),
                ToolTipLabel = "UpdateCenter_News_Next_Hint|Go to next news page",
                Width = 62
              },
              unreadBadgeBorder
            }
          },
        },
        Margin = new Thickness( 3 ),
        VerticalAlignment = VerticalAlignment.Stretch,
        Visibility = Visibility.Collapsed
      };

      // With push news, the Later button is appended to the bar and starts blinking at once.
      if( CurrentApplication.IsPushNews == true )
      {
        mLaterButton = new ModeChoiceButton
        {
          CanUntoggleItself = false,
          Command = pageNews.ViewModel.LaterCommand,
          Height = 62,
          ImageSrc = "later_48",
          ImageVisible = true,
          IsHighlightCircleStyle = true,
          IsToggable = false,
          ItemHeight = 54,
          ItemWidth = 54,
          Label = "UpdateCenter_News_Later_Label|Later",
          LabelVisible = true,
          Margin = new Thickness( 18, 8, 18, 28 ),
          ToolTipLabel = "UpdateCenter_News_Later_Hint|Remind me later",
          Width = 62
        };
        // Besides its command, Click is handled here to close the window without the exit
        // question.
        mLaterButton.Click += OnClick;
        mNewsNavigationPanel.Items.Add( mLaterButton );

        StartTimer();
      }

      MainPage.AddCenteredElement( mNewsNavigationPanel );

      // Opens the page whose identifier equals the start page's string form, so that value has to
      // name one of the registered pages.
      MainPage.SetPage( CurrentApplication.AppStartPage.ToString() );

      logger.Log_Debug( "passed" );
    }

    private void StartTimer()
    {
      // 800 ms per tick; with the stop at six ticks, the blinking lasts about 4.8 seconds.
      mTimer = new Timer( 800 );
      mTimer.Elapsed += OnElapsed;
      mTimer.Start();
    }

    private void OnElapsed( object sender, ElapsedEventArgs e )
    {
      // Elapsed runs off the UI thread, so the toggle is dispatched. Six toggles is an even count,
      // leaving the button in the state it started in after three blinks.
      CurrentApplication.Dispatch( () => mLaterButton.IsChecked = !mLaterButton.IsChecked );
      mTimerCounter++;
      if( mTimerCounter == 6 )
      {
        mTimer.Stop();
      }
    }

    protected override
      void CloseAllContents()
    {
      // Closing the contents comes down to setting the shared IsClosing flag on Globals.
      Globals.GetInstance().IsClosing = true;
    }

    private void OnClick( object sender, RoutedEventArgs e )
    {
      // The flag must be set before Close, because OnClosing runs inside Close and reads it.
      mSuppressCloseConfirmation = true;
      Close();
    }

    /// <summary>
    /// Handles the <see cref="System.Windows.Window.Closing"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The instance containing the event data.</param>
    [SuppressMessage("ReSharper", "UnusedParameter.Local")]
    private
      void OnClosing( object sender, System.ComponentModel.CancelEventArgs e )
    {
      // Closing goes ahead unless the question below is asked and answered with anything but Yes.
      bool doClose = true;
      // No question is asked when the process exit code equals the value from
      // ExitCode.EXC_VERSION() or when the Later button started the close.
      if (Environment.ExitCode != ExitCode.EXC_VERSION() && !mSuppressCloseConfirmation ) 
      {
        doClose = (ShowCustomMessageBox( 
                      new LocString( "UpdateCenter_Message_Exit", "Are you sure you want to exit DorriVex?" ), 
                      InformationBoxIcon.Question, 
                      InformationBoxButtons.YesNo ) == 
                    InformationBoxResult.Yes );
      }

      if( doClose == true )
      {
        // Placement is saved under the same key that OnSourceInitialized loads from.
        CurrentApplication.SaveWindowPlacement( "UpdateCenterWindow", this );
      }
      else 
      {
        // Setting Cancel keeps the window open, and the placement is not saved.
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Handles the <see cref="System.Windows.Window.ContentRendered"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The instance containing the event data.</param>
    private
      void OnContentRendered( object sender, EventArgs e )
    {
      // Unsubscribes first, so the bring-to-front step runs only for the first render.
      ContentRendered -= OnContentRendered;

      if( BringToFrontOnLoad == true )
      {
        // Paired with OnLoaded, which made the window topmost; turning Topmost off again and
        // activating leaves the window in front with a normal z-order.
        Topmost = false;
        Activate();
      }
    }

    /// <summary>
    /// Handles the <see cref="UIElement.KeyUp"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The instance containing the event data.</param>
    private
      void OnKeyUp( object sender, KeyEventArgs e )
    {
      // Acts only when the event comes from an UpdateCenterWindow.
      if( ( sender as UpdateCenterWindow ) != null )
      {
        if( e.Key == Key.F5 )
        {
          // F5 refreshes the current content page if it implements IRefreshable; any other page,
          // or no page at all, is ignored.
          var iRefreshable = MainPage?.CurrentContentPanel?.ContentControl as IRefreshable;
          iRefreshable?.Refresh();
        }
      }
    }
    
    /// <summary>
    /// Handles the <see cref="FrameworkElement.Loaded"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The instance containing the event data.</param>
    private
      void OnLoaded( object sender, RoutedEventArgs e )
    {
      // Runs only once; OnContentRendered later clears Topmost again.
      Loaded -= OnLoaded;

      if( BringToFrontOnLoad == true )
      {
        Topmost = true;
      }
    }

    /// <summary>
    /// Handles the <see cref="ContentPageNewsViewModel.PageRead"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="defaultUrl">The url of the page to be added to the visited urls.</param>
    private
      void OnPageRead( object sender, string defaultUrl )
    {
      // Dispatched through the application so MainPage is queried on its thread. Example: a page
      // read while Components is shown is stored and added when News is next selected; a second
      // read before then replaces the first.
      CurrentApplication?.Dispatch( () =>
      {
        if( MainPage.IsCurrentContentPage( "News" ) == true )
        {
          CurrentApplication.AddVisitedUrl( defaultUrl );
        }
        else
        {
          mUrlToAddLater = defaultUrl;
        }
      } );
    }


    /// <summary>
    /// Handles the <see cref="ContentPageNewsViewModel.PageUnread"/> event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="defaultUrl">The url of the page to be removed from the visited urls.</param>
    private
      void OnPageUnread( object sender, string defaultUrl )
    {
      // Removal is passed straight to the application, with no dispatch and no deferral.
      CurrentApplication?.RemoveVisitedUrl( defaultUrl );
    }

    /// <summary>
    /// Handles the <see cref="ContentPageSelectComponentsViewModel.PropertyChanged"/> and
    /// <see cref="ContentPageSoftwareUpdateViewModel.PropertyChanged"/> events.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The instance containing the event data.</param>
    private
      void OnPropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
    {
      // Matches on the sender's type. On the first IsXmlDownloadDone notification from each page's
      // view model, the matching flag on the window view model is set to true whatever the
      // property's new value, and the handler unsubscribes, so each flag is set once. Other
      // property changes are ignored.
      switch( sender )
      {
        case ContentPageSelectComponentsViewModel sc:
          if( e.PropertyName == "IsXmlDownloadDone" )
          {
            mViewModel.IsSelectComponentsXmlDownloadDone = true;
            sc.PropertyChanged -= OnPropertyChanged;
          }
          break;

        case ContentPageSoftwareUpdateViewModel su:
          if( e.PropertyName == "IsXmlDownloadDone" )
          {
            mViewModel.IsSoftwareUpdateXmlDownloadDone = true;
            su.PropertyChanged -= OnPropertyChanged;
          }
          break;

        case ContentPageNewsViewModel n:
          if( e.PropertyName == "IsXmlDownloadDone" )
          {
            mViewModel.IsNewsXmlDownloadDone = true;
            n.PropertyChanged -= OnPropertyChanged;
          }
          break;
      }
    }

    private
      void OnToolbarButtonClickEvent( object sender, string identifier )
    {
      // Null or empty identifiers are ignored, as are any that match neither constant.
      if( String.IsNullOrEmpty( identifier ) == true )
      {
        return;
      }

      switch( identifier )
      {
        case IdentifierAbout:
          {
            // The About window opens modally, with this window passed in.
            var aboutWindow = new AboutWindow();
            aboutWindow.ShowDialog( this );
            break;
          }

        case IdentifierClose:
          // Goes through OnClosing, so the exit question can be asked here.
          Close();
          break;
      }
    }

    private
      void OnToolbarPageChangedEvent( object sender, string identifier )
    {
      // When News is shown, the pending read URL, if any, is recorded and cleared, and the
      // navigation bar appears; any other page hides the bar.
      if( identifier == "News" )
      {
        if( String.IsNullOrEmpty( mUrlToAddLater ) == false )
        {
          CurrentApplication?.AddVisitedUrl( mUrlToAddLater );
          mUrlToAddLater = null;
        }

        mNewsNavigationPanel.Visibility = Visibility.Visible;
      }
      else
      {
        mNewsNavigationPanel.Visibility = Visibility.Collapsed;
      }
    }
    
    /// <summary>
    /// Raises the <see cref="System.Windows.Window.SourceInitialized"/> event.
    /// </summary>
    /// <param name="e">The event data.</param>
    protected override
      void OnSourceInitialized( EventArgs e )
    {
      // Base call first, then the placement is restored under the key OnClosing saves to; the
      // window's native handle exists by this event.
      base.OnSourceInitialized( e );

      CurrentApplication.LoadWindowPlacement("UpdateCenterWindow", this );
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Gets the current application instance.
    /// </summary>
    private
      App CurrentApplication
    {
      get
      {
        // Null when Application.Current is not an App.
        return Application.Current as App;
      }
    }

    /// <summary>
    /// Gets or sets a value that indicates if the window activates and displays on every time it is loaded.
    /// </summary>
    public bool BringToFrontOnLoad { get; set; }

    #endregion Properties

    #region ImportedMessageBox
    /// <summary>
    /// Displays a message box.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="parameters">The icon, buttons and further options of the message box.</param>
    /// <returns>The button the user has chosen.</returns>
    private
      InformationBoxResult ShowCustomMessageBox( LocString message, params object[] parameters )
    {
      // The news browser is snapshotted before the box appears and the snapshot is cleared
      // afterwards; both steps do nothing unless News is the current page.
      ReplaceBrowserControl();

      InformationBoxResult result = CustomMessageBox.ShowMessageBoxInTaskbar( message, parameters );

      RestoreBrowserControl();

      return result;
    }
    private
      void ReplaceBrowserControl()
    {
      var logger = new Logger( this.GetType(), "ReplaceBrowserControl" );
      if( MainPage == null )
      {
        logger.Log_Debug( "MainPage not found" );
        return;
      }
      // Nothing is captured unless the News page is current; a hidden browser is skipped below
      // too.
      if( !MainPage.IsCurrentContentPage( "News" ) )
      {
         return;
      }
      var contentPageNews = MainPage.CurrentContentPanel?.ContentControl as ContentPageNews;
      if( contentPageNews == null )
      {
        logger.Log_Debug( "contentPageNews not found" );
        return;
      }
      var webBrowser = contentPageNews.WebBrowser;
      if( webBrowser == null )
      {
        logger.Log_Debug( "webBrowser not found" );
        return;
      }

      if( !webBrowser.IsVisible )
      {
        return;
      }     

      // The screen position of the browser's top-left corner is the source point of the copy.
      Point location = webBrowser.PointToScreen( new Point( 0, 0 ) );
            
      // Math.Round rounds halves to even: an ActualWidth of 640.5 gives 640, and 641.5 gives 642.
      int width = (int)Math.Round( webBrowser.ActualWidth );
      int height = (int)Math.Round( webBrowser.ActualHeight );

      Bitmap b = new Bitmap( width, height );
      using( Graphics g = Graphics.FromImage( b ) )
      {
              // Copies the screen pixels under the browser into the bitmap at its origin, so the
              // capture holds whatever is drawn there at that moment.
              g.CopyFromScreen( new System.Drawing.Point( (int)location.X, 
                                                          (int)location.Y ), 
                                new System.Drawing.Point( 0, 0 ), 
                                new System.Drawing.Size( width, height ), 
                                CopyPixelOperation.SourceCopy );
      }
      // The bitmap becomes a WPF BitmapSource of the same width and height, kept on the news view
      // model as its placeholder until RestoreBrowserControl clears it.
      contentPageNews.ViewModel.PlaceholderBitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(b.GetHbitmap(), 
                                                                                                        IntPtr.Zero, 
                                                                                                        Int32Rect.Empty, 
                                                                                                        BitmapSizeOptions.FromWidthAndHeight(width, height));
    }

    private
      void RestoreBrowserControl()
    {
      var logger = new Logger( this.GetType(), "RestoreBrowserControl" );
      if( MainPage == null )
      {
        logger.Log_Debug( "MainPage not found" );
        return;
      }
      // Same News-page checks as ReplaceBrowserControl, so a placeholder is cleared only where one
      // could have been set.
      if( !MainPage.IsCurrentContentPage( "News" ) )
      {
        return;
      }
      var contentPageNews = MainPage.CurrentContentPanel?.ContentControl as ContentPageNews;
      if( contentPageNews == null )
      {
        logger.Log_Debug( "contentPageNews not found" );
        return;
      }
      // Clearing the placeholder ends what ReplaceBrowserControl started.
      contentPageNews.ViewModel.PlaceholderBitmapSource = null;
    }
    #endregion
  }
}
