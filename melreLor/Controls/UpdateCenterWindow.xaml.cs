/*
 * Builds a window around a toolbar-driven main page with News, Components and, when an install
 * location exists, Software pages, plus About and Close buttons and a News navigation bar. It
 * tracks when each page's XML download finishes by listening to the page view models and setting
 * matching flags on its own view model, unsubscribing after the first report. Read news URLs are
 * recorded as visited, deferred until the News page is shown if it is not current. On closing it
 * asks for confirmation unless the exit code matches or Later was clicked. While the question is
 * shown, a screenshot of the news browser is set as a placeholder image, and the window placement
 * is saved when the window closes.
 */
using Sylenix.AppBase;
using Sylenix.Core;
using Sylenix.Utils;
using melreLor.AppLogic;
using zalviNor.Controls;
using zalviNor.Controls.CustomControls;
using zalviNor.Controls.UserControls;
using zalviNor.Controls.ViewModel;
using zalviNor.Window;
using InfoBox;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;


namespace melreLor.Controls
{
    /// <summary>
    /// Interaction logic for UpdateCenterWindow.xaml
    /// </summary>
    public sealed partial class UpdateCenterWindow : ExtendedWindow
    {

        #region Constants
        /// <summary>
        /// Identifiers of the two right-side buttons. The page identifier "News" is instead
        /// repeated as a literal in several handlers, so renaming it means changing every
        /// occurrence.
        /// </summary>
        private const string IdentifierAbout = "about";
        private const string IdentifierClose = "close";
        #endregion

        #region Private fields
        /// <summary>
        /// Taken from the XAML DataContext with an as-cast, so it is null if the DataContext is
        /// another type.
        /// </summary>
        private readonly UpdateCenterViewModel mViewModel;
        /// <summary>
        /// Previous/Next bar, visible only while the News page is current.
        /// </summary>
        private TransparentToolbar mNewsNavigationPanel;
        /// <summary>
        /// Created only when the app has push news. Its click closes the window without the exit
        /// question.
        /// </summary>
        private ModeChoiceButton mLaterButton;
        /// <summary>
        /// Blinks the Later button; mTimerCounter counts its ticks.
        /// </summary>
        private System.Timers.Timer mTimer;
        private int mTimerCounter;
        /// <summary>
        /// Set by the Later click so that OnClosing skips the confirmation box.
        /// </summary>
        private bool mSuppressCloseConfirmation;
        /// <summary>
        /// A URL read while News was not the current page. It is held here and recorded once News
        /// is shown; only the latest one is kept.
        /// </summary>
        private string mUrlToAddLater;
        #endregion

