using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Commands;
using alroTia.Interaction.WPF;
using alroTia.Controls;
using alroTia.AppLogic;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction.Graphics;
using alroTia.Interaction;
using zalviNor.Image;
using zalviNor.Controls.UserControls;
using zalviNor.Window;
using landaRex;
using Sylenix.Dental;
using fmInterfaceBase;
using Sylenix.Utils;
using zalviNor.Utilities;
using InfoBox;

namespace alroTia {
	/// <summary>
	/// This window implements the main application.
	/// Another use could be for operation windows.
	/// </summary>
	public class fmAppWindow : ExtendedWindow, IAppWindow, IDisposable {
		/// <summary>
		/// The window starts maximized. StartupBehavior may minimize or hide it later.
		/// </summary>
		public fmAppWindow() {
			// maximize window
			WindowState = WindowState.Maximized;

			// add the key down event handler so that we are always notified about those events:
			KeyDown += OnKeyDown;
			// The handlers are attached here so the window gets its own key events. Dispose
			// detaches them.
			KeyUp += OnKeyUp;
		}

		~fmAppWindow() {
			// From the finalizer only the flag is set; handlers are detached only on an explicit
			// Dispose.
			Dispose(false);
		}

		//--------------------------------------------------------------
		#region // dispose pattern

		protected override void OnSourceInitialized(EventArgs e) {
			// The window handle exists at this point, so width and height are set when OnLoad
			// runs.
			base.OnSourceInitialized(e);
			// load UI after source initialized so width and height is initialized
			OnLoad();
		}

		// standard load application
		public virtual void OnLoad() {
			try {
                Activate();
                // register to changes of looking
                if (AppGlobals.Instance() != null) {
                    // This subscription is released in both Dispose and CloseAllContents.
                    AppGlobals.Instance().FieldChanged += OnFieldChanged;
                }
			} catch (Exception e2) {
				LocString errString = new LocString("Form_HyperDent_Settings_Error", string.Format("An error occurred during system check: '{0}'", e2.Message));
				errString.InsertParameter("p1", e2.Message);
				LocString error = new LocString("Msg_Title_Error", "Error");
                CustomMessageBox.ShowMessageBox(errString.GetString(), new object[] { error.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error });
				// The window closes without the closing dialog once the localized error message
				// has been shown.
				CloseFormImmediately();
			}
		}

		/// <summary>
		/// dispose resources as well as it causes the GC to remove this reference
		/// </summary>
		public void Destroy() {
			Dispose();
		}

		/// <summary>
		/// dispose resources
		/// </summary>
		public void Dispose() {
			// Calls Dispose(true).  
			//True signals that the call is not coming from the garbage collector.
			Dispose(true);
			// Supress removing the object from the Garbagecollector.
			// This is needed because Dispose is called explicitly by the client and not by the GC.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// protected dispose method which defines two parameters
		/// </summary>
		/// <param name="disposing">
		///            If true, then called explicitly
		///            If false, then called by the GC during finalization.
		/// </param>
		protected virtual void Dispose (bool disposing) {
			// Repeated Dispose calls do nothing.
			if (mHasBeenDisposed) return;
			if (disposing) {
				// Release managed resources.
				// First, unregister any handlers we've added
				KeyDown -= OnKeyDown;
				KeyUp -= OnKeyUp;

				if (AppGlobals.Instance() != null) {
                    AppGlobals.Instance().FieldChanged -= OnFieldChanged;
				}
			}

			// Release unmanaged resources.  
			// If disposing is false, 
			// only the following code is executed.
			// False because we don't have any unmanaged data

			// Note that this is not thread safe.  
			// Another thread could start disposing the object
			// after the managed resources are disposed,
			// but before the disposed flag is set to true.  
			// Hence, don't pass true unless the object is referenced on only one thread.

			// Indicate that the instance has been disposed.
			mHasBeenDisposed = true;
		}

		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
		}
		#endregion // dispose pattern

		//--------------------------------------------------------------
		#region IAppWindow Members
		public virtual Sylenix.Dental.DomainModel Model {
			// The base window has no model and ignores assigned values. Derived windows override
			// these members, and callers must allow for null.
			get { return null; }
			set {}
		}

