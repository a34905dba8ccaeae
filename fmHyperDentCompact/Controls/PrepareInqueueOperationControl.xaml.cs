/*
 * A WPF user control that runs a step-by-step preparation workflow. It builds a row of toggle mode
 * buttons from the view model's PrepareModes and keeps the checked button in step with
 * SelectedPrepareMode in both directions. For each mode it swaps a matching editor control into
 * operationGrid. When no mode is selected it falls back to a free mode, where the hosted control
 * depends on the initial selection and is rebuilt whenever that selection changes. The field
 * mCurrentControl tracks the hosted editor, and both its LayoutUpdated and the main window's
 * SizeChanged resize the background grid around it. Setup runs in the constructor and the one-shot
 * OnLoaded, while Unload and Destroy unhook events, remove volatile toolbars and tell the view
 * model it is closing.
 */
using Sylenix.Dental;
using Sylenix.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using fmGeometry;

using fmHyperDentBase.Database;

using fmHyperDentWPF;
using fmHyperDentWPF.Controls;
using fmHyperDentWPF.DataBinding;
using fmHyperDentWPF.Elements.Selection;
using fmHyperDentWPF.Operation;
using fmHyperDentWPF.UserInterface;

using alroTia.Interaction.WPF;
using alroTia.UserInterface;

using zalviNor;
using zalviNor.Controls.UserControls;
using zalviNor.Interfaces;
using zalviNor.Utilities;

using RangeSelector;

using Globals = zalviNor.Globals;


namespace fmHyperDentCompact.Controls
{
    /// <summary>
    /// Interaktionslogik für PrepareInqueueOperationControl.xaml
    /// </summary>
    public partial class PrepareInqueueOperationControl : UserControl, IDestroyable
    {
        #region Constants

        /// <summary>
        /// Page key passed to the user interface builder in OnLoaded to fetch the toolbar that is
        /// added to the compact main window.
        /// </summary>
        private const string SEL_ID = "PrepareSet";

        #endregion

        #region Construction and Destruction

