/*
 * Builds WPF context menus from the menu sets held by UserInterfaceBuilder and finds them by name,
 * case-insensitively. The first GetContextMenuFromID call converts each menu set into a
 * CommandContextMenu. The set named "graphiccontextmenu" becomes the main menu and every other set
 * joins the lookup list. The key bindings of a menu's command items are collected into a per-menu
 * cache, which later calls add to or remove from the main application window's input bindings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;

using landaRex;

using fmInterfaceBase.AppLogic;

using zalviNor.Commands;
using zalviNor.Controls.UserControls;

using alroTia.Commands;
using alroTia.UserInterface;

namespace alroTia.AppLogic
{
	/// <summary>
	/// Handles the creation of context menus and provides access to all created contextmenus.
	/// </summary>
	public class ContextMenuHandler
	{
		private List<ContextMenu> mContextMenus;
		private ContextMenu mMainContextMenu;
		/// <summary>
		/// Cache of key bindings per menu, filled by the first ActivateMenuKeyBindings call for
		/// that menu and read by later activate and deactivate calls.
		/// </summary>
		private Dictionary<ContextMenu, List<InputBinding>> mInputBindingDict;

		private static ContextMenuHandler mInstance;
		private Boolean mBuildFromUI;
		public static ContextMenuHandler Instance
		{
			get
			{
				if (mInstance == null)
				{
					mInstance = new ContextMenuHandler();
				}
				return mInstance;
			}
		}

		private ContextMenuHandler()
		{
			mContextMenus = new List<ContextMenu>(9);
		}


		public void SetMainMenu(ContextMenu contextMenu)
		{
			if (contextMenu == null)
			{
				return;
			}

			mMainContextMenu = contextMenu;
		}


		public ContextMenu GetMainMenu()
		{
			return mMainContextMenu;
		}


		public void AddContextMenu(ContextMenu contextMenu)
		{
			if (contextMenu == null)
			{
				return;
			}

			if (mContextMenus == null)
			{
				mContextMenus = new List<ContextMenu>(9);
			}

			mContextMenus.Add(contextMenu);
		}

		public ContextMenu GetContextMenuFromID(string identifier)
		{
			if (string.IsNullOrEmpty(identifier))
			{
				return null;
			}

			// Menus are built lazily on the first lookup, so UserInterfaceBuilder must have its
			// menu sets loaded before then.
			BuildFromUI();

			if (mContextMenus == null)
			{
				return null;
			}

			foreach (ContextMenu contextMenu in mContextMenus)
			{
				// Name matching ignores case, so "GraphicContextMenu" and "graphiccontextmenu" are
				// the same identifier.
				if (contextMenu != null && contextMenu.Name.EqualsNonCaseSensitive(identifier))
				{
					return contextMenu;
				}
			}

			return null;
		}

		public void ActivateMenuKeyBindings(ContextMenu menu)
		{
			if (menu == null)
			{
				return;
			}

			List<InputBinding> inputBindings;
			// A menu already in the cache has its bindings added to the main window. The first
			// call for a menu only collects and caches them, and a menu with no items is never
			// cached.
			if (mInputBindingDict != null && mInputBindingDict.TryGetValue(menu, out inputBindings))
			{
				System.Windows.Window window = Globals.GetInstance().GetMainAppWindow();
				if (window != null && inputBindings != null)
				{
					window.InputBindings.AddRange(inputBindings);
				}

				return;
			}

			if (menu.Items != null && menu.Items.Count > 0)
			{
				List<InputBinding> inputBindingList = new List<InputBinding>();
				// Walks nested submenus depth-first, so commands in groups at any depth also get
				// their key bindings.
				SetMenuKeyBindingsActivate(menu.Items, ref inputBindingList);
				if (mInputBindingDict == null)
				{
					mInputBindingDict = new Dictionary<ContextMenu, List<InputBinding>>();
				}

				mInputBindingDict.Add(menu, inputBindingList);
			}
		}

		public void DeactivateMenuKeyBindings(ContextMenu menu)
		{
			if (menu == null)
			{
				return;
			}

			List<InputBinding> inputBindings;
			if (mInputBindingDict != null && mInputBindingDict.TryGetValue(menu, out inputBindings))
			{
				System.Windows.Window window = Globals.GetInstance().GetMainAppWindow();
				if (window != null && inputBindings != null)
				{
					foreach (InputBinding inputBinding in inputBindings)
					{
						if (inputBinding != null)
						{
							window.InputBindings.Remove(inputBinding);
						}
					}
				}
			}
		}

		private void SetMenuKeyBindingsActivate(ItemCollection itemCollection, ref List<InputBinding> inputBindings)
		{
			if (itemCollection == null)
			{
				return;
			}

			foreach (object item in itemCollection)
			{
				if (item != null)
				{
					System.Windows.Controls.MenuItem menuItem = item as System.Windows.Controls.MenuItem;
					if (menuItem != null)
					{
						SetMenuKeyBindingsActivate(menuItem.Items, ref inputBindings);
						CommandMenuItem castItem = menuItem as CommandMenuItem;
						if (castItem != null)
						{
							AppCommand itemCmd = castItem.ItemCommand != null ? castItem.ItemCommand as AppCommand : null;
							if (itemCmd != null)
							{
								KeyBinding keyBinding = WPFCommandUtil.AddInputBinding(itemCmd.CmdEntry);
								if (keyBinding != null)
								{
									if (inputBindings == null)
									{
										inputBindings = new List<InputBinding>();
									}
									inputBindings.Add(keyBinding);
								}
							}

							// shortcuts test
							if (String.IsNullOrEmpty(castItem.InputGestureText))
							{
								// Items with no gesture text get the shortcut text for their
								// command; itemCmd is null here when the item's command is not an
								// AppCommand.
								castItem.InputGestureText = UserInterfaceBuilder.GetInstance().GetShortcutText(itemCmd);
							}
						}
					}
				}
			}
		}

		private void BuildFromUI()
		{
			if (mBuildFromUI)
			{
				return;
			}

			// from XML
			Dictionary<string, MenuSet> menuSetDict = UserInterfaceBuilder.GetInstance()?.MenuSets;
			if (menuSetDict != null && menuSetDict.Count > 0)
			{
				// The flag is set only when menu sets exist, so an empty or missing set dictionary
				// makes every later lookup try the build again.
				mBuildFromUI = true;
				foreach (string identifier in menuSetDict.Keys)
				{
					if (!string.IsNullOrEmpty(identifier) && menuSetDict.TryGetValue(identifier, out MenuSet menuSet) && menuSet != null)
					{
						CommandContextMenu menu = new CommandContextMenu()
						{
							Name = identifier,
							HideOnDisabled = menuSet.HideOnDisabled,
							FirstGroupLevelOpened = menuSet.FirstGroupLevelOpened,
						};

						// The menu's HideOnDisabled is passed to the top-level items; nested
						// groups pass down their own HideOnDisabled instead.
						CreateMenuItems(menuSet.Items, menu.Items, menu.HideOnDisabled);

						if (menu.FirstGroupLevelOpened)
						{
							menu.SetFirstGroupLevelOpened();
						}

						if (identifier.EqualsNonCaseSensitive("graphiccontextmenu"))
						{
							SetMainMenu(menu);
						}
						else
						{
							AddContextMenu(menu);
						}
					}
				}
			}
		}

		private void CreateMenuItems(List<object> items, ItemCollection itemCollection, Boolean hideOnDisabled)
		{
			if (items == null)
			{
				return;
			}

			if (itemCollection == null)
			{
				return;
			}

			foreach (object item in items)
			{
				if (item != null)
				{
					alroTia.UserInterface.MenuItem menuItem = item as alroTia.UserInterface.MenuItem;
					if (menuItem != null)
					{
						if (!menuItem.Hidden)
						{
							// Separator entries are handled only when they also pass as a
							// MenuItem. A separator is skipped when the collection is empty or
							// already ends with one, so hidden items between two separators never
							// leave a double line.
							if (item is MenuSeparator)
							{
								if (itemCollection.Count <= 0 || !(itemCollection[itemCollection.Count - 1] is System.Windows.Controls.Separator))
								{
									itemCollection.Add(new System.Windows.Controls.Separator());
								}
							}
							else
							{
								CommandMenuItem castItem = new CommandMenuItem()
								{
									CommandName = menuItem.CommandName,
									IsChoiceItem = menuItem.IsChoiceItem,
									CheckDynamicVisuals = menuItem.CheckDynamicVisuals,
									HideOnDisabled = hideOnDisabled,
								};

								if (!string.IsNullOrEmpty(menuItem.ImageSrc))
								{
									castItem.ImageSrc = menuItem.ImageSrc;
								}

								itemCollection.Add(castItem);
							}
						}
					}
					else
					{
						alroTia.UserInterface.MenuGroup menuGroup = item as alroTia.UserInterface.MenuGroup;
						if (menuGroup != null && !menuGroup.Hidden)
						{
							GroupMenuItem castItem = new GroupMenuItem()
							{
								Name = menuGroup.ID,
								GroupName = menuGroup.Label,
								ImageSrc = menuGroup.ImageSrc
							};

							// Group children are built recursively into the group's own item
							// collection before the group is added to its parent.
							CreateMenuItems(menuGroup.Items, castItem.Items, menuGroup.HideOnDisabled);

							itemCollection.Add(castItem);
						}
					}
				}
			}

			// Leading and trailing separators are trimmed. For example, entries Sep, A, Sep, Sep,
			// B, Sep first build Sep, A, Sep, B, Sep (the second separator in a row is skipped),
			// and this trim leaves A, Sep, B.
			if (itemCollection.Count > 0)
			{
				if (itemCollection[0] is System.Windows.Controls.Separator)
				{
					itemCollection.RemoveAt(0);
				}
				if (itemCollection.Count > 0 && itemCollection[itemCollection.Count - 1] is System.Windows.Controls.Separator)
				{
					itemCollection.RemoveAt(itemCollection.Count - 1);
				}
			}
		}
	}
}