        public virtual Sylenix.Dental.ObjectSelection ObjectSelection {
			get { return null; }
		}

        public virtual IModelView ModelView {
			get { return null; }
		}

		public virtual CommandContext GetCommandContext() {
			return null;
		}

        public fmInterfaceBase.Commands.CommandContext CommandContext {
			get { return GetCommandContext(); }
		}

		public UIToolBuilder UIToolBuilder {
			get { return mUIToolBuilder; }
		}

		public Assembly GetAssembly() {
			// GetExecutingAssembly returns the assembly that holds this base class, even when the
			// call comes from a derived window in another assembly.
			return Assembly.GetExecutingAssembly();
		}

		/// <summary>
		/// get the main container in order to put controls or toolbars into
		/// </summary>
		/// <returns>the main container</returns>
		public virtual UIElementCollection GetMainContainer() {
			return null;
		}

		/// <summary>
		/// get the top bar container in order to put controls or toolbars into
		/// </summary>
		/// <returns>the top bar container</returns>
		public virtual UIElementCollection GetTopBarContainer() {
			return null;
		}

		/// <summary>
		/// get the view container in order to switch controls and add controls to it
		/// </summary>
		/// <returns>the view container</returns>
		public virtual UIElement GetViewContainer() {
			return null;
		}

		/// <summary>
		/// get the operation container in order to add controls to it
		/// </summary>
		/// <returns>the operation container</returns>
		public virtual UIElement GetOperationContainer() {
			return null;
		}

		/// <summary>
		/// get the top control container in order to add controls to it
		/// </summary>
		/// <returns>the top control container</returns>
		public virtual UIElement GetTopControlContainer() {
			return null;
		}

		/// <summary>
		/// get the model view container in order to switch controls and add controls to it
		/// </summary>
		/// <returns>the model view container</returns>
		public virtual UIElement GetBaseControlContainer() {
			return null;
		}

		/// <summary>
		/// Gets and sets the context menu for the whole application
		/// </summary>
		public ContextMenu AppContextMenu {
			get { return mAppContextMenu; }
			set {
				// The old menu's key bindings and opening handler are released before the swap so
				// it stops reacting. Setting null clears the menu, but the overlay check still
				// runs.
				if (mAppContextMenu != null) {
					ContextMenuHandler.Instance.DeactivateMenuKeyBindings(mAppContextMenu);
					mAppContextMenu.ContextMenuOpening -= OnContextMenuOpening;
				}
				mAppContextMenu = value;
				UIOverlayHandler.Instance.CheckOverlayModifications(mAppContextMenu);
				if (mAppContextMenu != null) {
					ContextMenuHandler.Instance.ActivateMenuKeyBindings(mAppContextMenu);
					mAppContextMenu.ContextMenuOpening += OnContextMenuOpening;
				}
			}
		}

        private void OnContextMenuOpening(object sender, ContextMenuEventArgs e) {
            ContextMenu aContextMenu = sender as ContextMenu;
            if (aContextMenu != null) {
                // clear all old command entries from menu
                RemoveCommandEntries(aContextMenu.Items);

                if (CommandHandler.GetInstance()?.CurrentCommand != null) {
                    List<CommandMenuItem> aCommandMenuItemList = CommandHandler.GetInstance()?.CurrentCommand?.GetContextMenuEntries();
                    if (aCommandMenuItemList != null && aCommandMenuItemList.Count > 0) {
                        // command name as separator label
                        CommandEntry entry = CommandEntryBuilder.Instance.FindCommandEntry(CommandHandler.GetInstance().CurrentCommand.GetType().Name);
                        SeparatorGroupMenuItem separator = new SeparatorGroupMenuItem() { GroupName = entry.GetLabel(Globals.GetInstance()?.GetCommandContext())?.GetString() ?? string.Empty };
                        // This tag is a string RemoveCommandEntries matches to remove the item on
                        // the next opening.
                        separator.Tag = "commanditem";
                        aContextMenu.Items.Add(separator);
                        foreach (CommandMenuItem aCommandMenuItem in aCommandMenuItemList) {
                            if (aCommandMenuItem != null) {
                                //imagesource
                                ImageSource aImageSource = ImageHandler.GetImage(aCommandMenuItem.ImageName + "_24");
                                if (aImageSource == null) {
                                    aImageSource = ImageHandler.GetImage(aCommandMenuItem.ImageName);
                                }
                                MenuItem menuItem = new MenuItem() { Icon = aImageSource, Header = aCommandMenuItem.Label, IsCheckable = aCommandMenuItem.CheckOnClick, IsChecked = aCommandMenuItem.Checked };
                                menuItem.Click += OnMenuItemClick;
                                // The tag holds the CommandMenuItem. OnMenuItemClick executes it
                                // and RemoveCommandEntries uses it to recognise the item.
                                menuItem.Tag = aCommandMenuItem;
                                aContextMenu.Items.Add(menuItem);
                            }
                        }
                    }
                }
            }
        }