        public PrepareInqueueOperationControl()
        {
            this.InitializeComponent();

            // The view model lives only in DataContext; the ViewModel property reads it back with
            // an as-cast, so any other DataContext type makes ViewModel null everywhere below.
            this.DataContext = new PrepareOperationViewModel();

            // Set in the constructor, so it is already in place when OnLoaded later calls
            // ViewModel.OnLoaded.
            ViewModel.StartWithAutomaticWizard = true;

            this.Loaded += this.OnLoaded;

            var appWnd = Globals.GetInstance().GetMainAppWindow();
            if (appWnd != null)
            {
                // UpdateSelBackGrid and OnSelectedPrepareModeChanged detach and re-attach this
                // handler around their work, so it stays subscribed once; Destroy removes it for
                // good.
                appWnd.SizeChanged += OnMainWnd_SizeChanged;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching first makes the setup below run only once, even if WPF raises Loaded again
            // after the control is re-parented.
            this.Loaded -= OnLoaded;

            if (ViewModel != null)
            {
                // Subscribing before ViewModel.OnLoaded lets property changes raised during view
                // model loading reach OnPropertyChanged.
                ViewModel.PropertyChanged += OnPropertyChanged;

                ViewModel.OnLoaded();

                // Set layouts for active load-part workflow:
                noSpaceButton.Visibility = Visibility.Hidden;
                // In the load-part workflow the close button is restyled as an apply button
                // reading "Continue to blank". The no-space button appears only when the part
                // cannot be loaded in the blank; otherwise it stays hidden as set above.
                if (ViewModel.IsLoadPartWorkflow)
                {
                    this.closeButton.Style = this.TryFindResource("ApplyButtonStyle") as Style;
                    this.closeText.Text = MultiLanguageUtil.TranslateStringID("Compact_ContinueToBlank", "Continue to blank");
                    if (!ViewModel.CanLoadInBlank)
                    {
                        noSpaceButton.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    this.closeButton.Style = this.TryFindResource("ButtonStyle") as Style;
                    this.closeText.Text = MultiLanguageUtil.TranslateStringID("General_Close", "Close");
                }
            }

            // Built after ViewModel.OnLoaded so that PrepareModes is already filled when the
            // buttons are created.
            InitializeModeToolbars();

            var mwnd = Globals.GetInstance().GetMainAppWindow();
            var compactWnd = mwnd is fmHyperDentCompactWindow ? (fmHyperDentCompactWindow)mwnd : null;
            if (compactWnd != null)
            {
                var builder = UserInterfaceBuilder.GetInstance();
                if (builder != null)
                {
                    List<UIElement> tblist = builder.GetToolbarsForPage(SEL_ID);
                    if (tblist != null)
                    {
                        // Each non-null element overwrites Toolbar, so only the last one is kept
                        // and added to the window. For a list of two toolbars, only the second is
                        // shown.
                        foreach(UIElement elem in tblist)
                        {
                            if (elem != null)
                            {
                                Toolbar = elem as FrameworkElement;
                            }
                        }
                    }
                }
                if (Toolbar != null)
                {
                    // Added as a volatile toolbar; Unload removes it again through the Toolbar
                    // property.
                    compactWnd.AddVolatileToolbar(Toolbar);
                }
            }

            ViewModel?.OnLoadedPost();

            // If OnLoadedPost leaves no mode (null mode or empty key), free mode starts at once,
            // so the selection-driven control is shown without any button being checked.
            if (string.IsNullOrEmpty(ViewModel?.SelectedPrepareMode?.ModeKey))
            {
                OnFreeModeActive();
            }

            // Static event; the subscription keeps this control reachable until Destroy removes
            // it.
            PartTypeControl.PartTypeUserDecisionEvent += this.OnPartTypeUserDecision;

            // Escape handling goes through the application-wide key hook rather than this
            // control's own key events; Destroy deregisters it.
            AppNavigations.Instance.RegisterKeyDown(this.AppKeyDown);

            var mainAppWnd = Globals.GetInstance().GetMainAppWindow();
            if (mainAppWnd != null)
            {
                // Focusing and activating the main window lets keyboard input such as Escape reach
                // the application hook right away.
                mainAppWnd.Focus();
                mainAppWnd.Activate();
            }
        }

        /// <summary>
        /// Removes the page toolbar added in OnLoaded, then Destroy removes the toolbar of the
        /// hosted editor and unhooks everything else.
        /// </summary>
        public void Unload()
        {
            var mwnd = Globals.GetInstance().GetMainAppWindow();
            var compactWnd = mwnd is fmHyperDentCompactWindow ? (fmHyperDentCompactWindow)mwnd : null;
            if (compactWnd != null)
            {
                if (Toolbar != null)
                {
                    compactWnd.RemoveVolatileToolbar(Toolbar);
                }
            }

            Destroy();
        }

        /// <summary>
        /// Gets the ViewModel
        /// </summary>
        public PrepareOperationViewModel ViewModel { get { return this.DataContext as PrepareOperationViewModel; } }

        /// <summary>
        /// Set in OnLoaded and held so that Unload can remove the same element from the compact
        /// window.
        /// </summary>
        public FrameworkElement Toolbar { get; private set; }

        #endregion

        #region Internal	

        /// <summary>
        /// Sets the preparation button for the mode toolbar.
        /// </summary>
        private void InitializeModeToolbars()
        {
            // Handlers are detached before the buttons are discarded, so the old buttons keep no
            // references back to this control.
            foreach (var button in this.GetModeButtons())
            {
                if (button != null)
                {
                    button.Checked -= this.OnModeChoiceChecked;
                    button.Unchecked -= this.OnModeChoiceChecked;
                }
            }

            toolbarStackPanel.Children.Clear();

            // One button per non-null mode, in PrepareModes order.
            var modeModels = ViewModel.PrepareModes;
            if (!modeModels.IsNullOrEmpty())
            {
                foreach (var mode in modeModels)
                {
                    if (mode == null)
                        continue;

                    InsertModeButton(mode);
                }
            }
        }

        /// <summary>
        /// Dispatches on property names given as strings, so renaming one of these view model
        /// properties silently stops the matching update here.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPrepareMode")
            {
                // The buttons are synchronized first, then the hosted editor is swapped for the
                // new mode.
                SynchronizeSelectedPrepareModeToCarousel();

                OnSelectedPrepareModeChanged();
            }
            else if (e.PropertyName == "PrepareModes")
            {
                // Rebuilding the buttons loses their checked state. The checked mode key is
                // captured first and re-applied to the new button with the same key; if that mode
                // no longer exists, nothing is checked.
                string selModeKey = string.Empty;
                var allButtons = GetModeButtons();
                foreach (var button in allButtons)
                {
                    if (button == null)
                        continue;

                    if (button.IsChecked.HasValue && button.IsChecked == true)
                    {
                        selModeKey = button.ModeKey;
                        break;
                    }
                }

                InitializeModeToolbars();

                if (!string.IsNullOrEmpty(selModeKey))
                {
                    foreach (var modeButton in GetModeButtons())
                    {
                        if (modeButton != null && modeButton.ModeKey == selModeKey)
                        {
                            // Setting IsChecked raises Checked and runs OnModeChoiceChecked, which
                            // unchecks the other buttons and sets SelectedPrepareMode to the mode
                            // with this key.
                            modeButton.IsChecked = true;
                            break;
                        }
                    }
                }
            }
            else if (e.PropertyName == "PreviousPrepareModeLabel")
            {
                this.prevModeButton.ToolTip = ViewModel.PreviousPrepareModeLabel;
            }
            else if (e.PropertyName == "NextPrepareModeLabel")
            {
                this.nextModeButton.ToolTip = ViewModel.NextPrepareModeLabel;
            }
            else if (e.PropertyName == "NextPrepareModeItem")
            {
                var strModeKey = ViewModel?.NextPrepareModeItem?.ModeKey ?? string.Empty;
                // When the next step is "checkOK", the next button shows that item's label,
                // falling back to a translated "Complete wizard", instead of the usual "Next"
                // text.
                if (!string.IsNullOrEmpty(strModeKey) && strModeKey == "checkOK")
                {
                    var strLabel = ViewModel?.NextPrepareModeItem != null ? ViewModel.NextPrepareModeItem.Label : MultiLanguageUtil.TranslateStringID("Compact_Wizard_Complete", "Complete wizard");
                    this.nextModeButtonTextBlock.Text = strLabel;
                }
                else
                {
                    this.nextModeButtonTextBlock.Text = MultiLanguageUtil.TranslateStringID("Practicelab_Prepare_Next", "Next");
                }
            }
        }

        /// <summary>
        /// If the view model raises PropertyChanged for this, OnPropertyChanged takes the empty-key
        /// path and free mode starts.
        /// </summary>
        public void SetNoMode()
        {
            if (ViewModel != null)
            {
                ViewModel.SelectedPrepareMode = null;
            }
        }

        private void OnPrevModeClick(object sender, RoutedEventArgs e)
        {
            this.ViewModel?.ChangeToPreviousPrepareMode();
        }

        private void OnNextModeClick(object sender, RoutedEventArgs e)
        {
            this.ViewModel?.ChangeToNextPrepareMode();
        }


        private void OnControl_LayoutUpdated(object sender, EventArgs e)
        {
            this.UpdateSelBackGrid();
        }

        private void OnMainWnd_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdateSelBackGrid();
        }

