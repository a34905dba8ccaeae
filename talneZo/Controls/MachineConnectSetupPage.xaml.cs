/*
 * Keeps a view model for machine tool-magazine setup in step with two MillingBurControl instances
 * and two magazine list views, in both directions. The constructor makes the view model the
 * DataContext, subscribes to its PropertyChanged, and forwards Loaded and Unloaded to it, with a
 * one-shot call on the first load. Selection changes in the view model are pushed into the
 * matching control as position text. Selection and highlight changes from a control are parsed
 * back to an integer position and matched against the selected item's tool stock or the selected
 * magazine entries. Mouse movement over a list view highlights the hovered entry in its control,
 * and Destroy detaches everything once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Sylenix.Utils;
using talneZo.Calculation;
using zalviNor.Interfaces;

namespace talneZo.Controls
{
    /// <summary>
    /// Interaktionslogik für MachineConnectSetupPage.xaml
    /// </summary>
    public partial class MachineConnectSetupPage : UserControl, IDestroyable
    {

        #region Constructor, Destructor

        /// <summary>
        /// DataContext is set before subscribing, so ViewModel already returns the new instance
        /// when the handler is attached. OnLoadedFirst is added to Loaded ahead of OnLoaded.
        /// </summary>
        public MachineConnectSetupPage()
        {
            InitializeComponent();
            DataContext = new MachineConnectSetupViewModel();
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;

            InitDefaults();

            Loaded += OnLoadedFirst;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Unsubscribing first means the view model's OnLoadedFirst is reached only on the first
        /// Loaded event, while OnLoaded below runs on every load.
        /// </summary>
        private void OnLoadedFirst(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoadedFirst;

            ViewModel?.OnLoadedFirst();
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ViewModel?.OnLoaded();
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ViewModel?.OnUnloaded();
        }
        private void InitDefaults()
        {
        }

        /// <summary>
        /// Reads DataContext on each access instead of caching it, so it yields null if DataContext
        /// holds something other than a MachineConnectSetupViewModel; every caller here uses a
        /// null-conditional access or a null check for that case.
        /// </summary>
        public MachineConnectSetupViewModel ViewModel
        {
            get
            {
               return DataContext as MachineConnectSetupViewModel;
            }
        }

        #endregion

        #region Property Changed

        bool mSetCurrentSelectedElementFromExt; // if the SelectedElement property of the control changes to this ViewModels value, OnCurrentMillingBurPropertyChanged would be called again
        bool mSetNewSelectedElementFromExt; // if the SelectedElement property of the control changes to this ViewModels value, OnNewMillingBurPropertyChanged would be called again

        /// <summary>
        /// Pushes view-model selection into the burr controls. The guard flags skip the push while
        /// the change originated in the control's own SelectedElement handler, which breaks the
        /// loop from control to view model and back to control. A null entry sends "0".
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentSelectedMagazineEntry" && !mSetCurrentSelectedElementFromExt)
            {
                MagazineEntryItem entry = ViewModel?.CurrentSelectedMagazineEntry;
                if (entry != null)
                {
                    // The position is sent as text, the same form the control's SelectedElement
                    // has when OnCurrentMillingBurPropertyChanged parses it back.
                    currentMillingBurCtrl.SetSelectedElementFromExt(entry.Position.ToString());
                }
                else
                {
                    currentMillingBurCtrl.SetSelectedElementFromExt("0");
                }
            }
            else if (e.PropertyName == "NewSelectedMagazineEntry" && !mSetNewSelectedElementFromExt)
            {
                MagazineEntryItem entry = ViewModel?.NewSelectedMagazineEntry;
                if (entry != null)
                {
                    newMillingBurCtrl.SetSelectedElementFromExt(entry.Position.ToString());
                }
                else
                {
                    newMillingBurCtrl.SetSelectedElementFromExt("0");
                }
            }
            else if (e.PropertyName == "SelectedItem")
            {
                if (newMillingBurCtrl != null)
                {
                    // The new-burr control is enabled only when selected item, machine connection
                    // and API are all non-null and the API reports tool setup support; any null in
                    // the chain compares unequal to true and disables it.
                    newMillingBurCtrl.Enabled = ViewModel?.SelectedItem?.MachineConnect?.MachineAPI?.ToolSetupSupported == true;
                }
            }
        }

        private void OnTransferConfigClick(object sender, RoutedEventArgs e)
        {
            // The transfer is delegated entirely to the view model; the page performs no checks of
            // its own.
            ViewModel?.TryTransferToolStock();
        }

        /// <summary>
        /// Handles PropertyChanged from the current-magazine burr control passed as sender; a
        /// sender of any other type is ignored.
        /// </summary>
        private void OnCurrentMillingBurPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MillingBurControl ctrl = sender as MillingBurControl;
            if (ctrl == null)
            {
                return;
            }

            if (e.PropertyName == "HighlightedElement")
            {
                int pos;
                // TryParse leaves pos at 0 for text that is not a number, so such a highlight
                // matches entries at position 0. Example: "5" sets IsHighlighted on the entry at
                // position 5 and clears it on all others.
                int.TryParse(ctrl.HighlightedElement, out pos);

                if (ViewModel != null)
                {
                    // Highlights are matched against the selected item's ToolStock; with no
                    // selected item or no stock, nothing changes.
                    List<MagazineEntryItem> entries = ViewModel.SelectedItem?.ToolStock;

                    if (entries != null)
                    {
                        // Every entry is visited, so previously highlighted entries are cleared;
                        // several entries sharing the matching position would all be highlighted.
                        foreach (MagazineEntryItem entry in entries)
                        {
                            if (entry != null)
                            {
                                if (entry.Position == pos)
                                {
                                    entry.IsHighlighted = true;
                                }
                                else
                                {
                                    entry.IsHighlighted = false;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.PropertyName == "SelectedElement")
            {
                try
                {
                    // Set before the view model is updated so OnViewModelPropertyChanged does not
                    // send the change back to the control; the finally block clears it on every
                    // exit, including the early return inside the loop.
                    mSetCurrentSelectedElementFromExt = true;

                    int pos;
                    int.TryParse(ctrl.SelectedElement, out pos);
                    if (ViewModel != null)
                    {
                        List<MagazineEntryItem> entries = ViewModel.SelectedItem?.ToolStock;

                        if (entries != null)
                        {
                            // Only the first entry with the parsed position is taken; if none
                            // matches, CurrentSelectedMagazineEntry keeps its previous value.
                            foreach (MagazineEntryItem entry in entries)
                            {
                                if (entry != null && entry.Position == pos)
                                {
                                    ViewModel.CurrentSelectedMagazineEntry = entry;

                                    return;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    mSetCurrentSelectedElementFromExt = false;
                }
            }
        }

        private void OnCurrentMouseMove(object sender, MouseEventArgs e)
        {
            if (currentMillingBurCtrl == null)
            {
                return;
            }

            // Hit-tests at the mouse position and walks up the visual tree to the enclosing
            // ListViewItem, because the element hit is usually part of the item's template rather
            // than the item itself.
            DependencyObject dependencyObject = VisualTreeHelper.HitTest(currentMagazineLV, Mouse.GetPosition(currentMagazineLV))?.VisualHit;
            while (dependencyObject != null && !(dependencyObject is ListViewItem))
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
            ListViewItem lvItem = dependencyObject as ListViewItem;
            if (lvItem != null)
            {
                MagazineEntryItem entryItem = lvItem.DataContext as MagazineEntryItem;
                if (entryItem != null)
                {
                    currentMillingBurCtrl.SetHighlightedElementFromExt(entryItem.Position.ToString());

                    return;
                }
            }
            // Reached when the pointer is over no item or the item's DataContext is not a
            // MagazineEntryItem; "0" is sent in both cases.
            currentMillingBurCtrl.SetHighlightedElementFromExt("0");
        }
        /// <summary>
        /// Sends the same "0" that OnCurrentMouseMove sends when no item is under the pointer.
        /// </summary>
        private void OnCurrentMouseLeave(object sender, MouseEventArgs e)
        {
            if (currentMillingBurCtrl != null)
            {
                currentMillingBurCtrl.SetHighlightedElementFromExt("0");
            }
        }

        /// <summary>
        /// Mirrors OnCurrentMillingBurPropertyChanged for the new-burr control. It matches against
        /// SelectedMagazineEntries instead of the selected item's tool stock, and sets
        /// NewSelectedMagazineEntry under its own guard flag.
        /// </summary>
        private void OnNewMillingBurPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            MillingBurControl ctrl = sender as MillingBurControl;
            if (ctrl == null)
            {
                return;
            }

            if (e.PropertyName == "HighlightedElement")
            {
                int pos;
                int.TryParse(ctrl.HighlightedElement, out pos);

                if (ViewModel != null)
                {
                    ObservableCollection<MagazineEntryItem> entries = ViewModel.SelectedMagazineEntries;

                    if (entries != null)
                    {
                        foreach (MagazineEntryItem entry in entries)
                        {
                            if (entry != null)
                            {
                                if (entry.Position == pos)
                                {
                                    entry.IsHighlighted = true;
                                }
                                else
                                {
                                    entry.IsHighlighted = false;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.PropertyName == "SelectedElement")
            {
                try
                {
                    // Same echo guard as for the current control; finally resets it even when a
                    // match returns early.
                    mSetNewSelectedElementFromExt = true;

                    int pos;
                    int.TryParse(ctrl.SelectedElement, out pos);
                    if (ViewModel != null)
                    {
                        ObservableCollection<MagazineEntryItem> entries = ViewModel.SelectedMagazineEntries;

                        if (entries != null)
                        {
                            foreach (MagazineEntryItem entry in entries)
                            {
                                if (entry != null && entry.Position == pos)
                                {
                                    ViewModel.NewSelectedMagazineEntry = entry;

                                    return;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    mSetNewSelectedElementFromExt = false;
                }
            }
        }
        /// <summary>
        /// Same hit-test walk as OnCurrentMouseMove, applied to the new magazine list view and the
        /// new-burr control.
        /// </summary>
        private void OnNewMouseMove(object sender, MouseEventArgs e)
        {
            if (newMillingBurCtrl == null)
            {
                return;
            }

            DependencyObject dependencyObject = VisualTreeHelper.HitTest(newMagazineLV, Mouse.GetPosition(newMagazineLV))?.VisualHit;
            while (dependencyObject != null && !(dependencyObject is ListViewItem))
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
            ListViewItem lvItem = dependencyObject as ListViewItem;
            if (lvItem != null)
            {
                MagazineEntryItem entryItem = lvItem.DataContext as MagazineEntryItem;
                if (entryItem != null)
                {
                    newMillingBurCtrl.SetHighlightedElementFromExt(entryItem.Position.ToString());

                    return;
                }
            }
            newMillingBurCtrl.SetHighlightedElementFromExt("0");
        }
        private void OnNewMouseLeave(object sender, MouseEventArgs e)
        {
            if (newMillingBurCtrl != null)
            {
                newMillingBurCtrl.SetHighlightedElementFromExt("0");
            }
        }

        #endregion

        #region Start/Stop user action recordings

        public void InitUserActionRecordings()
        {
        }


        public void ReleaseUserActionRecordings()
        {
        }
        #endregion

        private bool mDestroyed;
        /// <summary>
        /// The flag makes repeated calls return at once, so handlers are removed and the view
        /// model's OnClosing runs only once. Removing OnLoadedFirst again has no effect if it
        /// already removed itself on first load.
        /// </summary>
        public void Destroy()
        {
            if (mDestroyed)
            {
                return;
            }
            mDestroyed = true;

            Loaded -= OnLoadedFirst;
            Loaded -= OnLoaded;
            Unloaded -= OnUnloaded;
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnViewModelPropertyChanged;
                ViewModel.OnClosing();
            }
        }
    }
}
