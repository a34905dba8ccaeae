/*
 * Code-behind for a WPF page that lists calculations (calcsLV), the tools of the selected item
 * (toolsLV) and a milling bur control, all bound to a MachineConnectViewModel built from the
 * NcConnectItem given to the constructor. Button clicks are forwarded to the view model or raised
 * as the page's events, and view-model property changes are turned into sorting, scrolling,
 * grid-width and bur-control updates. Hover and selection are mirrored both ways between the tool
 * list and the bur control by magazine position number. The flag mSetToolSelectedElementFromExt
 * stops a selection made on the bur control from being pushed back to it. Destroy detaches every
 * handler the constructor attached.
 */
using talneZo.Calculation;
using Sylenix.Dental;
using talneZo.Settings;
using talneZo.Controls;
using System;
using System.Collections.ObjectModel;
using Sylenix.AppBase;
using fmDental.Calculation;
using fmDental.Debug;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using zalviNor.Settings;
using zalviNor.Controls.CustomControls;
using zalviNor.Utilities;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Automation.Peers;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using talneZo.ViewModels;
using zalviNor.Interfaces;
using zalviNor;
using InfoBox;
namespace talneZo.Controls {
    /// <summary>
    /// Interaction logic for MachineConnectPage.xaml
    /// </summary>
    public partial class MachineConnectPage : UserControl, IDestroyable {

        #region public event
        /// <summary>
        /// Raised by the take-across button with the view model's selected item; it is never raised
        /// with null.
        /// </summary>
        public delegate void TakeAccrossSetupHandler(NcConnectItem item);
        public event TakeAccrossSetupHandler TakeAccrossSetupEvent;

        /// <summary>
        /// Raised after the view model has been told the process started, passing the original
        /// click arguments through.
        /// </summary>
        public delegate void StartMachineHandler(object sender, RoutedEventArgs e);
        public event StartMachineHandler StartMachineEvent;
        #endregion
        #region bool event handling
        /// <summary>
        /// True only while a selection coming from the bur control is being written to the view
        /// model; the ToolSelectedMagazineEntry branch checks it so that write is not echoed back
        /// to the bur control.
        /// </summary>
        private bool mSetToolSelectedElementFromExt = false;
        /// <summary>
        /// Makes Destroy run its cleanup once, however often it is called.
        /// </summary>
        private bool mDestroyed = false;
        #endregion


        #region ctor

        /// <summary>
        /// DataContext must be set before subscribing, because ViewModel reads it back from
        /// DataContext. PreInitViewMode needs InitializeComponent first, since it uses
        /// blanksPartsLV and a resource from the XAML.
        /// </summary>
        public MachineConnectPage(NcConnectItem ncConnect) {
            InitializeComponent();
            DataContext = new MachineConnectViewModel(ncConnect);
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            PreInitViewMode();
            InitDefaults();
            Loaded += OnLoadedFirst;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Removes itself on the first Loaded, so ViewModel.OnLoadedFirst runs once, while OnLoaded
        /// runs on every load.
        /// </summary>
        private void OnLoadedFirst(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoadedFirst;
            if (null != ViewModel)
            {
                ViewModel.OnLoadedFirst();
            }
        }
        private void OnLoaded(object sender, RoutedEventArgs e) {


            if (null != ViewModel) {
                ViewModel.OnLoaded();
            }
        }

        /// <summary>
        /// Called each time the page leaves the visual tree, which can happen several times before
        /// Destroy.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e) {
            if (null != ViewModel) {
                ViewModel.OnUnloaded();
            }
        }


        #endregion
        #region public methods

        /// <summary>
        /// Hooks LayoutUpdated once per template application; the handler removes itself so toolsLV
        /// is re-laid out only after the first layout pass.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            LayoutUpdated += layoutReadyMethod;
        }
        void layoutReadyMethod(object ds, EventArgs de) {
            LayoutUpdated -= layoutReadyMethod;
            toolsLV.UpdateLayout();
        }
        private void InitDefaults() {
        }


        #endregion
        #region view model