        /// <summary>
        /// Both resize handlers are detached while heights are set, because changing heights starts
        /// new layout passes that would re-enter this method. They are re-attached at the end.
        /// Example: a control of desired height 200 with OKGrid hidden and a row of 500 gives
        /// GridHeight 210 &lt; 500, so operationGrid becomes 210 and selBackGrid 230. A row of 150
        /// gives 150 and 170.
        /// </summary>
        private void UpdateSelBackGrid()
        {
            if (this.mCurrentControl != null)
            {
                this.mCurrentControl.LayoutUpdated -= OnControl_LayoutUpdated;
            }

            var appWnd = Globals.GetInstance().GetMainAppWindow();
            appWnd.SizeChanged -= OnMainWnd_SizeChanged;

            // No hosted control counts as height 0, which hides the background below.
            var ControlHeight = this.mCurrentControl?.DesiredSize.Height ?? 0;

            // When the OK area is visible, its height is added, so the background covers the
            // editor and the OK area together.
            if (this.OKGrid.Visibility == Visibility.Visible)
            {
                ControlHeight += this.OKGrid.DesiredSize.Height;
            }

            // +10: space for slightly larger background pane
            var GridHeight = ControlHeight + 10;

            // Also hidden when the control exists but has not been measured yet (desired height
            // 0).
            if (this.mCurrentControl == null || ControlHeight == 0)
            {
                this.selBackGrid.Visibility = Visibility.Hidden;
            }
            else
            {
                this.selBackGrid.Visibility = Visibility.Visible;

                if (GridHeight < this.operRow.ActualHeight)
                {
                    this.operationGrid.Height = ControlHeight + 10;
                    this.selBackGrid.Height = GridHeight + 20;
                }
                else
                {
                    this.operationGrid.Height = this.operRow.ActualHeight;
                    this.selBackGrid.Height = (this.operRow.ActualHeight) + 20;
                }
            }

            if (this.mCurrentControl != null)
            {
                this.mCurrentControl.LayoutUpdated += OnControl_LayoutUpdated;
            }

            appWnd.SizeChanged += OnMainWnd_SizeChanged;
        }


