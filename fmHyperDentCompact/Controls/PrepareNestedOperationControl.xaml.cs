/*
 * Hosts a step-by-step "prepare" workflow: a row of toggle buttons, one per prepare mode from a
 * PrepareOperationViewModel, plus a grid that shows the editing control for the chosen mode.
 * Button clicks set the view model's SelectedPrepareMode, and its PropertyChanged notifications
 * flow back to rebuild the buttons, update the navigation labels and swap the hosted control. When
 * no mode is selected the control enters free mode, where the hosted control comes from
 * SelectionOperationManager for the current selection and is rebuilt on every selection change. A
 * background grid is resized to fit whichever control is hosted. Unload or Destroy detaches every
 * handler this class attached and tells the view model it is closing.
 */
using fmHyperDentWPF.Controls;
using fmHyperDentWPF.DataBinding;
using fmHyperDentWPF.Operation;
using fmInterfaceBase.Commands;
using fmInterfaceBase.GlobalSettings;
using alroTia.Interaction.WPF;
using alroTia.UserInterface;
using zalviNor;
using zalviNor.Controls.UserControls;
using zalviNor.Interfaces;
using zalviNor.Utilities;
using Sylenix.Dental;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace fmHyperDentCompact.Controls
{
	/// <summary>
	/// User interactive representation of a prepare nested operation.
	/// </summary>
	public partial class PrepareNestedOperationControl : UserControl, IDestroyable
	{
        #region CONSTANTS

        /// <summary>
        /// Page key passed to UserInterfaceBuilder.GetToolbarsForPage when OnLoaded looks up the
        /// toolbar for this control.
        /// </summary>
        private const string SEL_ID = "PrepareSet";

        #endregion

        #region FIELDS

        /// <summary>
        /// Flag that avoids sending of multiple change notificatins. 
        /// </summary>
        private bool mIsPrepareModeElementSelected = false;

        /// <summary>
        /// Reference to current prepare inner operation control.
        /// </summary>
        private FrameworkElement? mCurrentControl;

        /// <summary>
        /// Flag indicating that free mode is set.
        /// </summary>
        private bool mIsFreeModeActive = false;

        #endregion

        /// <summary>
        /// c'tor
        /// </summary>
        public PrepareNestedOperationControl()
		{
			// InitializeComponent must run first so that named elements such as toolbarStackPanel
			// and operationGrid exist before any handler uses them.
			InitializeComponent();

			// ViewModel reads DataContext on every access, so this instance is the view model for
			// the control's lifetime unless DataContext is replaced.
			DataContext = new PrepareOperationViewModel();

			Loaded += OnLoaded;

			// Main Application window
			var appWindow = Globals.GetInstance().GetMainAppWindow();
			// The size handler is attached here, before loading; UpdateSelBackGrid and
			// OnSelectedPrepareModeChanged later remove and re-add it around their own work.
			if (appWindow != null)
			{
				appWindow.SizeChanged += OnMainWnd_SizeChanged;
			}
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Detaching itself makes the setup below run only on the first Loaded event, even if
            // the control is unloaded and loaded again.
            Loaded -= OnLoaded;

            if (ViewModel != null)
            {
                // Subscribing before ViewModel.OnLoaded lets any notifications raised during the
                // view model's own loading reach OnPropertyChanged.
                ViewModel.PropertyChanged += OnPropertyChanged;
                ViewModel.OnLoaded();
            }

            // Builds the mode buttons from whatever PrepareModes holds after ViewModel.OnLoaded.
            InitializeModeToolbars();

            // Toolbar
            var appWindow = Globals.GetInstance().GetMainAppWindow() as fmHyperDentCompactWindow;
            // The toolbar is only looked up and added when the main window is an
            // fmHyperDentCompactWindow; otherwise Toolbar stays null and Unload has nothing to
            // remove.
            if (appWindow != null)
            {
                UserInterfaceBuilder? userInterfaceBuilder = UserInterfaceBuilder.GetInstance();
                if (userInterfaceBuilder != null)
                {
					List<UIElement>? toolbars = userInterfaceBuilder.GetToolbarsForPage(SEL_ID);
					if (toolbars != null)
					{
						// Toolbar is overwritten on each pass, so if the page returns several
						// toolbars only the last non-null one is kept and added.
						foreach (UIElement? item in toolbars)
						{
							if (item != null)
							{
								Toolbar = item as FrameworkElement;
							}
						}
					}
                }

                if (Toolbar != null)
                {
                    appWindow.AddVolatileToolbar(Toolbar);
                }
            }

            ViewModel?.OnLoadedPost();
            // When no mode key is selected after OnLoadedPost (null item or empty key), the
            // control starts in free mode and builds its control from the current selection.
            if (string.IsNullOrEmpty(ViewModel?.SelectedPrepareMode?.ModeKey ?? string.Empty))
            {
                OnFreeModeActive();
            }

            // PartTypeUserDecisionEvent is subscribed through the PartTypeControl type, not an
            // instance, so it must be removed in Destroy.
            PartTypeControl.PartTypeUserDecisionEvent += OnPartTypeUserDecision;

            // Register for key events
            AppNavigations.Instance.RegisterKeyDown(AppKeyDown);

            // Focus
            var mainWindow = Globals.GetInstance().GetMainAppWindow();
            if (mainWindow != null)
            {
                // Focusing and activating the main window sends keyboard input there, where the
                // AppKeyDown registration above can see it.
                mainWindow.Focus();
                mainWindow.Activate();
            }
        }
        /// <summary>
        /// Cleanup.
        /// </summary>
        public void Unload()
		{
            // Toolbar
            var appWindow = Globals.GetInstance().GetMainAppWindow() as fmHyperDentCompactWindow;
            // Toolbar is removed only when both the compact window and a toolbar exist, mirroring
            // the condition under which OnLoaded added it.
            if (appWindow != null && Toolbar != null)
            {
				appWindow.RemoveVolatileToolbar(Toolbar);
            }

            Destroy();
        }

		/// <summary>
		/// Gets the nested operation view model. 
		/// </summary>
		public PrepareOperationViewModel? ViewModel
		{
			// Returns null if DataContext has been replaced by something that is not a
			// PrepareOperationViewModel, which is why callers use null checks.
			get { return DataContext as PrepareOperationViewModel; }
        }
        /// <summary>
        /// Gets the available toolbar.
        /// </summary>
        public FrameworkElement? Toolbar
        {
            // Set only in OnLoaded from the toolbars of the SEL_ID page.
            get;
            private set;
        }

        #region INTERACTION - IMPLEMENTATION

        /// <summary>
        /// Initialize the toolbars for prepare modes.
        /// </summary>
        private void InitializeModeToolbars()
        {
            // Deactivate first
            foreach (ModeChoiceButton? item in GetModeButtons())
            {
                // Handlers are detached before the buttons are thrown away so old buttons no
                // longer call OnModeChoiceChecked.
                if (item != null)
                {
                    item.Checked -= OnModeChoiceChecked;
                    item.Unchecked -= OnModeChoiceChecked;
                }
            }

            // Fill toolbar
            toolbarStackPanel.Children.Clear();

            // Rebuilds one button panel per non-null PrepareModeItem, in collection order;
            // existing checked state is lost, which the "PrepareModes" branch of OnPropertyChanged
            // restores.
            ObservableCollection<PrepareModeItem>? items = ViewModel.PrepareModes;
            if (items != null)
            {
                foreach (PrepareModeItem? item in items)
                {
                    if (item != null)
                    {
                        InsertModeButton(item);
                    }
                }
            }
        }
        /// <summary>
        /// Dispatches view model notifications by property name; each handled name returns, and
        /// names not listed here are ignored.
        /// </summary>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The button states are synchronised first, then the hosted control is swapped; when
            // the change came from a button click the guard flag makes the synchronisation return
            // early while the control swap still runs.
            if (e.PropertyName == "SelectedPrepareMode")
            {
                // Carousel synchronisieren
                SynchronizeSelectedPrepareModeToCarousel();

                OnSelectedPrepareModeChanged();
                return;
            }

            if (e.PropertyName == "PrepareModes")
            {
                // Remembers the ModeKey of the first checked button so the same mode can be
                // re-checked after the buttons are rebuilt.
                string currentSelection = string.Empty;

                // Previous selection
                foreach (ModeChoiceButton? item in GetModeButtons())
                {
                    if (item != null)
                    {
                        if (item.IsChecked.HasValue)
                        {
                            if (item.IsChecked.Value)
                            {
                                currentSelection = item.ModeKey;
                                break;
                            }
                        }
                    }
                }

                // If the remembered key is no longer among the new modes, no button is re-checked.
                InitializeModeToolbars();
                if (!string.IsNullOrEmpty(currentSelection))
                {
                    foreach (ModeChoiceButton? item in GetModeButtons())
                    {
                        if (item != null && item.ModeKey == currentSelection)
                        {
                            // Re-checking goes through the button's Checked event, so
                            // OnModeChoiceChecked can set SelectedPrepareMode to the item with
                            // that key again.
                            item.IsChecked = true;
                            break;
                        }
                    }
                }

                return;
            }

            if (e.PropertyName == "PreviousPrepareModeLabel")
            {
                // Tooltips of the previous and next buttons follow the labels computed by the view
                // model.
                prevModeButton.ToolTip = ViewModel.PreviousPrepareModeLabel;
                return;
            }
            if (e.PropertyName == "NextPrepareModeLabel")
            {
                nextModeButton.ToolTip = ViewModel.NextPrepareModeLabel;
                return;
            }
            if (e.PropertyName == "NextPrepareModeItem")
            {
                // The next button's text depends on what comes next: if the next mode is "checkOK"
                // it shows that item's Label (for example the text of the finishing step); any
                // other next mode, or none, shows the translated "Next".
                string? key = ViewModel?.NextPrepareModeItem != null ? ViewModel.NextPrepareModeItem.ModeKey : string.Empty;
                if (!string.IsNullOrEmpty(key) && key == "checkOK")
                {
                    string label = ViewModel?.NextPrepareModeItem != null ? ViewModel.NextPrepareModeItem.Label : MultiLanguageUtil.TranslateStringID("Compact_Wizard_Complete", "Complete wizard");
                    nextModeButtonTextBlock.Text = label;
                }
                else
                {
                    nextModeButtonTextBlock.Text = MultiLanguageUtil.TranslateStringID("Practicelab_Prepare_Next", "Next");
                }
            }
        }
        #endregion

        /// <summary>
        /// Clearing SelectedPrepareMode, if the view model reports it, leads through
        /// OnSelectedPrepareModeChanged into free mode.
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
            // Navigation is left to the view model; the resulting SelectedPrepareMode notification
            // swaps the hosted control.
            ViewModel?.ChangeToPreviousPrepareMode();
        }
        private void OnNextModeClick(object sender, RoutedEventArgs e)
        {
            ViewModel?.ChangeToNextPrepareMode();
        }
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
        }
        /// <summary>
        /// Both the hosted control's layout updates and main window resizes recompute the
        /// background size.
        /// </summary>
        private void OnControl_LayoutUpdated(object? sender, EventArgs e)
        {
            UpdateSelBackGrid();
        }
        private void OnMainWnd_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateSelBackGrid();
        }
        /// <summary>
        /// Sizes operationGrid and selBackGrid to the hosted control's desired height plus the OK
        /// area, capped by the height of operRow; selBackGrid is hidden when there is no control or
        /// its desired height is zero.
        /// </summary>
        private void UpdateSelBackGrid()
        {
            if (mCurrentControl != null)
            {
                // Both handlers are detached while sizes are set and re-attached at the end, so a
                // remove followed by an add leaves one subscription per handler from this method.
                mCurrentControl.LayoutUpdated -= OnControl_LayoutUpdated;
            }

            Globals.GetInstance().GetMainAppWindow().SizeChanged -= OnMainWnd_SizeChanged;

            double desHeight = mCurrentControl != null ? mCurrentControl.DesiredSize.Height : 0.0;
            if (OKGrid.Visibility == Visibility.Visible)
            {
                desHeight += OKGrid.DesiredSize.Height;
            }

            // Example: a desired height of 200 with a visible OKGrid of 40 gives desHeight 240 and
            // height 250; with operRow at 400 the grid becomes 250 and the background 270, with
            // operRow at 220 the grid becomes 220 and the background 240.
            double height = desHeight + 10.0;

            if (mCurrentControl == null || desHeight == 0.0)
            {
                selBackGrid.Visibility = Visibility.Hidden;
            }
            else
            {
                selBackGrid.Visibility = Visibility.Visible;
                if (height < operRow.ActualHeight)
                {
                    operationGrid.Height = desHeight + 10.0;
                    selBackGrid.Height = height + 20.0;
                }
                else
                {
                    operationGrid.Height = operRow.ActualHeight;
                    selBackGrid.Height = operRow.ActualHeight + 20.0;
                }
            }

            if (mCurrentControl != null)
            {
                mCurrentControl.LayoutUpdated += OnControl_LayoutUpdated;
            }

            Globals.GetInstance().GetMainAppWindow().SizeChanged += OnMainWnd_SizeChanged;
        }

        /// <summary>
        /// Selection of operation changed.
        /// </summary>
        private void OnModeChoiceChecked(object sender, RoutedEventArgs e)
        {
            // Ignores events raised while this class is itself changing button states, and events
            // with no sender.
            if (mIsPrepareModeElementSelected)
                return;
            if (sender == null)
                return;

            try
            {
                mIsPrepareModeElementSelected = true;

                if (sender is ModeChoiceButton senderButton)
                {
                    if (senderButton.IsChecked.HasValue)
                    {
                        // An uncheck while the wizard is enabled is undone by re-checking the same
                        // button, so in wizard mode one mode stays selected at all times.
                        if (!senderButton.IsChecked.Value)
                        {
                            if (ViewModel.IsWizardEnabled)
                            {
                                // The user must choose a function. Reactivate this button.
                                senderButton.IsChecked = true;
                                return;
                            }
                        }
                    }

                    // Unchecking every other button keeps at most one button checked, like a radio
                    // group; those unchecks return early because the guard flag is set.
                    foreach (ModeChoiceButton? item in GetModeButtons())
                    {
                        if (item != null)
                        {
                            if (item != senderButton)
                                item.IsChecked = false;
                        }
                    }

                    if (ViewModel != null)
                    {
                        foreach (PrepareModeItem? item in ViewModel.PrepareModes)
                        {
                            if (item != null)
                            {
                                if (item.ModeKey == senderButton.ModeKey)
                                {
                                    // A checked button selects the matching PrepareModeItem; an
                                    // unchecked one (only possible outside the wizard) clears the
                                    // selection, which leads to free mode. Only the first item
                                    // with the button's ModeKey is used.
                                    ViewModel.SelectedPrepareMode = senderButton.IsChecked.HasValue && senderButton.IsChecked.Value ? item : null;
                                    return;
                                }
                            }
                        }

                        return;
                    }
                }
            }
            finally
            {
                // Reset in finally so an exception cannot leave the guard set and block all later
                // button events.
                mIsPrepareModeElementSelected = false;
            }
        }
        /// <summary>
        /// Synchronize selected prepare mode into the UI.
        /// </summary>
        private void SynchronizeSelectedPrepareModeToCarousel()
        {
            // Skipped while a button click is being processed, because then the buttons already
            // show the selection.
            if (mIsPrepareModeElementSelected)
                return;

            try
            {
                mIsPrepareModeElementSelected = true;
                foreach (ModeChoiceButton? item in GetModeButtons())
                {
                    if (item != null)
                    {
                        // Each button is checked exactly when its ModeKey equals the selected
                        // mode's key; with no selection every button is unchecked.
                        item.IsChecked = ViewModel?.SelectedPrepareMode != null && item.ModeKey == ViewModel.SelectedPrepareMode.ModeKey;
                    }
                }
            }
            finally
            {
                mIsPrepareModeElementSelected = false;
            }
        }
        /// <summary>
        /// Actual prepare mode changed.
        /// </summary>
        private void OnSelectedPrepareModeChanged()
        {
            // Replaces the hosted control to match SelectedPrepareMode; does nothing if the XAML
            // grid is not available.
            if (operationGrid == null)
            {
                return;
            }

            // Remove current control
            if (mCurrentControl != null)
            {
                // The old control's handlers are detached before it is removed, so a discarded
                // control no longer resizes the background or changes the OK state.
                mCurrentControl.LayoutUpdated -= OnControl_LayoutUpdated;

                if (mCurrentControl is FeatureCurveControl featureCurveControl)
                {
                    if (featureCurveControl?.ViewModel != null)
                    {
                        featureCurveControl.ViewModel.IsApplyEnabled -= OnFeatureCurve_IsApplyEnabled;
                    }
                }

                operationGrid.Children.Remove(mCurrentControl);
                // The OK state is reset to enabled because a FeatureCurveControl may have disabled
                // it through OnFeatureCurve_IsApplyEnabled.
                ViewModel?.SetOKEnabled(true);
            }

            Globals.GetInstance().GetMainAppWindow().SizeChanged -= OnMainWnd_SizeChanged;

            // Uses the free mode flag from before this change, so a control that free mode created
            // is removed but not destroyed here.
            if (!mIsFreeModeActive && mCurrentControl != null)
            {
                Destroyable.DestroyElement(mCurrentControl);
            }

            string? mode = ViewModel?.SelectedPrepareMode != null ? ViewModel.SelectedPrepareMode.ModeKey : string.Empty;
            // A null selection or an empty key switches to free mode, which builds its own control
            // from the selection.
            if (string.IsNullOrEmpty(mode))
            {
                OnFreeModeActive();
                return;
            }

            mIsFreeModeActive = false;
            // Leaving free mode stops listening to selection changes so they no longer replace the
            // mode control.
            if (ViewModel.InitialSelection != null)
            {
                ViewModel.InitialSelection.Changed -= OnFreeModeSelectionChanged;
            }

            FrameworkElement? control = null;

            // Each mode key maps to its own control type; controls that edit features get the view
            // model's FeatureDataObjects. Unknown keys create no control.
            switch (mode)
            {
                case "partType":
                    control = new PartTypeControl();
                    break;

                case "partProps":
                    control = new PartPropertiesControl();
                    break;

                case "mainDir":
                    control = new MillingDirectionControl();
                    break;

                case "occDir":
                    control = new OcclusalDirectionControl();
                    break;

                case "prepLine":
                    // For these keys the new control's own view model is given the same
                    // FeatureDataObjects reference held by this view model.
                    control = new PreparationLineControl();
                    (control as PreparationLineControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
                    break;

                case "pontic":
                    control = new PonticControl();
                    (control as PonticControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
                    break;

                case "implantInterface":
                    control = new ImplantInterface();
                    (control as ImplantInterface).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
                    break;

                case "hole":
                    control = new HoleControl();
                    (control as HoleControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
                    break;

                // The feature curve control also reports its apply state, which
                // OnFeatureCurve_IsApplyEnabled turns into the opposite OK state.
                case "featureCurve":
                    control = new FeatureCurveControl();

                    (control as FeatureCurveControl).ViewModel.FeatureDataObjects = ViewModel?.FeatureDataObjects;
                    (control as FeatureCurveControl).ViewModel.IsApplyEnabled += OnFeatureCurve_IsApplyEnabled;
                    break;

                // "checkOK" has no control; selecting it finishes the wizard through the view
                // model and leaves the grid empty.
                case "checkOK":
                    ViewModel?.CompleteWizard();
                    break;
            }

            if (control != null)
            {
                control.HorizontalAlignment = HorizontalAlignment.Stretch;
                control.VerticalAlignment = VerticalAlignment.Stretch;
                operationGrid.Children.Add(control);
            }

            // Stored even when null, so later code never sees the control that was just removed.
            mCurrentControl = control;
            if (mCurrentControl != null)
            {
                mCurrentControl.LayoutUpdated += OnControl_LayoutUpdated;
            }
            else
            {
                // Without a control there is nothing to frame, so the background is hidden at once
                // instead of waiting for a layout event.
                selBackGrid.Visibility = Visibility.Hidden;
            }

            Globals.GetInstance().GetMainAppWindow().SizeChanged += OnMainWnd_SizeChanged;
        }
        /// <summary>
        /// Comtrol free mode selected.
        /// </summary>
        private void OnFreeModeActive()
        {
            // All running commands are ended before free mode begins.
            CommandHandler.GetInstance()?.EndAllCommands();

            // The flag is set before the selection handler runs, so the control replaced in
            // OnFreeModeSelectionChanged below is removed but not destroyed.
            mIsFreeModeActive = true;

            if (ViewModel?.InitialSelection != null)
            {
                // The selection is made editable and told to raise its Changed event so selection
                // changes can drive the hosted control.
                ViewModel.InitialSelection.DisableChanges = false;
                ViewModel.InitialSelection.EnableSelectionChangedEvent = true;

                // Removing before adding keeps a single subscription when free mode is entered
                // repeatedly.
                ViewModel.InitialSelection.Changed -= OnFreeModeSelectionChanged;
                ViewModel.InitialSelection.Changed += OnFreeModeSelectionChanged;

                // Called directly once so the control for the current selection appears without
                // waiting for a change.
                OnFreeModeSelectionChanged(ViewModel.InitialSelection);
            }
        }
        /// <summary>
        /// Free mode. Actual selection changed.
        /// </summary>
        private void OnFreeModeSelectionChanged(object? pSender)
        {
            // Replaces the hosted control with the one SelectionOperationManager offers for the
            // current model and selected objects.
            if (operationGrid == null)
            {
                return;
            }

            // Remove current control
            if (mCurrentControl != null)
            {
                mCurrentControl.LayoutUpdated -= OnControl_LayoutUpdated;
                operationGrid.Children.Remove(mCurrentControl);
            }

            if (!mIsFreeModeActive && mCurrentControl != null)
            {
                Destroyable.DestroyElement(mCurrentControl);
            }

            // The selected objects are copied into a new list; a null result becomes an empty
            // list, so the manager always receives a list.
            object[] objects = ViewModel.InitialSelection.GetObjects();
            FrameworkElement? control
                = SelectionOperationManager.Instance?.GetSelectionPrepareControl(
                    ViewModel?.InitialModel,
                    objects != null ? new List<object>(objects) : new List<object>(0));

            mCurrentControl = control;
            if (control != null)
            {
                control.HorizontalAlignment = HorizontalAlignment.Stretch;
                control.VerticalAlignment = VerticalAlignment.Stretch;
                operationGrid.Children.Add(control);
                // IsFreeModeSelected tells the view model whether free mode found a control for
                // the selection.
                ViewModel.IsFreeModeSelected = true;

                control.LayoutUpdated += OnControl_LayoutUpdated;
            }
            else
            {
                ViewModel.IsFreeModeSelected = false;
                selBackGrid.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Event fired if user decides in PartTypeControl which part type to use.
        /// </summary>
        private void OnPartTypeUserDecision(PartTypeItem pType)
        {
            // A null part type is ignored; any other decision lets the view model move on.
            if (pType == null)
            {
                return;
            }

            // Goto next mode
            ViewModel?.OnPartTypeDecision();
        }

        /// <summary>
        /// Close user control and all child controls.
        /// </summary>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            // Destroys the hosted controls only outside free mode, matching the rule used when
            // controls are replaced, then hands closing to the view model.
            if (operationGrid != null && !mIsFreeModeActive)
            {
                Destroyable.DestroyElement(operationGrid);
            }

            ViewModel?.OnOKClose();
        }
        /// <summary>
        /// OK button of operation control is Enabled or not. 
        /// </summary>
        private void OnFeatureCurve_IsApplyEnabled(bool enabled)
        {
            // Invert
            ViewModel?.SetOKEnabled(!enabled);
        }

        /// <summary>
		/// Gets called if user pressed or released a keyboard key.
		/// </summary>
		/// <param name="e">Event data.</param>
		private void AppKeyDown(KeyEventArgs e)
        {
            // Key events already handled elsewhere are left alone, and only Escape is acted on.
            if(e.Handled)
            {
                return;
            }

            if (e.Key == Key.Escape)
            {
                // Back to selection - view
                if( ViewModel?.SelectedPrepareMode != null)
                {
                    if (ViewModel != null)
                    {
                        ViewModel.Execute_OK();
                        e.Handled = true;
                    }
                    return;
                }

                // Free mode
                if (operationGrid != null && !mIsFreeModeActive)
                {
                    Destroyable.DestroyElement(operationGrid);
                }

                if (ViewModel != null)
                {
                    ViewModel.OnOKClose();
                    e.Handled = true;
                }
            }
        }

        #region HELPERS

        /// <summary>
        /// Builds one 64-wide vertical panel holding a 60 by 60 toggle button for the mode and a
        /// label below it; GetModeButtons depends on this panel-inside-toolbarStackPanel layout.
        /// </summary>
        private void InsertModeButton(PrepareModeItem item)
        {
            StackPanel panel = new StackPanel()
            {
                Orientation = Orientation.Vertical,
                Width = 64.0,
                Margin = new Thickness(5.0, 5.0, 5.0, 8.0)
            };

            ModeChoiceButton modeChoiceButton = new ModeChoiceButton()
            {
                ModeKey = item.ModeKey,
                IsToggable = true,
                ItemWidth = 60.0,
                ItemHeight = 60.0,
                VerticalAlignment = VerticalAlignment.Top,
                ImageVisible = true,
                LabelVisible = false,
                ImageSrc = item.ImageSrc,
                ToolTipLabel = item.Label,
                IsFrameColoredStyle = true,
                Margin = new Thickness(0.0)
            };
            // Checked and Unchecked share one handler, which tells them apart by reading
            // IsChecked.
            modeChoiceButton.Checked += OnModeChoiceChecked;
            modeChoiceButton.Unchecked += OnModeChoiceChecked;
            panel.Children.Add(modeChoiceButton);

            TextBlock textBlock = new TextBlock()
            {
                Style = FindResource("TextBlockLabelStyle") as Style,
                Margin = new Thickness(0.0),
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.NoWrap,
                Text = item.Label,
            };
            // The label does not wrap, so the automatic tooltip can show text that is cut off.
            TextBlockUtils.SetAutoTooltip(textBlock, true);
            panel.Children.Add(textBlock);

            toolbarStackPanel.Children.Add(panel);
        }
        /// <summary>
        /// Collects buttons found directly inside StackPanels that are direct children of
        /// toolbarStackPanel; any other layout is not found. The capacity assumes one button per
        /// panel.
        /// </summary>
        private List<ModeChoiceButton> GetModeButtons()
        {
            List<ModeChoiceButton> buttons = new List<ModeChoiceButton>(toolbarStackPanel.Children.Count);
            foreach (var item in toolbarStackPanel.Children)
            {
                if (item is StackPanel panel)
                {
                    foreach (var subitem in panel.Children)
                    {
                        if (subitem is ModeChoiceButton button)
                        {
                            buttons.Add(button);
                        }
                    }
                }
            }

            return buttons;
        }
        #endregion

        #region IDestroyable - IMPLEMENTATION

        /// <summary>
        /// Cleanup.
        /// </summary>
        public void Destroy()
		{
			// Detaches every handler this class attached, in any state, so the control, its hosted
			// control and the view model no longer call each other.
			Loaded -= OnLoaded;
			SizeChanged -= OnSizeChanged;

			// Unregister key events
			AppNavigations.Instance.DeregisterKeyDown(AppKeyDown);

            PartTypeControl.PartTypeUserDecisionEvent -= OnPartTypeUserDecision;

            if (mCurrentControl != null)
            {
                mCurrentControl.LayoutUpdated -= OnControl_LayoutUpdated;

                // The feature curve subscription is removed and OK re-enabled, as in
                // OnSelectedPrepareModeChanged, before the grid is cleared.
                if (mCurrentControl is FeatureCurveControl featureCurveControl)
                {
                    if (featureCurveControl?.ViewModel != null)
                    {
                        featureCurveControl.ViewModel.IsApplyEnabled -= OnFeatureCurve_IsApplyEnabled;
                    }
                }

                ViewModel?.SetOKEnabled(true);
            }
            Window? appWindow = Globals.GetInstance().GetMainAppWindow();
            if (appWindow != null)
            {
                appWindow.SizeChanged -= OnMainWnd_SizeChanged;
            }

            foreach (ModeChoiceButton? item in GetModeButtons())
            {
                if (item != null)
                {
                    item.Checked -= OnModeChoiceChecked;
                    item.Unchecked -= OnModeChoiceChecked;
                }
            }

            // Clearing the panels removes the buttons and the hosted control from the visual tree
            // after their handlers were removed above.
            toolbarStackPanel?.Children?.Clear();
            operationGrid?.Children?.Clear();

            // Handlers
            if (ViewModel.InitialSelection != null)
            {
                ViewModel.InitialSelection.Changed -= OnFreeModeSelectionChanged;
            }

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnPropertyChanged;
                // OnClosing runs last, after all of this control's subscriptions to the view model
                // are gone.
                ViewModel.OnClosing();
            }
        }

        #endregion
    }
}