        private void OnMenuItemClick(object sender, EventArgs e) {
            MenuItem aMenuItem = sender as MenuItem;
            if (aMenuItem != null) {
                CommandMenuItem aCommandMenuItem = aMenuItem.Tag as CommandMenuItem;
                if (aCommandMenuItem != null) {
                    aCommandMenuItem.Execute();
                }
            }
        }

        private void RemoveCommandEntries(ItemCollection itemCollection) {
            if (itemCollection == null) return;
            // Entries are collected first and removed afterwards, because removing items from an
            // ItemCollection while enumerating it throws an InvalidOperationException.
            List<MenuItem> removalList = new List<MenuItem>(itemCollection.Count);
            // get entries to remove
            foreach (object item in itemCollection) {
                if (item != null) {
                    MenuItem menuItem = item as MenuItem;
                    if (menuItem != null) {
                        // The recursion also strips command entries from submenus at any depth.
                        // OnMenuItemClick is unhooked from every MenuItem visited, including those
                        // that stay.
                        RemoveCommandEntries(menuItem.Items);
                        menuItem.Click -= OnMenuItemClick;
                        // Only two kinds of item are removed: a string tag equal to "commanditem"
                        // in any letter case, or a CommandMenuItem tag. Items that have no tag or
                        // another tag are kept.
                        if (menuItem.Tag != null) {
                            string tag = menuItem.Tag as string;
                            if (tag != null) {
                                if (StringUtil.EqualsNonCaseSensitive(tag, "commanditem")) {
                                    removalList.Add(menuItem);
                                }
                            } else if (menuItem.Tag is CommandMenuItem) {
                                removalList.Add(menuItem);
                            }
                        }
                    }
                }
            }
            // remove entries
            foreach (MenuItem removalItem in removalList) {
                if (removalItem != null) {
                    itemCollection.Remove(removalItem);
                }
            }
        }
        #endregion IAppWindow Members
        //--------------------------------------------------------------
        #region startup properties


        public enum StartupMode {
            Normal,
            Minimized,
            Hidden
        }

        public StartupMode StartupBehavior {
            get { return mStartupBehavior; }
            set {
                mStartupBehavior = value;
                // Hidden also minimizes and removes the window from the taskbar. mLastWindowState
                // stores the state after the change, which is Minimized for Hidden and Minimized,
                // and the constructor's Maximized for Normal.
                if (mStartupBehavior == StartupMode.Hidden) {
                    ShowWindow(false);
                } else if (mStartupBehavior == StartupMode.Minimized) {
                    WindowState = WindowState.Minimized;
                }
                mLastWindowState = WindowState;
            }
        }

        public virtual bool IsHidden() {
            // A minimized window counts as hidden even while visible.
            return !IsVisible || WindowState == WindowState.Minimized;
        }
        public virtual bool IsCurrentlyHidden() {
            return IsHidden();
        }

        public virtual void ShowWindow(bool show) {
            ShowInTaskbar = show;
            // Showing always maximizes rather than restoring an earlier state. Hiding also sets
            // opacity to zero.
            WindowState = (show) ? WindowState.Maximized : WindowState.Minimized;
            Visibility = (show) ? Visibility.Visible : Visibility.Hidden;
            Opacity = (show) ? 1.0 : 0.0;
        }
		#endregion startup properties
        //--------------------------------------------------------------
		#region fullscreen stuff
		public delegate void FullScreenChangedHandler(object sender, bool toFullScreen);

