/*
 * Shows the prepare modes as tiles in a carousel and hosts the operation control for whichever
 * mode is selected. On load it subscribes to the view model's property changes, builds one tile
 * per non-null mode, sizes the carousel to the control's width and then listens for carousel
 * selections. Selection flows both ways: a tile pick sets the view model's SelectedPrepareMode,
 * and a view-model change moves the carousel, with a flag stopping each direction from feeding
 * back into the other. Every mode change destroys the previous operation control in operationGrid
 * and builds a new one from the mode's ModeKey. Destroy removes the subscriptions made on load and
 * tells the view model it is closing.
 */
using Carousel;
using fmHyperDentBase.Companion;
using fmHyperDentBase.Controls;
using fmHyperDentWPF.Controls;
using fmHyperDentWPF.DataBinding;
using alroTia.Interaction.WPF;
using zalviNor;
using zalviNor.Interfaces;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Globals = zalviNor.Globals;

namespace fmHyperDentCompact.Controls
{
    /// <summary>
    /// Interaction logic for PrepareCollectionOperationControl.xaml
    /// </summary>
    public partial class PrepareCollectionOperationControl : UserControl, IDestroyable
    {
        /// <summary>
        /// True only while OnPrepareModeElementSelected runs; OnPropertyChanged reads it to avoid
        /// pushing a selection back into the carousel when the carousel itself caused it.
        /// </summary>
        private bool mIsPrepareModeElementSelected = false;

        public PrepareCollectionOperationControl()
        {
            InitializeComponent();
          
            // The view model is created here, so ViewModel is non-null unless DataContext is
            // replaced later.
            this.DataContext = new PrepareOperationViewModel();

            this.Loaded += OnLoaded;
        }


        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unsubscribing first makes this setup run only once, even if Loaded fires again.
            this.Loaded -= OnLoaded;
            if (ViewModel != null)
            {
                // Subscribed before OnLoaded, so notifications raised inside OnLoaded already
                // reach OnPropertyChanged.
                ViewModel.PropertyChanged += OnPropertyChanged;
                ViewModel.OnLoaded();
            }

            // init carousel
            if (ViewModel.PrepareModes != null)
            {
                foreach (PrepareModeItem prepareModeItem in ViewModel.PrepareModes)
                {
                    if (prepareModeItem == null) continue;

                    // Null entries in PrepareModes get no tile.
                    prepareModeCarousel.Children.Add(new Prepare.PrepareModeTile(prepareModeItem));
                }
            }
            prepareModeCarousel.Width = this.ActualWidth;
            prepareModeCarousel.Height = 0;

            // Uses the numeric Value of row 1's GridLength, which is a pixel height only when that
            // row has a fixed size.
            prepareModeCarousel.ControlHeight = prepareModeCarouselGrid.RowDefinitions[1].Height.Value;

            // Called after the tiles and the width are set, so the carousel starts from them.
            prepareModeCarousel.ReInitialize();

            // Attached only after the initial sizing; OnPropertyChanged detaches it while tiles
            // are rebuilt.
            this.SizeChanged += OnSizeChanged;

            // The bool from OnLoadedPost decides whether the carousel is re-initialized, keeping
            // its current tile.
            if (ViewModel != null && ViewModel.OnLoadedPost())
            {
                prepareModeCarousel.ReInitializeKeepSelected(prepareModeCarousel.CurrentlySelected, true);
            }

            // Applies the current tile by hand before the event is attached, so the view model
            // gets the initial mode without a selection event; with no selected tile this returns
            // at once.
            OnPrepareModeElementSelected(prepareModeCarousel.CurrentlySelected);

            prepareModeCarousel.OnElementSelected += OnPrepareModeElementSelected;

            // Paired with DeregisterKeyDown in Destroy.
            AppNavigations.Instance.RegisterKeyDown(AppKeyDown);

            System.Windows.Window mainWindow = Globals.GetInstance().GetMainAppWindow();
            if (mainWindow != null)
            {
                mainWindow.Focus();
                mainWindow.Activate();
            }
        }

        public void Unload()
        {
            Destroy();
        }

        /// <summary>
        /// Null when DataContext is missing or not a PrepareOperationViewModel.
        /// </summary>
        public PrepareOperationViewModel ViewModel
        {
            get 
            {
                if (DataContext == null) return null;
                return DataContext as PrepareOperationViewModel;
            }
        }