        /// <summary>
        /// Null if DataContext was replaced by something other than a MachineConnectViewModel,
        /// which is why most handlers check it.
        /// </summary>
        public MachineConnectViewModel ViewModel {
            get {
                return DataContext as MachineConnectViewModel;
            }
        }
        #endregion
        #region private methods
        private void OnTakeAccrossSetupClick(object sender, RoutedEventArgs e) {
            NcConnectItem nci = ViewModel?.SelectedItem;
            if (nci != null) {
                TakeAccrossSetupEvent?.Invoke(nci);
            }
        }

        private void OnCancelJobClick(object sender, RoutedEventArgs e) {
            ViewModel?.TryCancelJob();
        }

        /// <summary>
        /// The default view is refreshed after the event so the list re-sorts with the item's new
        /// state, for example when active processes are shown on top.
        /// </summary>
        private void OnStartMachineClick(object sender, RoutedEventArgs e) {
            ViewModel?.ProcessStarted();
            StartMachineEvent?.Invoke(sender, e);
            if (ViewModel != null) {
                (CollectionViewSource.GetDefaultView(ViewModel.Collection) as ListCollectionView)?.Refresh();
            }
        }

        protected override AutomationPeer OnCreateAutomationPeer() {
            return new MockAutomationPeer(this, AutomationControlType.ListItem);
        }

        #endregion
        #region view model event handling
        /// <summary>
        /// Any exception thrown while reacting is shown in an error message box instead of
        /// propagating, and the finally block resets calcsLV's background to transparent after
        /// every property change, whether or not it was handled.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) {