		public event FullScreenChangedHandler FullScreenChanged;

		protected void TriggerFullScreenChanged(bool toFullScreen) {
			if (FullScreenChanged != null) {
				FullScreenChanged(this, toFullScreen);
			}
		}
		#endregion fullscreen stuff
		//--------------------------------------------------------------
		#region window behavior
		public virtual bool OperationWindowShowing() {
			return false;
		}

		/// <summary>
		/// Activate command and mode for manual layout change
		/// </summary>
		/// <param name="command">manipulation_command</param>
		/// <returns>success</returns>
		public virtual bool CommandExe(Command command) {
            // Returns false when no command handler exists.
            return CommandHandler.GetInstance()?.CommandExe(command) ?? false;
		}

		#region windowstate stuff
		public virtual void OnWindowZoomChanged(bool wasMaximizedBefore) {}

		/// <summary>
		/// Force an update onto the UIToolbuilder
		/// </summary>
		public void UpdateUIBuilder() {
			if (UIToolBuilder != null) {
				UIToolBuilder.ForceUpdate();
			}
		}

		/// <summary>
		/// set the main domain model for this tool which is the case when there is an
		/// already loaded model file when starting
		/// </summary>
		/// <param name="model">the initially loaded model</param>
		public void SetUIToolBuilderModel(Sylenix.Dental.DomainModel model) {
			// A null model is ignored and the previous model stays.
			if (UIToolBuilder != null && model != null)
				UIToolBuilder.Model = model;
		}
		#endregion windowstate stuff
		#endregion window behavior
		//--------------------------------------------------------------
		#region Handling key events

		private void OnKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
			// ensure focus on this window
			if (!IsActive) return;
			// ignore repeat characters
			if (e.IsRepeat) return;
			// the input control may handle its own input except if it is a command navigation goal
			if (FocusUtil.HasFocusOnInputUIElement(e)) return;

			if (ModelView != null && ModelView.Controller != null) {
				(ModelView.Controller.NavStack as WPFNavigationStack).Control_KeyDown(sender, e);
			}

			// raise the keydown event also at the interaction level
			alroTia.Interaction.WPF.AppNavigations.Instance.RaiseKeyDown(e);
			// If the navigation stack or the interaction level marked the key as handled, Ctrl+A
			// does not select anything.
			if (e.Handled) return;