        // Reactions on property changed events
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPrepareMode")
            {
                // When the change came from a tile pick the carousel is already on that tile, so
                // it is not selected again.
                if (!mIsPrepareModeElementSelected)
                {
                    SynchronizeSelectedPrepareModeToCarousel();
                }

                // The operation control is rebuilt whichever side caused the change.
                OnSelectedPrepareModeChanged();
            }
            else if (e.PropertyName == "PrepareModes")
            {
                try
                {
                    // update tiles
                    prepareModeCarousel.OnElementSelected -= OnPrepareModeElementSelected;
                    // Both handlers are detached so clearing and re-adding tiles raises no
                    // selection or resize work; the finally block reattaches them even if
                    // rebuilding throws.
                    this.SizeChanged -= OnSizeChanged;

                    // Stays null when PrepareModes is null or no new tile has the old tile's
                    // ModeKey; null is then passed to ReInitializeKeepSelected. When PrepareModes
                    // is null the old tiles are kept.
                    Prepare.PrepareModeTile selectedTile = null;
                    if (ViewModel.PrepareModes != null)
                    {
                        // try to find the selected tile
                        Prepare.PrepareModeTile initialSelectedTile = prepareModeCarousel.CurrentlySelected as Prepare.PrepareModeTile;

                        // create tiles
                        prepareModeCarousel.Children.Clear();
                        foreach (PrepareModeItem prepareModeItem in ViewModel.PrepareModes)
                        {
                            if (prepareModeItem == null) continue;
                            Prepare.PrepareModeTile prepareModeTile = new Prepare.PrepareModeTile(prepareModeItem);

                            // this is the selected tile? remember for later re-initialization
                            if (initialSelectedTile?.ViewModel != null && initialSelectedTile.ViewModel.ModeKey == prepareModeTile.ViewModel.ModeKey)
                            {
                                // Matched by ModeKey because the old tile objects are discarded;
                                // if several items share a key, the last one wins.
                                selectedTile = prepareModeTile;
                            }

                            prepareModeCarousel.Children.Add(prepareModeTile);
                        }
                    }

                    // reinit again, this time keeping the tile that was selected before.
                    prepareModeCarousel.ReInitializeKeepSelected(selectedTile, true);
                }
                finally
                {
                    prepareModeCarousel.OnElementSelected += OnPrepareModeElementSelected;
                    this.SizeChanged += OnSizeChanged;
                }
            }
        }


        /// <summary>
        /// If the view model raises the change, OnSelectedPrepareModeChanged empties operationGrid
        /// and adds nothing, since the key is empty.
        /// </summary>
        public void SetNoMode() 
        {
            if (ViewModel != null)
            {
                ViewModel.SelectedPrepareMode = null;
            }
        }


        // Some handlers

        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (prepareModeCarousel != null)
            {
                // Only the width follows the control; the height set on load is left as it is.
                prepareModeCarousel.Width = this.ActualWidth;
            }
        }


        /// <summary>
        /// Handles carousel picks and the direct call from OnLoaded: every tile is unchecked, the
        /// picked one is checked, and its view model becomes SelectedPrepareMode while the flag is
        /// raised.
        /// </summary>
        private void OnPrepareModeElementSelected(object sender)
        {
            if (sender == null) return;

            try
            {
                mIsPrepareModeElementSelected = true;

                // reset
                if (prepareModeCarousel != null)
                {
                    foreach (System.Windows.UIElement child in prepareModeCarousel.Children)
                    {
                        if (child == null) continue;

                        Prepare.PrepareModeTile prepareModeTile = child as Prepare.PrepareModeTile;
                        if (prepareModeTile != null)
                        {
                            prepareModeTile.IsChecked = false;
                        }
                    }
                }

                // some new element was selected
                Prepare.PrepareModeTile selectedModeTile = sender as Prepare.PrepareModeTile;
                if (selectedModeTile == null)
                {
                    // A sender that is not a tile leaves every tile unchecked and the view model
                    // unchanged.
                    return;
                }

                selectedModeTile.IsChecked = true;

                if (ViewModel != null)
                {
                    ViewModel.SelectedPrepareMode = selectedModeTile.ViewModel;
                }
            }
            finally
            {
                // Reset in finally so a throwing setter cannot leave carousel syncing switched
                // off.
                mIsPrepareModeElementSelected = false;
            }
        }

        /// <summary>
        /// Finds the tile whose ViewModel equals the selected mode under == and selects it,
        /// stopping at the first match; with no match or no selection the carousel stays where it
        /// is.
        /// </summary>
        private void SynchronizeSelectedPrepareModeToCarousel()
        {
            if (prepareModeCarousel == null) return;
            if (ViewModel == null) return;
            if (ViewModel.SelectedPrepareMode == null) return;

            foreach (System.Windows.UIElement child in prepareModeCarousel.Children)
            {
                if (child == null) continue;

                Prepare.PrepareModeTile prepareModeTile = child as Prepare.PrepareModeTile;
                if (prepareModeTile != null && prepareModeTile.ViewModel != null)
                {
                    if (prepareModeTile.ViewModel == ViewModel.SelectedPrepareMode)
                    {
                        prepareModeCarousel.SelectElement(prepareModeTile, true);
                        return;
                    }
                }
            }
        }

        private void OnSelectedPrepareModeChanged()
        {
            if (operationGrid == null) return;

            // destroy old children
            Destroyable.DestroyElement(operationGrid);
            // Old controls go through Destroyable.DestroyElement before they are removed from the
            // grid.
            operationGrid.Children.Clear();

            // adding the new operation control 
            string selectedType = ViewModel != null && ViewModel.SelectedPrepareMode != null ? ViewModel.SelectedPrepareMode.ModeKey : string.Empty;
            // A null mode or empty ModeKey leaves the grid empty, and so does any key not listed
            // below.
            if (string.IsNullOrEmpty(selectedType)) return;

            FrameworkElement operationControl = null;

            if (selectedType == "partType")
            {
                operationControl = new PartTypeControl();
            }
            else if (selectedType == "partProps")
            {
                operationControl = new PartPropertiesControl();
            }
            else if (selectedType == "mainDir")
            {
                operationControl = new MillingDirectionControl();
            }
            else if (selectedType == "occDir")
            {
                operationControl = new OcclusalDirectionControl();
            }
            else if (selectedType == "prepLine")
            {
                // The feature-based modes (prepLine, pontic, implantInterface, hole, featureCurve)
                // receive the view model's FeatureDataObjects, which is null when there is no view
                // model.
                operationControl = new PreparationLineControl();

                // Set selected preparation line
                (operationControl as PreparationLineControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
            }
            else if (selectedType == "pontic")
            {
                operationControl = new PonticControl();

                // Set selected pontic line
                (operationControl as PonticControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
            }
            else if (selectedType == "implantInterface")
            {
                operationControl = new ImplantInterface();

                // Set selected implant interface line
                (operationControl as ImplantInterface).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
            }
            else if (selectedType == "hole")
            {
                operationControl = new HoleControl();

                // Set selected hole line
                (operationControl as HoleControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
            }
            else if (selectedType == "featureCurve")
            {
                operationControl = new FeatureCurveControl();

                // Set selected feature curve
                (operationControl as FeatureCurveControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
            }

            if (operationControl != null)
            {
                // Stretched to fill operationGrid.
                operationControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                operationControl.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                
                operationGrid.Children.Add(operationControl);
            }
        }

        private void OnNextPartClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.OnNextPart();
            }
        }


        /// <summary>
        /// The current operation control is destroyed before OnOK runs, though it stays in the
        /// grid.
        /// </summary>
        private void OnOKClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (operationGrid != null)
            {
                Destroyable.DestroyElement(operationGrid);
            }

            ViewModel?.OnOK();
        }

        /// <summary>
        /// Escape acts like OK; the key is marked handled only when a view model exists, so
        /// otherwise other listeners still see it.
        /// </summary>
        private void AppKeyDown(KeyEventArgs e)
        {
            if (e.Handled) return;

            if (e.Key == Key.Escape)
            {
                if (operationGrid != null)
                {
                    Destroyable.DestroyElement(operationGrid);
                }

                if (ViewModel != null)
                {
                    ViewModel.OnOK();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reverses OnLoaded and destroys the carousel; the view model's OnClosing runs last, after
        /// its PropertyChanged handler is removed.
        /// </summary>
        public void Destroy()
        {
            this.Loaded -= OnLoaded;
            this.SizeChanged -= OnSizeChanged;

            AppNavigations.Instance.DeregisterKeyDown(AppKeyDown);

            if (prepareModeCarousel != null)
            {
                prepareModeCarousel.OnElementSelected -= OnPrepareModeElementSelected;
                prepareModeCarousel.Destroy();
            }

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnPropertyChanged;
                ViewModel.OnClosing();
            }
        }
    }
}