        // --------------------------------------------------------------------


        private bool mIsPrepareModeElementSelected = false;

        /// <summary>
        /// The editor currently hosted in operationGrid. It is either a mode control built in
        /// OnSelectedPrepareModeChanged or the control chosen for the free-mode selection.
        /// </summary>
        private FrameworkElement mCurrentControl;

        /// <summary>
        /// True while free mode is active. A control that came from free mode is only removed from
        /// operationGrid, not destroyed, and the close, cancel and Escape paths skip destroying
        /// operationGrid.
        /// </summary>
        private bool mIsFreeModeActive;

        /// <summary>
        /// Handles both Checked and Unchecked. mIsPrepareModeElementSelected makes it ignore the
        /// events caused by its own IsChecked changes below and by
        /// SynchronizeSelectedPrepareModeToCarousel.
        /// </summary>
        private void OnModeChoiceChecked(object sender, RoutedEventArgs e)
        {
            if (this.mIsPrepareModeElementSelected)
                return;

            if (sender == null)
            {
                return;
            }

            try
            {
                this.mIsPrepareModeElementSelected = true;

                var btn = sender as ModeChoiceButton;
                if (btn != null)
                {
                    if (btn.IsChecked.HasValue)
                    {
                        // With the wizard enabled, a click that unchecks the active button is
                        // undone, so a step cannot be deselected. The re-check event is ignored by
                        // the guard, and finally still clears the flag after return.
                        if (btn.IsChecked == false && this.ViewModel.IsWizardEnabled)
                        {
                            btn.IsChecked = true;
                            return;
                        }
                    }

                    // at this point, we are certain that the new mode should be applied and state switching should be done
                    var allButtons = this.GetModeButtons();
                    // Makes the buttons behave as a single choice; the Unchecked events this
                    // raises hit the guard and are ignored.
                    foreach (var modeButton in allButtons)
                    {
                        if (modeButton != null)
                        {
                            if (modeButton != btn)
                            {
                                modeButton.IsChecked = false;
                            }
                        }
                    }

                    if (this.ViewModel != null)
                    {
                        foreach (var prepareMode in this.ViewModel.PrepareModes)
                        {
                            if (prepareMode != null)
                            {
                                if (prepareMode.ModeKey == btn.ModeKey)
                                {
                                    // A checked button selects its mode. An unchecked one, only
                                    // possible with the wizard disabled, clears the selection,
                                    // which leads to free mode.
                                    this.ViewModel.SelectedPrepareMode = ((btn.IsChecked.HasValue && btn.IsChecked == true) ? prepareMode : null);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                this.mIsPrepareModeElementSelected = false;
            }
        }

        /// <summary>
        /// Pushes the view model's selection onto the buttons. Only the button whose key matches is
        /// checked, or none when SelectedPrepareMode is null. The guard stops OnModeChoiceChecked
        /// from writing the selection back.
        /// </summary>
        private void SynchronizeSelectedPrepareModeToCarousel()
        {
            if (this.mIsPrepareModeElementSelected)
                return;

            try
            {
                this.mIsPrepareModeElementSelected = true;

                var allButtons = this.GetModeButtons();
                foreach (var onCarousel in allButtons)
                {
                    if (onCarousel != null)
                    {
                        onCarousel.IsChecked = (this.ViewModel.SelectedPrepareMode != null) && (onCarousel.ModeKey == this.ViewModel.SelectedPrepareMode.ModeKey);
                    }
                }
            }
            finally
            {
                this.mIsPrepareModeElementSelected = false;
            }
        }

        private void OnSelectedPrepareModeChanged()
        {
            if (this.operationGrid == null)
                return;

            var selModeKey = ViewModel?.SelectedPrepareMode?.ModeKey ?? string.Empty;

            if (!string.IsNullOrEmpty(selModeKey))
            {
                // Re-selecting partType or partProps while that control type is already hosted
                // keeps the existing editor instead of rebuilding it.
                if (selModeKey == "partType" && this.mCurrentControl is PartTypeControl)
                    return;
                if (selModeKey == "partProps" && this.mCurrentControl is PartPropertiesControl)
                    return;
            }

            if (this.mCurrentControl != null)
            {
                this.mCurrentControl.LayoutUpdated -= this.OnControl_LayoutUpdated;

                // The feature curve editor is the only one subscribed to IsApplyEnabled, so only
                // it needs unsubscribing before removal.
                var featcurveCtrl = this.mCurrentControl as FeatureCurveControl;
                if (featcurveCtrl != null && featcurveCtrl.ViewModel != null)
                {
                    featcurveCtrl.ViewModel.IsApplyEnabled -= this.OnFeatureCurve_IsApplyEnabled;
                }

                var toolbarProvider = this.mCurrentControl as IToolbarProvider;
                if (toolbarProvider != null)
                {
                    var compactWnd = Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;
                    compactWnd?.RemoveVolatileToolbar(toolbarProvider.Toolbar);
                }

                this.operationGrid.Children.Remove(this.mCurrentControl);

                // Re-enables OK, which the feature curve editor may have turned off through
                // OnFeatureCurve_IsApplyEnabled.
                ViewModel?.SetOKEnabled(true);
            }

            var appWnd = Globals.GetInstance().GetMainAppWindow();
            appWnd.SizeChanged -= this.OnMainWnd_SizeChanged;

            // mIsFreeModeActive still describes the state being left, so an editor that came from
            // free mode is removed but not destroyed.
            if (!this.mIsFreeModeActive && this.mCurrentControl != null)
            {
                Destroyable.DestroyElement(this.mCurrentControl);
            }

            // An empty key (no selection) switches to free mode instead of a mode editor.
            if (string.IsNullOrEmpty(selModeKey))
            {
                this.OnFreeModeActive();
            }
            else
            {
                this.mIsFreeModeActive = false;

                // Leaving free mode stops selection changes from replacing the mode editor built
                // below.
                if (this.ViewModel.InitialSelection != null)
                {
                    this.ViewModel.InitialSelection.Changed -= this.OnFreeModeSelectionChanged;
                }

                FrameworkElement nextControl = null;
                switch (selModeKey)
                {
                    case "partType":
                        nextControl = new PartTypeControl();
                        break;
                    case "partProps":
                        nextControl = new PartPropertiesControl();
                        break;
                    case "mainDir":
                        nextControl = new MillingDirectionControl();
                        break;
                    case "occDir":
                        nextControl = new OcclusalDirectionControl();
                        break;
                    case "prepLine":
                        nextControl = new PreparationLineControl();
                        break;
                    case "pontic":
                        nextControl = new PonticControl();
                        break;
                    case "implantInterface":
                        nextControl = new ImplantInterface();
                        break;
                    case "hole":
                        nextControl = new HoleControl();
                        break;
                    case "featureCurve":
                        nextControl = new FeatureCurveControl();
                        (nextControl as FeatureCurveControl).ViewModel.IsApplyEnabled += this.OnFeatureCurve_IsApplyEnabled;
                        break;
                    // "checkOK" hosts no editor. It completes the wizard, leaves nextControl null
                    // and so hides the background; unknown keys end the same way without
                    // completing.
                    case "checkOK":
                        ViewModel?.CompleteWizard();
                        break;
                }

                if (nextControl != null)
                {
                    nextControl.HorizontalAlignment = HorizontalAlignment.Stretch;
                    nextControl.VerticalAlignment = VerticalAlignment.Stretch;
                    this.operationGrid.Children.Add(nextControl);
                }

                this.mCurrentControl = nextControl;

                if (this.mCurrentControl != null)
                {
                    this.mCurrentControl.LayoutUpdated += OnControl_LayoutUpdated;
                }
                else
                {
                    this.selBackGrid.Visibility = Visibility.Hidden;
                }
            }

            appWnd.SizeChanged += OnMainWnd_SizeChanged;
        }

        /// <summary>
        /// Ends all running commands and re-enables selection changes and their events. The handler
        /// is removed before being added, so repeated calls leave it subscribed once. It is then
        /// invoked directly to show the control for the current selection.
        /// </summary>
        private void OnFreeModeActive()
        {
            var cmdHandler = fmInterfaceBase.Commands.CommandHandler.GetInstance();
            if (cmdHandler != null)
            {
                cmdHandler.EndAllCommands();
            }

            this.mIsFreeModeActive = true;

            if (this.ViewModel.InitialSelection != null)
            {
                this.ViewModel.InitialSelection.DisableChanges = false;
                this.ViewModel.InitialSelection.EnableSelectionChangedEvent = true;
                this.ViewModel.InitialSelection.Changed -= this.OnFreeModeSelectionChanged;
                this.ViewModel.InitialSelection.Changed += this.OnFreeModeSelectionChanged;

                this.OnFreeModeSelectionChanged(this.ViewModel.InitialSelection);
            }
        }

        /// <summary>
        /// Rebuilds the free-mode editor on every selection change. It removes the old toolbar and
        /// control, then asks the selection operation manager for a control that fits the initial
        /// model and the selected objects.
        /// </summary>
        private void OnFreeModeSelectionChanged(object pSender)
        {
            if (this.operationGrid == null)
                return;

            var appWin = Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;

            var currentToolbarProvider = this.mCurrentControl as IToolbarProvider;
            if (currentToolbarProvider != null)
            {
                appWin?.RemoveVolatileToolbar(currentToolbarProvider.Toolbar);
            }

            if (this.mCurrentControl != null)
            {
                this.mCurrentControl.LayoutUpdated -= this.OnControl_LayoutUpdated;
                this.operationGrid.Children.Remove(this.mCurrentControl);
            }

            // Reached from OnFreeModeActive while leaving a mode editor, the flag is already true,
            // so that editor is removed here without being destroyed.
            if (!this.mIsFreeModeActive && this.mCurrentControl != null)
            {
                Destroyable.DestroyElement(this.mCurrentControl);
            }

            // The selected objects are passed to the manager as a list.
            var selObjects = ViewModel.InitialSelection.GetObjects()?.AzList<object>();

            var newControl = SelectionOperationManager.Instance?.GetSelectionPrepareControl(ViewModel?.InitialModel, selObjects);
            this.mCurrentControl = newControl;

            if (newControl != null)
            {
                newControl.HorizontalAlignment = HorizontalAlignment.Stretch;
                newControl.VerticalAlignment = VerticalAlignment.Stretch;
                this.operationGrid.Children.Add(newControl);

                // IsFreeModeSelected tells the view model whether free mode currently has an
                // editor. It is false when the manager returns null for this selection, and the
                // background is hidden too.
                ViewModel.IsFreeModeSelected = true;

                newControl.LayoutUpdated += OnControl_LayoutUpdated;
            }
            else
            {
                ViewModel.IsFreeModeSelected = false;
                this.selBackGrid.Visibility = Visibility.Hidden;
            }

            // The new editor's toolbar joins the compact window. It is removed on the next
            // selection change, on a mode change or in Destroy.
            currentToolbarProvider = this.mCurrentControl as IToolbarProvider;
            if (currentToolbarProvider != null)
            {
                appWin?.AddVolatileToolbar(currentToolbarProvider.Toolbar);
            }
        }

        /// <summary>
        /// A null part type counts as no decision and is ignored.
        /// </summary>
        private void OnPartTypeUserDecision(PartTypeItem pType)
        {
            if (pType == null)
            {
                return;
            }

            this.ViewModel?.OnPartTypeDecision();
        }


        // --------------------------------------------------------------------


        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            // Outside free mode the operation grid and its mode editor are destroyed before the
            // view model closes.
            if (this.operationGrid != null && !this.mIsFreeModeActive)
            {
                Destroyable.DestroyElement(this.operationGrid);
            }

            this.ViewModel?.OnClose();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            if (this.operationGrid != null && !this.mIsFreeModeActive)
            {
                Destroyable.DestroyElement(this.operationGrid);
            }

            this.ViewModel?.OnCancel();
        }


        private void OnFeatureCurve_IsApplyEnabled(bool enabled)
        {
            // The signal is inverted: when the feature curve's own apply is enabled, the OK action
            // is disabled. For example, enabled = true calls SetOKEnabled(false).
            this.ViewModel?.SetOKEnabled(!enabled);
        }


        /// <summary>
        /// Keys already handled elsewhere are ignored. Escape confirms the current step through
        /// Execute_OK when a mode is selected; otherwise it cancels the whole operation. Handled is
        /// set only when an action ran.
        /// </summary>
        private void AppKeyDown(KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
                if ((this.ViewModel?.SelectedPrepareMode != null))
                {
                    this.ViewModel?.Execute_OK();
                    e.Handled = true;
                }
                else
                {
                    //quit the operation
                    if (this.operationGrid != null && !this.mIsFreeModeActive)
                    {
                        Destroyable.DestroyElement(this.operationGrid);
                    }

                    if (this.ViewModel != null)
                    {
                        this.ViewModel.OnCancel();
                        e.Handled = true;
                    }
                }
            }
        }

        #endregion
        #region Helper


        /// <summary>
        /// Each mode gets a 64-wide vertical panel holding a 60x60 image toggle and its label
        /// below. GetModeButtons relies on this nesting to find the buttons again.
        /// </summary>
        private void InsertModeButton(PrepareModeItem item)
        {
            var panel = new StackPanel()
            {
                Orientation = Orientation.Vertical,
                Width = 64,
                Margin = new Thickness(5, 5, 5, 8)
            };

            var modeChoiceBtn = new ModeChoiceButton()
            {
                ModeKey = item.ModeKey,
                IsToggable = true,
                ItemWidth = 60,
                ItemHeight = 60,
                VerticalAlignment = VerticalAlignment.Top,
                ImageVisible = true,
                LabelVisible = false,
                ImageSrc = item.ImageSrc,
                ToolTipLabel = item.Label,
                IsFrameColoredStyle = true,
                Margin = new Thickness(0)
            };
            // Both transitions go to one handler, which tells them apart by IsChecked.
            modeChoiceBtn.Checked += this.OnModeChoiceChecked;
            modeChoiceBtn.Unchecked += this.OnModeChoiceChecked;
            panel.Children.Add(modeChoiceBtn);

            TextBlock tBlock = new TextBlock()
            {
                Style = this.FindResource("TextBlockLabelStyle") as Style,
                Margin = new Thickness(0),
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.NoWrap,
                Text = item.Label
            };
            TextBlockUtils.SetAutoTooltip(tBlock, true);
            panel.Children.Add(tBlock);

            toolbarStackPanel.Children.Add(panel);
        }

        /// <summary>
        /// Walks two levels, from the toolbar panel to each mode panel to its button. The capacity
        /// assumes one button per mode panel.
        /// </summary>
        private List<ModeChoiceButton> GetModeButtons()
        {
            var res = new List<ModeChoiceButton>(toolbarStackPanel.Children.Count);

            foreach (var o in toolbarStackPanel.Children)
            {
                var p = o as StackPanel;
                if (p != null)
                {
                    foreach (var child in p.Children)
                    {
                        var btn = child as ModeChoiceButton;
                        if (btn != null)
                        {
                            res.Add(btn);
                        }
                    }
                }
            }

            return res;
        }

        #endregion
        #region Destroy

        /// <summary>
        /// Unhooks every subscription this control made (Loaded, key hook, the static part-type
        /// event, the editor, window and button events, and selection and view model events) so
        /// nothing keeps it alive after teardown.
        /// </summary>
        public void Destroy()
        {
            this.Loaded -= OnLoaded;
            AppNavigations.Instance.DeregisterKeyDown(this.AppKeyDown);

            PartTypeControl.PartTypeUserDecisionEvent -= this.OnPartTypeUserDecision;

            if (this.mCurrentControl != null)
            {
                this.mCurrentControl.LayoutUpdated -= this.OnControl_LayoutUpdated;

                var featcurveCtrl = this.mCurrentControl as FeatureCurveControl;
                if (featcurveCtrl != null && featcurveCtrl.ViewModel != null)
                {
                    if (featcurveCtrl.ViewModel != null)
                    {
                        featcurveCtrl.ViewModel.IsApplyEnabled -= this.OnFeatureCurve_IsApplyEnabled;
                    }
                }

                var toolbarProvider = this.mCurrentControl as IToolbarProvider;
                if (toolbarProvider != null)
                {
                    var compactWnd = Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;
                    compactWnd?.RemoveVolatileToolbar(toolbarProvider.Toolbar);
                }

                // Leaves OK enabled in case the feature curve editor had disabled it.
                ViewModel?.SetOKEnabled(true);
            }

            var appWnd = Globals.GetInstance().GetMainAppWindow();
            if (appWnd != null)
            {
                appWnd.SizeChanged -= OnMainWnd_SizeChanged;
            }

            var btns = this.GetModeButtons();
            foreach (var b in btns)
            {
                if (b != null)
                {
                    b.Checked -= this.OnModeChoiceChecked;
                    b.Unchecked -= this.OnModeChoiceChecked;
                }
            }
            // The buttons are cleared only after their handlers are detached.
            toolbarStackPanel?.Children?.Clear();

            operationGrid?.Children?.Clear();

            if (this.ViewModel.InitialSelection != null)
            {
                this.ViewModel.InitialSelection.Changed -= this.OnFreeModeSelectionChanged;
            }

            if (ViewModel != null)
            {
                // Unsubscribing before OnClosing keeps notifications raised while the view model
                // closes from reaching this torn-down control.
                ViewModel.PropertyChanged -= OnPropertyChanged;
                ViewModel.OnClosing();
            }
        }

        #endregion
    }
}