			// ISelectionService.SelectAll()
			bool ctrlMode = (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl));
			// Either Ctrl key counts, read from the current keyboard state. Other modifiers are
			// not excluded, so Ctrl+Shift+A also selects all.
			if (e.Key == Key.A && ctrlMode) {
				SelectAllObjects();
			}
		}

		private void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
			// ensure focus on this window
			if (!IsActive) return;
			// the input control may handle its own input except if it is a command navigation goal
			if (FocusUtil.HasFocusOnInputUIElement(e)) return;

			if (ModelView != null && ModelView.Controller != null) {
				(ModelView.Controller.NavStack as WPFNavigationStack).Control_KeyUp(sender, e);
			}

			// raise the keyup event also at the interaction level
			alroTia.Interaction.WPF.AppNavigations.Instance.RaiseKeyUp(e);
		}

		protected void SelectAllObjects() {
			// add all parts to selection object
			if (ObjectSelection == null) return;
			// SelectionChanged events are off while clearing and adding, so listeners are not
			// notified once per part. The previous flag comes back in finally, even on an
			// exception.
			bool listening = ObjectSelection.EnableSelectionChangedEvent;
			try {
				ObjectSelection.EnableSelectionChangedEvent = false;
				// clear all other selections first
				ObjectSelection.Clear();
				// get all parts!
				NestedPart[] parts = Model.GetParts();
				// With no parts the selection stays cleared.
				if (parts != null && parts.Length > 0) {
					foreach (NestedPart part in parts) {
						if (part != null) {
							ObjectSelection.Add(part);
						}
					}
				}
			} finally {
				ObjectSelection.EnableSelectionChangedEvent = listening;
			}
		}

		#endregion handling key events
		//--------------------------------------------------------------
		//--------------------------------------------------------------
		#region IFieldObserver Members

		private void OnFieldChanged(object sender, string propname) {
			string valueStr = string.Empty;
            if (AppGlobals.Instance() != null) {
				object value = AppGlobals.Instance().GetValue(propname);
				// A missing or non-string value is passed on as an empty string, and Globals is
				// notified in every case.
				if (value != null && value is string) { 
					valueStr = (string) value;
				}
			}
			Globals.GetInstance().PropertyChanged(propname, valueStr);
		}

		#endregion IFieldObserver Interface
		//--------------------------------------------------------------
		#region language setting stuff
		protected override void OnLanguageChanged() {
			base.OnLanguageChanged();
		}
		#endregion language setting stuff
		//--------------------------------------------------------------
		#region interception of events should not happen

		protected override void ExtendedWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
			// ignore repeat characters
			if (e.IsRepeat) return;
			// the input control may handle its own input except if it is a command navigation goal
			if (FocusUtil.HasFocusOnInputUIElement(e)) return;

			if (ModelView != null) {
				fmInterfaceBase.Interaction.Events.KeyEventArgs args = WPFConverters.ConvertKeyEventArgs(e);
				// The preview handler runs before OnKeyDown. When KeyStroke reports the key as
				// handled, the KeyDown handler added in the constructor is not called, so the
				// navigation stack and Ctrl+A never see that key. Unlike OnKeyDown, this path does
				// not check IsActive.
				e.Handled = (ModelView as WPFOpenGLModelView).KeyStroke(args.Key, args.Modifiers);
			}
		}

		protected override void ExtendedWindow_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e) {
			if (FocusUtil.HasFocusOnInputUIElement(e)) return;
		}
		#endregion interception of key events
		//--------------------------------------------------------------
		#region shutdown stuff
		public override bool ClosingProcess() {
			// A minimized window is restored to the state recorded by StartupBehavior before the
			// closing dialog can show.
			if (WindowState == WindowState.Minimized) {
				WindowState = mLastWindowState;
			}
			// mClosingImmediately skips the dialog. The base dialog always returns true, so here
			// the window always closes.
			if (mClosingImmediately || ShowFormClosingDialog()) {
				CloseAllContents();
				return true;
			}
			return false;
		}

		protected override bool ShowFormClosingDialog() {
			return true;
		}

		public virtual void CloseFormImmediately() {
			mClosingImmediately = true;
			Close();
		}

		protected override void CloseAllContents() {
            // close other full size views
            base.CloseAllContents();
            if (System.Windows.Application.Current != null && System.Windows.Application.Current.Windows != null) {
                // The windows are copied to a list first, because closing a window removes it from
                // Application.Current.Windows while it is being enumerated.
                List<Window> clist = new List<Window>(System.Windows.Application.Current.Windows.Count);
                foreach (Window aWin in System.Windows.Application.Current.Windows) {
                    if (aWin != null && aWin != this) {
                        clist.Add(aWin);
                    }
                }
                foreach (Window aOpened in clist) {
                    if (aOpened != null) {
                        aOpened.Close();
                    }
                }
            }

			// The closing flag is set only after the other windows have been closed.
			Globals.GetInstance().IsClosing = true;
			if (AppGlobals.Instance() != null) {
                // This handler is also removed in Dispose. Removing a handler that is not attached
                // does nothing, so both paths may run.
                AppGlobals.Instance().FieldChanged -= OnFieldChanged;
			}

			if (ModelView != null) {
                // Commands end before the model view closes, and only when a model view exists.
                CommandHandler.GetInstance().EndAllCommands();
				ModelView.OnClosing();
			}
		}

		public virtual void DoExitMainForm() {
            Close ();
		}
		#endregion shutdown stuff
		//--------------------------------------------------------------
		//--------------------------------------------------------------
		#region protected members

		private bool mHasBeenDisposed;

		protected UIToolBuilder mUIToolBuilder;
		protected WindowState mLastWindowState;
		protected bool mClosingImmediately;

		private ContextMenu mAppContextMenu;
		private StartupMode mStartupBehavior;
		#endregion class private members
		//--------------------------------------------------------------
	}
}
