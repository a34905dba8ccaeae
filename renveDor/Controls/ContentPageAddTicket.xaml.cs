using renveDor.DataHandling;

using zalviNor.Settings;
using zalviNor.Utilities;
using zalviNor.Controls.UserControls;

using Itenso.Windows.Controls.ListViewLayout;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace renveDor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageAddTicket.xaml
    /// </summary>
    public sealed partial class ContentPageAddTicket : UserControl
    {
        readonly DongleBar mDongleBar;
        /// <summary>
        /// List View Init success. Required to not try this always, it is static per object.
        /// </summary>
        private bool mListViewInitSuccess;

        /// <summary>
        /// dongleBar may be null; then no dongle events arrive and SelectedDongle stays null.
        /// </summary>
        public ContentPageAddTicket(DongleBar dongleBar)
        {
            this.mDongleBar = dongleBar;
            if (this.mDongleBar != null)
            {
                this.mDongleBar.DongleSelectionChangedEvent += this.OnDongleSelectionChanged;
            }

            // ViewModel reads DataContext, so this must come before the PropertyChanged
            // subscription and every InitDefaults call below.
            this.DataContext = new AddTicketViewModel();
            this.InitializeComponent();

            this.ViewModel.PropertyChanged += this.OnPropertyChanged;

            this.ContentPageAddTicketLicenseListView.UseCopyContextMenu();

            this.InitDefaults();
            this.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(this.OnIsVisibleChanged);
            this.Loaded += new System.Windows.RoutedEventHandler(this.OnLoaded);
        }

        /// <summary>
        /// View Model Of this control.
        /// </summary>
        public AddTicketViewModel ViewModel
        {
            get => this.DataContext as AddTicketViewModel;
        }

        private void InitDefaults()
        {
            this.ContentPageAddTicketStatusBar.InitDefaults();
            // SelectedDongle is null when no dongle bar was given.
            this.ViewModel?.InitDefaults(this.SelectedDongle);
        }

        /// <summary>
        /// Currently selected Dongle information.
        /// </summary>
        public DongleInfo SelectedDongle
        {
            get => this.mDongleBar?.SelectedDongle;
        }

        /// <summary>
        /// Dongle changed callback.
        /// </summary>
        /// <param name="dInfo">New Dongle information or null if unplugged.</param>
        private void OnDongleSelectionChanged(DongleInfo dInfo)
        {
            // Also runs on unplugging, where dInfo is null; the page is reset either way.
            this.InitDefaults();
        }

        /// <summary>
        /// On control visible.
        /// </summary>
        /// <param name="sender">Instance invoking this callback.</param>
        /// <param name="e">Parameter, unused for this event.</param>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Fires on both showing and hiding, so the page is reset each time.
            this.InitDefaults();
        }

        /// <summary>
        /// On control loaded.
        /// </summary>
        /// <param name="sender">Instance invoking this callback.</param>
        /// <param name="e">Parameter, unused for this event.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.ViewModel?.OnLoaded();
            this.InitUserActionRecordings(false);
        }

        /// <summary>
        /// ViewModel property changed callback.
        /// </summary>
        /// <param name="sender">Instance invoking this callback.</param>
        /// <param name="e">Parameter, unused for this event.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(this.ViewModel.FocusTicketID))
            {
                if (this.ViewModel.FocusTicketID)
                {
                    _ = this.ContentPageAddTicketEnterTicketTextBox.Focus();
                }
                return;
            }
            if (e.PropertyName == nameof(this.ViewModel.Info))
            {
                // Reset first so the status bar is cleared; an empty message then leaves it
                // cleared.
                this.InitDefaults();
                var info = this.ViewModel.Info;
                if (!string.IsNullOrEmpty(info.Message))
                {
                    this.ContentPageAddTicketStatusBar.SetContent(info.Message, info.Color);
                }
                return;
            }
            if (e.PropertyName == nameof(this.ViewModel.LicensesAvailable))
            {
                // One-time list view setup when licenses first appear. If SetSorting fails, the
                // flag stays false and setup is retried on the next change.
                if (this.ViewModel.LicensesAvailable && (this.mListViewInitSuccess == false))
                {
                    // Pending rendering completes before layout and sorting are applied to the
                    // list.
                    WindowUtil.WaitForRendering();
                    ListViewLayoutManager.SetEnabled(this.ContentPageAddTicketLicenseListView, true);
                    this.mListViewInitSuccess = this.ContentPageAddTicketLicenseListView.SetSorting("col_code", ListSortDirection.Ascending);
                    // Stored column state is loaded only after sorting succeeded, which is the
                    // same flag ReleaseUserActionRecordings checks.
                    if (this.mListViewInitSuccess)
                    {
                        UserActionRecordings.InitListViewState("addticketlicenses", this.ContentPageAddTicketLicenseListView);
                    }
                    GridViewColumnVisibilityManager.UpdateListView(this.ContentPageAddTicketLicenseListView);
                    this.ContentPageAddTicketLicenseListView.UpdateColumns();
                }
            }
        }

        /// <summary>
        /// On enter ticket text changed.
        /// </summary>
        /// <param name="sender">Instance invoking this callback.</param>
        /// <param name="e">Parameter, unused for this event.</param>
        private void OnEnterTicketTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key resets the status bar and view model, so an old result disappears as soon as
            // the user types; only Enter starts a search.
            this.InitDefaults();
            if (e.Key == Key.Return)
            {
                this.ViewModel?.SearchRequest();
            }
        }

        #region UserActionRecordings

        /// <summary>
        /// Inits user action recordings.
        /// </summary>
        /// <param name="firstInit">True to firsttime init.</param>
        public void InitUserActionRecordings(bool firstInit)
        {
            // Same setup as the LicensesAvailable path; whichever succeeds first sets the flag, so
            // stored state is loaded once.
            if (this.mListViewInitSuccess == false)
            {
                this.mListViewInitSuccess = this.ContentPageAddTicketLicenseListView.SetSorting("col_code", ListSortDirection.Ascending);
                if (this.mListViewInitSuccess)
                {
                    UserActionRecordings.InitListViewState("addticketlicenses", this.ContentPageAddTicketLicenseListView);
                }
            }
        }

        /// <summary>
        /// Saves the size info again to config file.
        /// </summary>
        public void ReleaseUserActionRecordings()
        {
            // Saves only state that was loaded, so a failed init never writes its layout over the
            // stored one.
            if (this.mListViewInitSuccess)
            {
                UserActionRecordings.ReleaseListViewState("addticketlicenses", this.ContentPageAddTicketLicenseListView);
            }
        }

        #endregion UserActionRecordings

        /// <summary>
        /// Closing page handler.
        /// </summary>
        public void OnClose()
        {
            // Undoes every constructor subscription; the dongle bar's event would otherwise keep
            // this page referenced.
            if (this.mDongleBar != null)
            {
                this.mDongleBar.DongleSelectionChangedEvent -= this.OnDongleSelectionChanged;
            }
            if (this.ViewModel != null)
            {
                this.ViewModel.PropertyChanged -= this.OnPropertyChanged;
                this.ViewModel.OnClosing();
            }
            // A new delegate removes the earlier one because delegates compare equal by target and
            // method.
            this.IsVisibleChanged -= new System.Windows.DependencyPropertyChangedEventHandler(this.OnIsVisibleChanged);
            this.Loaded -= new System.Windows.RoutedEventHandler(this.OnLoaded);
        }
    }
}