        #region Properties
        /// <summary>
        /// When true, the window is made Topmost on Loaded, then Topmost is cleared and the window
        /// activated after the first render. This brings it to the front without leaving it on top.
        /// </summary>
        public bool BringToFrontOnLoad { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first, because MainPage and DataContext come from the XAML.
        /// </summary>
        public UpdateCenterWindow()
        {
            Logger log = new Logger(this.GetType(), ".ctor");
            log.Log_Debug("entered");

            InitializeComponent();

            this.Icon = Globals.GetInstance().AppIcon;

            // Must be assigned before InitPageContent, whose no-install-location branch writes to
            // the view model.
            this.mViewModel = (this.DataContext as UpdateCenterViewModel);

            // init page content
            this.InitPageContent();

            log.Log_Debug("passed");
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Registers the pages in toolbar order, builds the unread badge and the News navigation
        /// bar, then opens the configured start page.
        /// </summary>
        private void InitPageContent()
        {
            Logger log = new Logger(this.GetType(), "InitPageContent");
            log.Log_Debug("entered");

            // add news
            ContentPageNews contentPageNews = new ContentPageNews();
            // PropertyChanged reports the end of the XML download. PageRead and PageUnread keep
            // the app's visited-URL list in step with what the user marks.
            contentPageNews.ViewModel.PropertyChanged += OnPropertyChanged;
            contentPageNews.ViewModel.PageRead += OnPageRead;
            contentPageNews.ViewModel.PageUnread += OnPageUnread;
            this.MainPage.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Left,
                "News",
                new LocString("UpdateCenter_News_Label", "News"),
                new LocString("UpdateCenter_News_Caption", "Read news"),
                new LocString("UpdateCenter_News_Description", "Read the latest news."),
                "article_48",
                ToolbarContentPanel.InteractionType.Toggle,
                contentPageNews);
            log.Log_Debug("page read news added");

            // add select components
            ContentPageSelectComponents contentPageSelectComponents = new ContentPageSelectComponents();
            contentPageSelectComponents.ViewModel.PropertyChanged += OnPropertyChanged;
            this.MainPage.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Left,
                "Components",
                new LocString("UpdateCenter_SelectComponents_Label", "Components"),
                new LocString("UpdateCenter_SelectComponents_Caption", "Select components"),
                new LocString("UpdateCenter_SelectComponents_Description", "Select the components you want to download and install or update."),
                "rule_48",
                ToolbarContentPanel.InteractionType.Toggle,
                contentPageSelectComponents);
            log.Log_Debug("page select components added");

            App app = App.Instance;

            // The Software page exists only with an install location. Otherwise no page will ever
            // report its download, so the flag is marked done right away.
            if (app.HasInstallLocation)
            {
                // add software update
                ContentPageSoftwareUpdate contentPageSoftwareUpdate = new ContentPageSoftwareUpdate();
                contentPageSoftwareUpdate.ViewModel.PropertyChanged += OnPropertyChanged;
                this.MainPage.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Left,
                    "Software",
                    new LocString("UpdateCenter_SoftwareUpdate_Label", "Software"),
                    new LocString("UpdateCenter_SoftwareUpdate_Caption", "Software update"),
                    new LocString("UpdateCenter_SoftwareUpdate_Description", "Select the software updates you want to download and/or install."),
                    "system_update_alt_48",
                    ToolbarContentPanel.InteractionType.Toggle,
                    contentPageSoftwareUpdate);
                log.Log_Debug("page software update added");
            }
            else
            {
                this.mViewModel.IsSoftwareUpdateXmlDownloadDone = true;
            }

            // No content control is passed, so About and Close act as plain buttons rather than
            // pages.
            this.MainPage.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Right,
                IdentifierAbout,
                new LocString("Form_Dialog_About", "About"),
                new LocString("Form_Dialog_About", "About"),
                new LocString("UpdateCenter_Main_About", "Information for SYLENIX! - DorriVex"),
                "About_48",
                ToolbarContentPanel.InteractionType.Normal);
            log.Log_Debug("button about added");