            try {
                if (e.PropertyName == "ShowActiveProcsOnTop") {
                    UpdateSorting();
                } else if (e.PropertyName == "Collection") {
                    if (null != calcsLV) {
                        ItemsPanelTemplate ipt = calcsLV.ItemsPanel;
                        if (null != ipt) {
                            Object dummy = ipt.Template;
                        }
                    }
                } else if (e.PropertyName == "SelectedItem") {
                    // Keeps the newly selected calculation visible in calcsLV.
                    if (ViewModel != null && ViewModel.SelectedItem != null) {
                        if (null != calcsLV) {
                            calcsLV.ScrollIntoView(ViewModel.SelectedItem);
                        }
                    }
                } else if (e.PropertyName == "RecentCalculationsEnabled") {
                    // Showing recent calculations gives the first column 448 pixels and the second
                    // 32. Hiding them sets both Width and MinWidth to 0, because a nonzero
                    // MinWidth would keep the column partly visible.
                    if (ViewModel.RecentCalculationsEnabled == true) {
                        if (null != MachineConnectPageContentGrid && null != MachineConnectPageContentGrid.ColumnDefinitions && MachineConnectPageContentGrid.ColumnDefinitions.Count > 0) {
                            MachineConnectPageContentGrid.ColumnDefinitions[0].Width = new GridLength(448, GridUnitType.Pixel);
                            if (MachineConnectPageContentGrid.ColumnDefinitions.Count > 1) {
                                MachineConnectPageContentGrid.ColumnDefinitions[1].Width = new GridLength(32, GridUnitType.Pixel);
                            }
                        }
                    }
                    else {
                        if (null != MachineConnectPageContentGrid && null != MachineConnectPageContentGrid.ColumnDefinitions && MachineConnectPageContentGrid.ColumnDefinitions.Count > 0) {
                            MachineConnectPageContentGrid.ColumnDefinitions[0].MinWidth = 0;
                            MachineConnectPageContentGrid.ColumnDefinitions[0].Width = new GridLength(0);
                            if (MachineConnectPageContentGrid.ColumnDefinitions.Count > 1) {
                                MachineConnectPageContentGrid.ColumnDefinitions[1].MinWidth = 0;
                                MachineConnectPageContentGrid.ColumnDefinitions[1].Width = new GridLength(0);
                            }
                        }
                    }
                } else if (e.PropertyName == "ToolSelectedMagazineEntry") {
                    // When the view model's entry changes from elsewhere, its position is sent to
                    // the bur control as text (position 3 becomes "3"), and "0" is sent when there
                    // is no entry.
                    if (mSetToolSelectedElementFromExt == false) {
                        MagazineEntryItem mei = ViewModel != null ? ViewModel.ToolSelectedMagazineEntry : null;
                        if (mei != null) {
                            toolMillingBurCtrl.SetSelectedElementFromExt("" + mei.Position);
                        }
                        else {
                            toolMillingBurCtrl.SetSelectedElementFromExt("0");
                        }
                    }
                } else if (e.PropertyName == "IsSelectedItemValid") {
                    // The bur control is enabled only when a view model exists and reports its
                    // selected item as valid.
                    if (toolMillingBurCtrl != null) {
                        bool enabled = ViewModel != null ? ViewModel.IsSelectedItemValid : false;
                        toolMillingBurCtrl.Enabled = enabled;
                    }
                }
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            } finally {
                calcsLV.Background = Brushes.Transparent;
            }
        }

        /// <summary>
        /// Creates the NcConnectItemComparer once and reuses it, then always sets date descending
        /// and copies the active-on-top flag from the view model before refreshing.
        /// </summary>
        private void UpdateSorting() {
            if (null == calcsLV || null == ViewModel) {
                return;
            }

            ListCollectionView listView = (CollectionViewSource.GetDefaultView(ViewModel.Collection) as ListCollectionView);
            if (null != listView) {
                if (listView.CustomSort == null) {

                    listView.CustomSort = new NcConnectItemComparer();
                }

                (listView.CustomSort as NcConnectItemComparer).Column = "col_date";
                (listView.CustomSort as NcConnectItemComparer).Direction = System.ComponentModel.ListSortDirection.Descending;
                (listView.CustomSort as NcConnectItemComparer).ShowActiveProcsOnTop = ViewModel.ShowActiveProcsOnTop;
            }

            listView.Refresh();
        }
        #endregion
        #region control event handling
        /// <summary>
        /// Opens a single-file dialog filtered to *.calcxml and starting in the "calculationpath"
        /// app setting. AddCalc is called only when the user confirms.
        /// </summary>
        private void OnAddCalcClick(object sender, RoutedEventArgs e) {
            if (ViewModel == null) {
                return;
            }

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = MultiLanguageUtil.TranslateStringID("General_Add", "Add");
            fileDialog.Multiselect = false;
            StringBuilder sb = new StringBuilder();
            landaRex.StringUtil.AppendFilter(ref sb, "calculation info", "*.calcxml");
            fileDialog.Filter = sb.ToString();
            object calcPathObj = Sylenix.AppBase.Application.Instance.AppSettings?.GetValue("calculationpath");
            string calcPath = calcPathObj != null ? calcPathObj as string : string.Empty;

            fileDialog.InitialDirectory = calcPath;


            if (fileDialog.ShowDialog() == true)
            {
                string filename = fileDialog.FileName;
                ViewModel.AddCalc(filename);
            }
        }
        private void OnRemoveCalcClick(object sender, RoutedEventArgs e) {
            ViewModel?.RemoveCalc();
        }


        /// <summary>
        /// The bur control reports elements as strings. int.TryParse leaves pos at 0 when the text
        /// is not a number, so such text is treated as position 0.
        /// </summary>
        private void OnMillingBurPropertyChanged(object sender, PropertyChangedEventArgs e) {
            MillingBurControl mbc = sender as MillingBurControl;
            if (null == mbc) {
                return;
            }

            // Exactly the entries whose Position equals the hovered position get IsHighlighted
            // true, and all others are cleared. For example, "5" highlights the entry at position
            // 5 and unhighlights the rest.
            if (e.PropertyName == "HighlightedElement") {
                int pos;
                int.TryParse(mbc.HighlightedElement, out pos);

                if (ViewModel != null) {
                    ObservableCollection<MagazineEntryItem> toolCollections = ViewModel.SelectedItem != null ? ViewModel.SelectedItem.ToolCollection : null;
                    if (toolCollections != null) {
                        foreach (MagazineEntryItem entry in toolCollections) {
                            if (entry != null) {
                                if (entry.Position == pos) {
                                    entry.IsHighlighted = true;
                                }
                                else {
                                    entry.IsHighlighted = false;
                                }
                            }
                        }
                    }
                }
            } else if (e.PropertyName == "SelectedElement") {

                // The first entry whose Position matches becomes the view model's
                // ToolSelectedMagazineEntry. The flag is reset in finally so a throw cannot leave
                // echoing switched off.
                try {
                    mSetToolSelectedElementFromExt = true;
                    string selElem = mbc.SelectedElement;
                    int pos = 0;
                    int.TryParse(selElem, out pos);

                    if (ViewModel != null) {
                        ObservableCollection<MagazineEntryItem> toolCollections = ViewModel.SelectedItem != null ? ViewModel.SelectedItem.ToolCollection : null;
                        if (toolCollections != null) {
                            foreach (MagazineEntryItem entry in toolCollections) {
                                if (entry != null && entry.Position == pos) {
                                    ViewModel.ToolSelectedMagazineEntry = entry;
                                    break;
                                }
                            }
                        }
                    }
                }
                finally {
                    mSetToolSelectedElementFromExt = false;
                }
            }
        }

        /// <summary>
        /// Hit-tests toolsLV at the mouse, then walks up the visual tree to the nearest
        /// ListViewItem. If that row holds a MagazineEntryItem, its position is highlighted on the
        /// bur control; otherwise "0" clears the highlight.
        /// </summary>
        private void OnToolMouseMove(object sender, System.Windows.Input.MouseEventArgs e) {
            if (null == toolMillingBurCtrl) {
                return;
            }

            DependencyObject depObj = VisualTreeHelper.HitTest(toolsLV, System.Windows.Input.Mouse.GetPosition(toolsLV))?.VisualHit;
            while (depObj != null && !(depObj is ListViewItem)) {
                depObj = VisualTreeHelper.GetParent(depObj);
            }

            ListViewItem lvi = depObj as ListViewItem;
            if (null != lvi) {
                MagazineEntryItem mei = lvi.DataContext as MagazineEntryItem;
                if (null != mei) {
                    toolMillingBurCtrl.SetHighlightedElementFromExt("" + mei.Position);
                    return;
                }
            }
            toolMillingBurCtrl.SetHighlightedElementFromExt("0");
        }

        /// <summary>
        /// Leaving the tool list always clears the bur control's highlight.
        /// </summary>
        private void OnToolMouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
            if (null != toolMillingBurCtrl) {
                toolMillingBurCtrl.SetHighlightedElementFromExt("0");
            }
        }
        #endregion
        #region init view mode
        /// <summary>
        /// Adds the PartBlankGroupStyle resource so blanksPartsLV shows its items in groups.
        /// </summary>
        private void PreInitViewMode() {
            ((CustomListView)blanksPartsLV).GroupStyle.Add(this.FindResource("PartBlankGroupStyle") as GroupStyle);
        }
        #endregion
        #region user action recordings

        /// <summary>
        /// Restores the saved active-on-top flag (default true) and calcsLV's column state (default
        /// date descending), then applies the sort. ViewModel is used without a null check, so the
        /// DataContext must still hold the view model.
        /// </summary>
        public void InitUserActionRecordings() {
            ViewModel.ShowActiveProcsOnTop = UserActionRecordings.GetAsBool("calculationsListView_ActiveOnTop", true);
            UserActionRecordings.InitListViewState("calculationsListView", calcsLV, "col_date", System.ComponentModel.ListSortDirection.Descending);
            UpdateSorting();
        }

        /// <summary>
        /// Saves the active-on-top flag under the same key InitUserActionRecordings reads.
        /// </summary>
        public void ReleaseUserActionRecordings() {
            UserActionRecordings.SetFromBool("calculationsListView_ActiveOnTop", ViewModel.ShowActiveProcsOnTop);
        }
        #endregion
        #region destruction

        /// <summary>
        /// Detaches the constructor's Loaded, Unloaded and PropertyChanged handlers and tells the
        /// view model the page is closing. mDestroyed makes repeat calls do nothing.
        /// </summary>
        public void Destroy() {
            if (mDestroyed == true) {
                return;
            }

            mDestroyed = true;
            Loaded -= OnLoadedFirst;
            Loaded -= OnLoaded;
            Unloaded -= OnUnloaded;
            if (null != ViewModel) {
                ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
                ViewModel.OnClosing();
            }
        }

        #endregion


    }
}
