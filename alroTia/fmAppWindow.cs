/*
 * Base main window: derived windows override the virtual members (Model, ModelView,
 * ObjectSelection, the container getters and ShowContentControl), which here return null or do
 * nothing. OnSourceInitialized calls OnLoad, which subscribes to AppGlobals.FieldChanged and
 * forwards each changed setting to Globals.PropertyChanged; Dispose and CloseAllContents
 * unsubscribe. Key input goes first to the model view's navigation stack and AppNavigations, and
 * only unhandled Ctrl+A then selects all parts. The context menu is rebuilt on every opening from
 * the current command's entries, which are tagged so the next opening can strip them.
 * StartProgress and StopProgress form a paired overlay, and closing runs through ClosingProcess
 * and CloseAllContents.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;
using zalviNor.Commands;
using zalviNor.Utilities;
using zalviNor.Window;
using alroTia.Controls;
using alroTia.AppLogic;
using alroTia.Interaction.WPF;
using InfoBox;
using Application = Sylenix.AppBase.Application;
using landaRex;

namespace alroTia
{
	/// <summary>
	/// The application main form.
	/// </summary>
	public class fmAppWindow : ExtendedWindow, IAppWindow, IDisposable
	{
		// Properties
		private bool mHasBeenDisposed;

		/// <summary>
		/// UpdateUIBuilder and SetUIToolBuilderModel do nothing while this is null.
		/// </summary>
		protected UIToolBuilder mUIToolBuilder;

		/// <summary>
		/// Recorded by the StartupBehavior setter and restored by ClosingProcess when the window is
		/// minimized at close time.
		/// </summary>
		protected WindowState mLastWindowState;

		// False if the form will "only" be hidden; true if user closes window.
		protected bool mClosingImmediately;

		private ContextMenu mAppContextMenu;

		public fmAppWindow()
		{
			// our very own WindowState
			WindowState = WindowState.Maximized;

			KeyDown += OnKeyDown;
			KeyUp += OnKeyUp;
		}

		/// <summary>
		/// The finalizer passes false, so no event handlers are touched from the finalizer thread;
		/// only the disposed flag is set.
		/// </summary>
		~fmAppWindow()
		{
			Dispose(false);
		}

		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);

			// Runs OnLoad once the native window handle exists, which happens after the
			// constructor.
			OnLoad();
		}

		public virtual void OnLoad()
		{
			try
			{
				Activate();
				if (AppGlobals.Instance() != null)
				{
					AppGlobals.Instance().FieldChanged += OnFieldChanged;
				}
			}
			catch (Exception ex)
			{
				// On failure a localized error with the exception text as parameter "p1" is shown,
				// and the window closes without the closing confirmation.
				var msgLoc = new LocString("Form_HyperDent_Settings_Error",
					string.Format("An error occurred during system check: '{0}'", ex.Message));
				msgLoc.InsertParameter("p1", ex.Message);

				var titleLoc = new LocString("Msg_Title_Error", "Error");

				InfoBox.CustomMessageBox.ShowMessageBox(msgLoc.GetString(), titleLoc.GetString(), InformationBoxButtons.OK,
					InformationBoxIcon.Error);

				CloseFormImmediately();
			}
		}

		public void Destroy()
		{
			Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls, including the one from Destroy, harmless.
			if (mHasBeenDisposed)
			{
				return;
			}

			if (disposing)
			{
				KeyDown -= OnKeyDown;
				KeyUp -= OnKeyUp;
				if (AppGlobals.Instance() != null)
				{
					AppGlobals.Instance().FieldChanged -= OnFieldChanged;
				}
			}

			mHasBeenDisposed = true;
		}

		protected override void OnClosing(CancelEventArgs e)
		{ 
			base.OnClosing(e);
		}

		public virtual DomainModel Model { get { return null; } set { } }

		public virtual ObjectSelection ObjectSelection { get { return null; } }

		public virtual IModelView ModelView { get { return null; } }

		public virtual CommandContext GetCommandContext()
		{
			return null;
		}

		public CommandContext CommandContext
		{
			get { return GetCommandContext(); }
		}

		public UIToolBuilder UIToolBuilder { get { return mUIToolBuilder; } }

		// Get the calling assembly.
		public Assembly GetAssembly()
		{
			// GetExecutingAssembly returns the assembly that contains fmAppWindow itself, even
			// when called on a derived window defined elsewhere.
			return Assembly.GetExecutingAssembly();
		}

		public virtual UIElementCollection GetMainContainer()
		{
			return null;
		}

		public virtual UIElementCollection GetTopBarContainer()
		{
			return null;
		}

		public virtual UIElement GetViewContainer()
		{
			return null;
		}

		public virtual UIElement GetOperationContainer()
		{
			return null;
		}

		public virtual UIElement GetTopControlContainer()
		{
			return null;
		}

		public virtual UIElement GetBaseControlContainer()
		{
			return null;
		}

		public ContextMenu AppContextMenu
		{
			get { return mAppContextMenu; }
			// The old menu's key bindings and opening handler are detached before the swap so a
			// replaced menu no longer reacts; the overlay check also runs when the new value is
			// null.
			set
			{
				// remove old context menu
				if (mAppContextMenu != null)
				{
					ContextMenuHandler.Instance.DeactivateMenuKeyBindings(mAppContextMenu);
					mAppContextMenu.ContextMenuOpening -= OnContextMenuOpening;
				}

				// set new context menu
				mAppContextMenu = value;

				UIOverlayHandler.Instance.CheckOverlayModifications(mAppContextMenu);

				// add new context menu
				if (mAppContextMenu != null)
				{
					ContextMenuHandler.Instance.ActivateMenuKeyBindings(mAppContextMenu);
					mAppContextMenu.ContextMenuOpening += OnContextMenuOpening;
				}
			}
		}

		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Items added on the previous opening are stripped first, so entries from an earlier
			// command never pile up. Then, when a command is running and it offers entries, a
			// separator group labelled with the command's label is appended, followed by one
			// MenuItem per entry.
			ContextMenu menu = sender as ContextMenu;
			if (menu != null)
			{
				// remove command entries
				RemoveCommandEntries(menu.Items);

				// add new command entries
				if (CommandHandler.GetInstance()?.CurrentCommand != null)
				{
					var menuEntries = CommandHandler.GetInstance()?.CurrentCommand?.GetContextMenuEntries();
					if (menuEntries != null && menuEntries.Count > 0)
					{
						CommandEntry commandEntry = CommandEntryBuilder.Instance.FindCommandEntry(CommandHandler.GetInstance().CurrentCommand
							.GetType().Name);

						zalviNor.Controls.UserControls.SeparatorGroupMenuItem commandSeperator = new zalviNor.Controls.UserControls.SeparatorGroupMenuItem()
						{ GroupName = (commandEntry.GetLabel(Globals.GetInstance()?.GetCommandContext())?.GetString() ?? string.Empty) };
						// The "commanditem" tag marks the separator for RemoveCommandEntries on
						// the next opening.
						commandSeperator.Tag = "commanditem";
						menu.Items.Add(commandSeperator);

						foreach (CommandMenuItem menuEntry in menuEntries)
						{
							if (menuEntry != null)
							{
								// The 24-pixel variant of the image is preferred, and the plain
								// image name is the fallback.
								ImageSource icon24 = zalviNor.Image.ImageHandler.GetImage(menuEntry.ImageName + "_24");
								if (icon24 == null)
								{
									icon24 = zalviNor.Image.ImageHandler.GetImage(menuEntry.ImageName);
								}

								MenuItem item = new MenuItem()
								{
									Icon = icon24,
									Header = menuEntry.Label,
									IsCheckable = menuEntry.CheckOnClick,
									IsChecked = menuEntry.Checked
								};
								item.Click += OnMenuItemClick;
								// The CommandMenuItem in Tag is both what OnMenuItemClick executes
								// and what marks the item for removal.
								item.Tag = menuEntry;
								menu.Items.Add(item);
							}
						}
					}
				}
			}
		}

		private void OnMenuItemClick(object sender, EventArgs e)
		{
			MenuItem menuItem = sender as MenuItem;
			if (menuItem != null)
			{
				var item = menuItem.Tag as CommandMenuItem;
				if (item != null)
				{
					item.Execute();
				}
			}
		}

		private void RemoveCommandEntries(ItemCollection itemCollection)
		{
			// Recurses into submenus and unhooks OnMenuItemClick from every MenuItem it visits.
			// Matches are collected first and removed afterwards, because removing items from an
			// ItemCollection while enumerating it would throw. A string tag matches "commanditem"
			// case-insensitively.
			if (itemCollection == null)
			{
				return;
			}

			List<MenuItem> toBeRemoved = new List<MenuItem>(itemCollection.Count);
			foreach (object obj in itemCollection)
			{
				if (obj != null)
				{
					var menuItem = obj as MenuItem;
					if (menuItem != null)
					{
						RemoveCommandEntries(menuItem.Items);

						menuItem.Click -= OnMenuItemClick;

						if (menuItem.Tag != null)
						{
							var tagValue = menuItem.Tag as string;
							if (tagValue != null)
							{
								if (StringUtil.EqualsNonCaseSensitive(tagValue, "commanditem"))
									toBeRemoved.Add(menuItem);
							}
							else if (menuItem.Tag is CommandMenuItem)
							{
								toBeRemoved.Add(menuItem);
							}
						}
					}
				}
			}
			foreach (MenuItem remove in toBeRemoved)
			{
				if (remove != null)
					itemCollection.Remove(remove);
			}
		}

		public enum StartupMode
		{
			Normal,
			Minimized,
			Hidden
		}

		private StartupMode mStartupBehavior = StartupMode.Normal;
		public StartupMode StartupBehavior
		{
			get
			{
				return mStartupBehavior;
			}

			set
			{
				// Hidden goes through ShowWindow(false), Minimized only changes the state, and
				// Normal leaves the window as it is; the resulting state is then stored for
				// ClosingProcess to restore.
				mStartupBehavior = value;
				if (mStartupBehavior == StartupMode.Hidden)
				{
					ShowWindow(false);
				}
				else if (mStartupBehavior == StartupMode.Minimized)
				{
					WindowState = WindowState.Minimized;
				}

				mLastWindowState = WindowState;
			}
		}

		public virtual bool IsHidden()
		{
			return !IsVisible || WindowState == WindowState.Minimized;
		}

		public virtual bool IsCurrentlyHidden()
		{
			return IsHidden();
		}

		public virtual void ShowWindow(bool show)
		{
			ShowInTaskbar = show;
			// Showing always maximizes the window; hiding minimizes it, hides it, makes it fully
			// transparent and removes it from the taskbar.
			WindowState = show ? WindowState.Maximized : WindowState.Minimized;
			Visibility = show ? Visibility.Visible : Visibility.Hidden;
			Opacity = show ? 1 : 0;
		}

		public virtual bool OperationWindowShowing()
		{
			return false;
		}

		public virtual void OnWindowZoomChanged(bool wasMaximizedBefore)
		{
		}

		protected override IntPtr WindowProc(IntPtr hwnd,
											 int msg,
											 IntPtr wParam,
											 IntPtr lParam,
											 ref bool handled)
		{
			switch (msg)
			{
				case 0x24://WM_GETMINMAXINFO:
					var fullscreenModeObj = Application.Instance?.AppSettings?.GetValue("fullscreenMode");
					// A fullscreenMode of 0 or a missing setting stretches the window; any other
					// value does not. The base WindowProc is still called afterwards, with handled
					// already set to true.
					bool isStretch = ((fullscreenModeObj != null ? (int)fullscreenModeObj : 0) == 0);
					alroTia.Window.ScreenUtilities.WmGetMinMaxInfo(hwnd, lParam, isStretch);
					handled = true;
					break;
			}

			return base.WindowProc(hwnd, msg, wParam, lParam, ref handled);
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (!IsActive)
			{
				return;
			}

			// Auto-repeated key-down events are ignored, while key-up has no such check.
			if (e.IsRepeat)
			{
				return;
			}

			if (FocusUtil.HasFocusOnInputUIElement(e))
			{
				return;
			}

			if (ModelView != null && ModelView.Controller != null)
			{
				((ModelView.Controller.NavStack) as WPFNavigationStack).Control_KeyDown(sender, e);
			}
			// If the navigation stack or AppNavigations marks the key handled, the Ctrl+A check
			// below is skipped.
			Interaction.WPF.AppNavigations.Instance.RaiseKeyDown(e);
			if (e.Handled)
			{
				return;
			}

			bool isCtrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
			// Either Control key combined with A selects all objects.
			if ((e.Key == Key.A) & (isCtrlPressed))
			{
				SelectAllObjects();
			}
		}

		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (!IsActive)
			{
				return;
			}

			if (FocusUtil.HasFocusOnInputUIElement(e))
			{
				return;
			}

			if (ModelView != null && ModelView.Controller != null)
			{
				((ModelView.Controller.NavStack) as WPFNavigationStack).Control_KeyUp(sender, e);
			}
			Interaction.WPF.AppNavigations.Instance.RaiseKeyUp(e);
		}

		protected void SelectAllObjects()
		{
			if (ObjectSelection == null)
			{
				return;
			}

			// Selection-changed events are switched off while the selection is cleared and
			// refilled, so listeners do not get one event per part; the finally block restores the
			// previous setting even if Model.GetParts throws.
			var oldValue = ObjectSelection.EnableSelectionChangedEvent;
			try
			{
				ObjectSelection.EnableSelectionChangedEvent = false;

				ObjectSelection.Clear();

				NestedPart[] parts = Model.GetParts();
				if (parts != null && parts.Length > 0)
				{
					foreach (NestedPart part in parts)
					{
						if (part != null)
						{
							ObjectSelection.Add(part);
						}
					}
				}
			}
			finally
			{
				ObjectSelection.EnableSelectionChangedEvent = oldValue;
			}
		}

		private void OnFieldChanged(object sender, string propname)
		{
			// A missing or non-string value becomes an empty string, so PropertyChanged always
			// receives a non-null value from here.
			string val = string.Empty;
			if (AppGlobals.Instance() != null)
			{
				var tmpObj = AppGlobals.Instance().GetValue(propname);
				if (tmpObj != null && tmpObj is string)
				{
					val = (string) tmpObj;
				}
			}
			Globals.GetInstance().PropertyChanged(propname, val);
		}

		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();
		}

		protected override void ExtendedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.IsRepeat)
			{
				return;
			}

			if (FocusUtil.HasFocusOnInputUIElement(e))
			{
				return;
			}

			// When KeyStroke returns true the preview event is marked handled, and WPF then does
			// not raise KeyDown to OnKeyDown for that key.
			if (ModelView != null)
			{
				fmInterfaceBase.Interaction.Events.KeyEventArgs keyEvent = WPFConverters.ConvertKeyEventArgs(e);
				e.Handled = (ModelView as WPFOpenGLModelView).KeyStroke(keyEvent.Key, keyEvent.Modifiers);
			}
		}

		protected override void ExtendedWindow_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (FocusUtil.HasFocusOnInputUIElement(e))
			{
				return;
			}
		}

		public delegate void FullScreenChangedHandler(object sender, bool toFullScreen);

		public event FullScreenChangedHandler FullScreenChanged;

		protected void TriggerFullScreenChanged(bool toFullScreen)
		{
			// Raised only when there are subscribers.
			FullScreenChanged?.Invoke(this, toFullScreen);
		}


		public virtual bool CommandExe(Command command)
		{
			// False when no CommandHandler instance exists.
			return CommandHandler.GetInstance()?.CommandExe(command) ?? false;
		}

		public void UpdateUIBuilder()
		{
			if (UIToolBuilder != null)
			{
				UIToolBuilder.ForceUpdate();
			}
		}


		public void SetUIToolBuilderModel(DomainModel model)
		{
			if (UIToolBuilder != null && model != null)
			{
				UIToolBuilder.Model = model;
			}
		}

		public virtual void ShowContentControl(UIElement control, bool show)
		{
			// To be overwritten in derived class
		}

		public virtual void ShowTopControl(UIElement control, bool show)
		{
			// To be overwritten in derived class
		}

		public virtual void ShowFocusAreaControl(UIElement control, bool show)
		{
			// To be overwritten in derived class
		}

		private Border mBlurBorder;
		private ProgressBarControl mProgressBarControl;

		/// <summary>
		/// Starts progress.
		/// Pairs with StopProgress() which needs to be called afterwards!
		/// </summary>
		/// <param name="showBlockFade">If set to false, then previously assigned blur
		/// effect etc. of the progress bar was used.</param>
		public void StartProgress(double lowerLimit, double upperLimit, string message, bool showBlockFade = true, bool isIndeterminate = false)
		{
			// The blur border is created once and reused; the base container is greyed out with
			// the "GreyOutBlurEffect" resource. In this class ShowContentControl does nothing, so
			// derived windows must place both overlays.
			if (showBlockFade)
			{
				if (mBlurBorder == null)
				{
					mBlurBorder = new Border()
					{
						HorizontalAlignment = HorizontalAlignment.Stretch,
						VerticalAlignment = VerticalAlignment.Stretch,
						Background = Globals.GetInstance().GetResource("DisabledBackgroundBrush") as System.Windows.Media.Brush,
						Opacity = 0.3
					};
				}

				UIElement contentControl = GetBaseControlContainer();
				if (contentControl != null)
				{
					contentControl.Effect = Globals.GetInstance().GetResource("GreyOutBlurEffect") as Effect;
				}
				ShowContentControl(mBlurBorder, true);
			}

			// The progress control is created lazily and centered; later calls reuse it and only
			// restart its view model.
			if (mProgressBarControl == null)
			{
				mProgressBarControl = new ProgressBarControl()
				{
					HorizontalAlignment = HorizontalAlignment.Center,
					VerticalAlignment = VerticalAlignment.Center,
				};
			}
			ShowContentControl(mProgressBarControl, true);

			mProgressBarControl.ViewModel.StartProgress(lowerLimit, upperLimit, message, isIndeterminate);
		}

		public void StopProgress()
		{
			// The border and blur effect are removed only if a blurred start ever created the
			// border, while the progress control is always asked to stop and hide.
			if (mBlurBorder != null)
			{
				ShowContentControl(mBlurBorder, false);
				UIElement contentControl = GetBaseControlContainer();
				if (contentControl != null)
				{
					contentControl.Effect = null;
				}
			}
			mProgressBarControl?.ViewModel?.StopProgress();
			ShowContentControl(mProgressBarControl, false);
		}

		public void SetProgress(double value, string message, bool isIndeterminate = false)
		{
			mProgressBarControl?.ViewModel?.SetProgress(value, message, isIndeterminate);
		}


		public override bool ClosingProcess()
		{
			// A minimized window is restored first so that any confirmation dialog is visible.
			if (WindowState == WindowState.Minimized)
			{
				WindowState = mLastWindowState;
			}

			// True lets the close proceed after all contents are closed, and false cancels it; in
			// this class the dialog always answers true.
			if (mClosingImmediately || ShowFormClosingDialog())
			{
				CloseAllContents();
				return true;
			}
			return false;
		}

		protected override bool ShowFormClosingDialog()
		{
			return true;
		}

		public virtual void CloseFormImmediately()
		{
			// This flag makes ClosingProcess skip the confirmation dialog.
			mClosingImmediately = true;
			Close();
		}

		protected override void CloseAllContents()
		{ 
			base.CloseAllContents();

			//-- Close all managed windows
			if (System.Windows.Application.Current != null && System.Windows.Application.Current.Windows != null)
			{
				// The other windows are copied first because closing them changes
				// Application.Windows while it is being enumerated; this window is left out so it
				// is not closed recursively.
				var windows = new List<System.Windows.Window>(System.Windows.Application.Current.Windows.Count);
				foreach (System.Windows.Window window in System.Windows.Application.Current.Windows)
				{
					if ((window != null) && (window != this))
					{
						windows.Add(window);
					}
				}
				foreach (System.Windows.Window window in windows)
				{
					if (window != null)
					{
						window.Close();
					}
				}
			}

			// Set only after the other windows are closed, which marks the final close for
			// Globals.IsClosing readers.
			Globals.GetInstance().IsClosing = true;

			if (AppGlobals.Instance() != null)
			{
				AppGlobals.Instance().FieldChanged -= OnFieldChanged;
			}

			// close application ModelView
			if (ModelView != null)
			{
				// Running commands are ended before the model view is told to close.
				CommandHandler.GetInstance().EndAllCommands();

				ModelView.OnClosing();
			}
		}

		public virtual void DoExitMainForm()
		{
			Close();
		}
	}
}