            this.MainPage.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Right,
            IdentifierClose,
            new LocString("General_Close", "Close"),
            new LocString("General_Close", "Close"),
            new LocString("UpdateCenter_Main_Close", "Close SYLENIX! - DorriVex"),
            "CloseApp_48",
            ToolbarContentPanel.InteractionType.Normal);
            log.Log_Debug("button close added");

            // The badge text and its visibility are both bound to the news view model, so the
            // badge updates as items are read.
            TextBlock unreadItemsBadgeText = new TextBlock()
            {
                Foreground = this.FindResource("ThemeLightForegroundBrush") as Brush,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                FontWeight = FontWeights.Bold,
            };
            unreadItemsBadgeText.SetBinding(TextBlock.TextProperty, new Binding("UnreadItemsBadgeText") { Source = contentPageNews.ViewModel });
            Border unreadItemsBadge = new Border()
            {
                Background = (new ModeChoiceButton()).FindResource("BareModeChoiceButtonCheckedForegroundBrush") as Brush,
                Child = unreadItemsBadgeText,
                CornerRadius = new CornerRadius(12),
                Height = 24,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(6),
                VerticalAlignment = VerticalAlignment.Top,
                Width = 30
            };
            unreadItemsBadge.SetBinding(UIElement.VisibilityProperty, new Binding("UnreadItemsBadgeVisibility") { Source = contentPageNews.ViewModel });
            // Previous comes first, then a Grid that overlays the Next button with the badge in
            // its top-right corner. The bar starts collapsed until News is selected.
            mNewsNavigationPanel = new TransparentToolbar()
            {
                Background = Brushes.Transparent,
                HorizontalAlignment = HorizontalAlignment.Center,
                Items =
                {
                    new ModeChoiceButton()
                    {
                        // Non-toggling buttons act as plain push buttons that run the view model's
                        // commands.
                        CanUntoggleItself = false,
                        Command = contentPageNews.ViewModel.PrevCommand,
                        Height = 62,
                        ImageSrc = "skip_prev_48",
                        ImageVisible = true,
                        IsHighlightCircleStyle = true,
                        IsToggable = false,
                        ItemHeight = 54,
                        ItemWidth = 54,
                        Label = "UpdateCenter_News_Previous_Label|Previous",
                        LabelVisible = true,
                        Margin = new Thickness(18.0, 8.0, 18.0, 28.0),
                        ToolTipLabel = "UpdateCenter_News_Previous_Hint|Go to previous news page",
                        Width = 62
                    },
                    new Grid()
                    {
                        Children =
                        {
                            new ModeChoiceButton()
                            {
                                CanUntoggleItself = false,
                                Command = contentPageNews.ViewModel.NextCommand,
                                Height = 62,
                                ImageSrc = "skip_next_48",
                                ImageVisible = true,
                                IsHighlightCircleStyle = true,
                                IsToggable = false,
                                ItemHeight = 54,
                                ItemWidth = 54,
                                Label = "UpdateCenter_News_Next_Label|Next",
                                LabelVisible = true,
                                Margin = new Thickness(18.0, 8.0, 18.0, 28.0),
                                ToolTipLabel = "UpdateCenter_News_Next_Hint|Go to next news page",
                                Width = 62
                            },
                            unreadItemsBadge
                        }
                    }
                },
                Margin = new Thickness(3),
                VerticalAlignment = VerticalAlignment.Stretch,
                Visibility = Visibility.Collapsed
            };

            if (app.IsPushNews)
            {
                // Runs LaterCommand and also, through OnClick, closes the window.
                mLaterButton = new ModeChoiceButton()
                {
                    CanUntoggleItself = false,
                    Command = contentPageNews.ViewModel.LaterCommand,
                    Height = 62,
                    ImageSrc = "later_48",
                    ImageVisible = true,
                    IsHighlightCircleStyle = true,
                    IsToggable = false,
                    ItemHeight = 54,
                    ItemWidth = 54,
                    Label = "UpdateCenter_News_Later_Label|Later",
                    LabelVisible = true,
                    Margin = new Thickness(18.0, 8.0, 18.0, 28.0),
                    ToolTipLabel = "UpdateCenter_News_Later_Hint|Remind me later",
                    Width = 62
                };
                mLaterButton.Click += OnClick;
                mNewsNavigationPanel.Items.Add(mLaterButton);

                // Starts the blinking that draws attention to the Later button.
                StartTimer();
            }

            this.MainPage.AddCenteredElement(mNewsNavigationPanel);

            // The start page's ToString must equal one of the identifiers added above, such as
            // "News", "Components" or "Software".
            this.MainPage.SetPage(app.AppStartPage.ToString());

            log.Log_Debug("passed");
        }

        private void StartTimer()
        {
            // Uses an 800 ms interval. Elapsed is raised on a thread-pool thread, which is why the
            // toggle goes through Dispatch.
            mTimer = new System.Timers.Timer(800);
            mTimer.Elapsed += OnElapsed;
            mTimer.Start();
        }

        private void OnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            App.Instance.Dispatch(() =>
            {
                // Each tick flips the checked look of the Later button.
                mLaterButton.IsChecked = !mLaterButton.IsChecked;
            });

            mTimerCounter++;
            // Six ticks take about 4.8 s and flip IsChecked six times. An even count leaves the
            // button in its starting state. The counter is never reset, and the timer is created
            // only once.
            if (mTimerCounter == 6)
            {
                mTimer.Stop();
            }
        }

        /// <summary>
        /// Only raises the global closing flag.
        /// </summary>
        protected override void CloseAllContents()
        {
            Globals.GetInstance().IsClosing = true;
        }

        /// <summary>
        /// Reached only from the Later button. The flag makes the following Close skip the exit
        /// question.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            mSuppressCloseConfirmation = true;
            this.Close();
        }

        /// <summary>
        /// The question is skipped when the process exit code equals EXC_VERSION or Later was
        /// clicked. Answering Yes saves the placement, while No cancels the close.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            bool doClose = true;

            if ((Environment.ExitCode != ExitCode.EXC_VERSION()) && !mSuppressCloseConfirmation)
            {
                // The icon, button set and decision styles are passed through to the message box
                // as its params arguments.
                doClose = this.ShowCustomMessageBox(new LocString("UpdateCenter_Message_Exit", "Are you sure you want to exit DorriVex?"), 
                    InformationBoxIcon.Question, 
                    InformationBoxButtons.YesNo,
                    new InformationBoxDecisionStyle[]
                    {
                        new InformationBoxDecisionStyle { Decision = InformationBoxResult.Yes, IsAction = true },
                        new InformationBoxDecisionStyle { Decision = InformationBoxResult.No, IsAction = false }
                    }
                    ) == InformationBoxResult.Yes;
            }

            if (doClose)
            {
                App.Instance.SaveWindowPlacement("UpdateCenterWindow", this);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Unsubscribes so this runs only once. It undoes the Topmost set in OnLoaded and activates
        /// the window so it keeps focus without staying above other windows.
        /// </summary>
        private void OnContentRendered(object sender, EventArgs e)
        {
            this.ContentRendered -= OnContentRendered;

            if (this.BringToFrontOnLoad)
            {
                this.Topmost = false;
                this.Activate();
            }
        }

        /// <summary>
        /// F5 refreshes the current page only if its content control implements IRefreshable; null
        /// page or content does nothing.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (sender is UpdateCenterWindow && e.Key == Key.F5)
            {
                (this.MainPage?.CurrentContentPanel?.ContentControl as IRefreshable)?.Refresh();
            }
        }

        /// <summary>
        /// Runs once; the matching reset happens in OnContentRendered.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= OnLoaded;

            if (this.BringToFrontOnLoad)
            {
                this.Topmost = true;
            }
        }

        /// <summary>
        /// The check goes through Dispatch because it reads MainPage. If News is not current, the
        /// URL overwrites any earlier deferred one.
        /// </summary>
        private void OnPageRead(object sender, string defaultUrl)
        {
            App app = App.Instance;
            app?.Dispatch(() =>
            {
                if (MainPage.IsCurrentContentPage("News"))
                {
                    app.AddVisitedUrl(defaultUrl);
                }
                else
                {
                    mUrlToAddLater = defaultUrl;
                }
            });
        }

        /// <summary>
        /// Removes the URL at once, without dispatching.
        /// </summary>
        private void OnPageUnread(object sender, string defaultUrl)
        {
            App.Instance.RemoveVisitedUrl(defaultUrl);
        }

        /// <summary>
        /// For each of the three page view models, the first change of IsXmlDownloadDone sets the
        /// matching flag to true regardless of the new value and then unsubscribes. Each flag is
        /// therefore set only once.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is ContentPageSelectComponentsViewModel selectComponentsViewModel)
            {
                if (e.PropertyName == "IsXmlDownloadDone")
                {
                    this.mViewModel.IsSelectComponentsXmlDownloadDone = true;
                    selectComponentsViewModel.PropertyChanged -= OnPropertyChanged;
                }
            }
            else if (sender is ContentPageSoftwareUpdateViewModel softwareUpdateViewModel)
            {
                if (e.PropertyName == "IsXmlDownloadDone")
                {
                    this.mViewModel.IsSoftwareUpdateXmlDownloadDone = true;
                    softwareUpdateViewModel.PropertyChanged -= OnPropertyChanged;
                }
            }
            else if (sender is ContentPageNewsViewModel newsViewModel)
            {
                if (e.PropertyName == "IsXmlDownloadDone")
                {
                    this.mViewModel.IsNewsXmlDownloadDone = true;
                    newsViewModel.PropertyChanged -= OnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Switching to News flushes a deferred visited URL and shows the navigation bar. Any other
        /// page hides the bar.
        /// </summary>
        private void OnToolbarPageChangedEvent(object sender, string identifier)
        {
            if (identifier == "News")
            {
                if (!String.IsNullOrEmpty(mUrlToAddLater))
                {
                    App.Instance.AddVisitedUrl(mUrlToAddLater);
                    mUrlToAddLater = null;
                }

                this.mNewsNavigationPanel.Visibility = Visibility.Visible;
            }
            else
            {
                this.mNewsNavigationPanel.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region ExtendedWindow override methods

        /// <summary>
        /// Placement is loaded after the base call, under the same "UpdateCenterWindow" key that
        /// OnClosing saves to.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // call base
            base.OnSourceInitialized(e);

            // load window placement
            App.Instance.LoadWindowPlacement("UpdateCenterWindow", this);
        }

        #endregion

        #region Show message boxes methods

        /// <summary>
        /// The placeholder is set before the box is shown and cleared after it returns its result.
        /// </summary>
        private InformationBoxResult ShowCustomMessageBox(LocString message, params object[] parameters)
        {
            // show message box
            this.ReplaceBrowserControl();
            InformationBoxResult result = CustomMessageBox.ShowMessageBoxInTaskbar(message.GetString(), parameters);

            // restore browser control
            this.RestoreBrowserControl();

            return result;
        }

        #endregion

        #region WebBrowser methods

        /// <summary>
        /// Returns quietly unless News is current and its page and browser exist and are visible.
        /// It then captures the browser's screen area as the page's placeholder image.
        /// </summary>
        private void ReplaceBrowserControl()
        {
            // Find WebBrowser instance
            if (this.MainPage == null)
            {
                Logger log = new Logger(this.GetType(), "ReplaceBrowserControl");
                log.Log_Debug("MainPage not found");
                return;
            }

            if(!this.MainPage.IsCurrentContentPage("News"))
            {
                return;
            }

            ContentPageNews contentPageNews = this.MainPage.CurrentContentPanel?.ContentControl as ContentPageNews;
            if (contentPageNews == null)
            {
                Logger log = new Logger(this.GetType(), "ReplaceBrowserControl");
                log.Log_Debug("contentPageNews not found");
                return;
            }

            System.Windows.Controls.WebBrowser browser = contentPageNews.WebBrowser;
            if (browser == null)
            {
                Logger log = new Logger(this.GetType(), "ReplaceBrowserControl");
                log.Log_Debug("webBrowser not found");

                return;
            }

            // check if control is visible
            if (!browser.IsVisible)
            {
                return;
            }

            // Finds the browser's top-left corner in screen coordinates and rounds its size to
            // whole pixels, so an ActualWidth of 800.6 becomes 801.
            var _pt = browser.PointToScreen(new Point(0, 0));
            int _px = (int)Math.Round(browser.ActualWidth);
            int _py = (int)Math.Round(browser.ActualHeight);

            System.Drawing.Bitmap _screenshot = new System.Drawing.Bitmap(_px, _py);
            using (System.Drawing.Graphics _graph = System.Drawing.Graphics.FromImage(_screenshot))
            {
                // Copies the screen area under the browser into the bitmap at its origin.
                _graph.CopyFromScreen(
                    new System.Drawing.Point((int)(_pt.X), (int)(_pt.Y)), 
                    new System.Drawing.Point(0, 0), 
                    new System.Drawing.Size(_px, _py), 
                    System.Drawing.CopyPixelOperation.SourceCopy);
            }

            // Converts the GDI bitmap through its HBITMAP into a WPF BitmapSource of the same
            // pixel size.
            contentPageNews.ViewModel.PlaceholderBitmapSource = Imaging.CreateBitmapSourceFromHBitmap(
                _screenshot.GetHbitmap(), 
                IntPtr.Zero, 
                Int32Rect.Empty,
                BitmapSizeOptions.FromWidthAndHeight(_px, _py));
        }

        /// <summary>
        /// Clears the placeholder on the News page. It uses the same guards as
        /// ReplaceBrowserControl, minus the browser checks.
        /// </summary>
        private void RestoreBrowserControl()
        {
            // Find WebBrowser instance
            if (this.MainPage == null)
            {
                Logger log = new Logger(this.GetType(), "RestoreBrowserControl");
                log.Log_Debug("MainPage not found");
                return;
            }

            if (!this.MainPage.IsCurrentContentPage("News"))
            {
                return;
            }

            ContentPageNews contentPageNews = this.MainPage.CurrentContentPanel?.ContentControl as ContentPageNews;
            if (contentPageNews == null)
            {
                Logger log = new Logger(this.GetType(), "RestoreBrowserControl");
                log.Log_Debug("contentPageNews not found");
                return;
            }

            contentPageNews.ViewModel.PlaceholderBitmapSource = null;
        }
        #endregion
    }
}
