/*
 * Holds one lazily created instance that keeps the graphic window's main context menu, a list of
 * further named context menus, and cached keyboard bindings per menu. The menus are built once, on
 * the first lookup by name, from the menu sets of UserInterfaceBuilder: each set becomes a
 * CommandContextMenu whose items are converted recursively, and the set with id
 * "graphiccontextmenu" becomes the main menu instead of joining the list. Menus can also be
 * registered from outside through SetMainMenu and AddContextMenu, as UIOverlayHandler does. Key
 * bindings are collected from a menu's item tree on its first activation and cached. Later
 * activations add the cached bindings to the main application window, and deactivation removes
 * them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Controls;
using System.Windows.Input;

using zalviNor.Controls.UserControls;
using zalviNor.Interfaces;

using alroTia.Commands;
using alroTia.UserInterface;

using landaRex;
using InfoBox;

namespace alroTia.AppLogic
{
    public class ContextMenuHandler
    {
        /// <summary>
        /// Filled by BuildFromUI and AddContextMenu with no duplicate check, so a lookup by name
        /// returns the first match.
        /// </summary>
        private List<System.Windows.Controls.ContextMenu> mContextMenus=null;               //list of context menus
        private System.Windows.Controls.ContextMenu mMainContextMenu;                        //main menu for graphic window (graphiccontextmenu)
        /// <summary>
        /// Keyed by menu instance; it is created on the first activation that finds items, and
        /// entries are never removed, so deactivation keeps them for the next activation.
        /// </summary>
        private Dictionary<ContextMenu, List<InputBinding>> mInputBindingDict = null;       //dictionary for key binding activation

        private static ContextMenuHandler mInstance = null;
        /// <summary>
        /// Created on first access and then shared by every caller, including UIOverlayHandler.
        /// </summary>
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

        // init list of context menus
        private ContextMenuHandler()
        {
            mContextMenus = new List<ContextMenu>(9);
        }
        #region MAIN_MENU
        /// <summary>
        /// set the main contextmenu of the graphic window
        /// </summary>
        /// <param name="contextMenu"></param>
        public void SetMainMenu(System.Windows.Controls.ContextMenu contextMenu)
        {
            // A null argument is ignored, so an already set main menu stays in place.
            if (contextMenu == null)
            {
                return;
            }
            mMainContextMenu = contextMenu;
        }
        /// <summary>
        /// get the main contextmenu of the graphic window
        /// </summary>
        /// <returns></returns>
        public System.Windows.Controls.ContextMenu GetMainMenu()
        {
            return mMainContextMenu;
        }
        #endregion

        #region CONTEXT_MENUS
        /// <summary>
        /// add a context menu
        /// </summary>
        /// <param name="contextMenu"></param>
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
            // Adding the same menu twice leaves it in the list twice.
            mContextMenus.Add(contextMenu);
        }
        /// <summary>
        /// get context menu by its name, e.g. "objectmenu" or "callbackobjectmenu"
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public ContextMenu GetContextMenuFromID(string identifier)
        {
            if (String.IsNullOrEmpty(identifier))
            {
                return null;
            }
            // Menus defined by the UI configuration must exist before the search; BuildFromUI
            // returns at once after its first successful run.
            BuildFromUI();

            if (mContextMenus == null)
            {
                return null;
            }
            // Compares Name without case, so "ObjectMenu" finds a menu named "objectmenu". The
            // menu built from "graphiccontextmenu" is stored as the main menu, so this lookup does
            // not find it unless it was also added to the list.
            return mContextMenus.FirstOrDefault(item => item != null && StringUtil.EqualsNonCaseSensitive(item.Name, identifier));
        }
        #endregion

        #region SHORTCUT_SUPPORT
        /// <summary>
        /// On the first call for a menu, walks its items and caches the key bindings they yield. On
        /// later calls, adds the cached bindings to the main application window.
        /// </summary>
        public void ActivateMenuKeyBindings(ContextMenu menu)
        {
            if (menu == null)
            {
                return;
            }
            List<InputBinding> inputBindings = null;
            // A menu that already has cached bindings takes this path, so items changed after the
            // first activation are not walked again.
            if (mInputBindingDict != null && mInputBindingDict.TryGetValue(menu, out inputBindings))
            {
                //Restore shortcuts
                System.Windows.Window appWnd = Globals.GetInstance().GetMainAppWindow();
                if (appWnd != null && inputBindings != null)
                {
                    appWnd.InputBindings.AddRange(inputBindings);
                }
                // Returning here skips the walk below, which would otherwise add the same menu to
                // the dictionary a second time.
                return;
            }

            // A menu with no items caches nothing, so a later call walks it again.
            if (menu.Items != null && menu.Items.Count > 0)
            {
                List<InputBinding> newInputBindings = new List<InputBinding>();
                SetMenuKeyBindingsActivate(menu.Items, ref newInputBindings);
                if (mInputBindingDict == null)
                {
                    mInputBindingDict = new Dictionary<ContextMenu, List<InputBinding>>();
                }
                mInputBindingDict.Add(menu, newInputBindings);
            }
        }
        /// <summary>
        /// Removes a menu's cached bindings from the main window. A menu that was never activated,
        /// or a missing window, leaves everything unchanged.
        /// </summary>
        public void DeactivateMenuKeyBindings(ContextMenu menu)
        {
            if (menu == null)
            {
                return;
            }
            List<InputBinding> inputBindings;
            if (mInputBindingDict != null && mInputBindingDict.TryGetValue(menu, out inputBindings))
            {
                System.Windows.Window appWnd = Globals.GetInstance().GetMainAppWindow();
                //Deactivate shortcuts
                if (appWnd != null && inputBindings != null)
                {
                    foreach (InputBinding iBind in inputBindings)
                    {
                        if (iBind != null)
                        {
                            appWnd.InputBindings.Remove(iBind);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the item tree depth first and appends a binding for every CommandMenuItem whose
        /// command is an AppCommand and for which WPFCommandUtil.AddInputBinding returns a binding.
        /// It also fills in empty shortcut labels along the way.
        /// </summary>
        private void SetMenuKeyBindingsActivate(ItemCollection itemCollection, ref List<InputBinding> inputBindings)
        {
            if (itemCollection == null)
            {
                return;
            }
            foreach (object item in itemCollection)
            {
                if (item == null)
                {
                    continue;
                }
                System.Windows.Controls.MenuItem menuItem = item as System.Windows.Controls.MenuItem;
                if (menuItem != null)
                {
                    // Submenus are walked before their own item, so nested bindings come earlier
                    // in the list.
                    SetMenuKeyBindingsActivate(menuItem.Items, ref inputBindings);
                    CommandMenuItem cmItem = menuItem as CommandMenuItem;
                    if (cmItem != null)
                    {
                        AppCommand appCommand = cmItem.ItemCommand != null ? cmItem.ItemCommand as AppCommand : null;
                        if (appCommand != null)
                        {
                            KeyBinding keyBinding = WPFCommandUtil.AddInputBinding(appCommand.CmdEntry);
                            if (keyBinding != null)
                            {
                                if (inputBindings == null)
                                {
                                    inputBindings = new List<InputBinding>();
                                }
                                inputBindings.Add(keyBinding);
                            }
                        }

                        // Only an empty label is replaced, so gesture text set elsewhere survives.
                        // appCommand may be null here when the item has no AppCommand.
                        if (String.IsNullOrEmpty(cmItem.InputGestureText))
                        {
                            cmItem.InputGestureText = UserInterfaceBuilder.GetInstance().GetShortcutText(appCommand);
                        }
                    }
                }
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// Set only once menu sets are actually available. While UserInterfaceBuilder has none,
        /// every lookup tries the build again.
        /// </summary>
        private bool mBuildFromUI = false;
        private void BuildFromUI()
        {
            if (mBuildFromUI)
            {
                return;
            }

            Dictionary<string, MenuSet> menuSets = UserInterfaceBuilder.GetInstance()?.MenuSets;
            if (menuSets != null && menuSets.Count > 0)
            {
                mBuildFromUI = true;
                foreach (string id in menuSets.Keys)
                {
                    MenuSet menuset;
                    if (String.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    if (menuSets.TryGetValue(id, out menuset) && menuset != null)
                    {
                        // The set's flags are copied onto the new menu before its items are built,
                        // so every item at the top level inherits HideOnDisabled.
                        CommandContextMenu newMenu = new CommandContextMenu()
                        {
                            Name = id,
                            HideOnDisabled = menuset.HideOnDisabled,
                            FirstGroupLevelOpened = menuset.FirstGroupLevelOpened
                        };
                        CreateMenuItems(menuset.Items, newMenu.Items, newMenu.HideOnDisabled);
                        if (newMenu.FirstGroupLevelOpened)
                        {
                            // Runs after the items are filled.
                            newMenu.SetFirstGroupLevelOpened();
                        }

                        // The id is compared without case; this set replaces any previous main
                        // menu and does not go into the list.
                        if (StringUtil.EqualsNonCaseSensitive(id, "graphiccontextmenu"))
                        {
                            SetMainMenu(newMenu);
                        } else
                        {
                            AddContextMenu(newMenu);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="items"></param>
        /// <param name="itemCollection"></param>
        /// <param name="hideOnDisabled"></param>
        private void CreateMenuItems(List<object> items, ItemCollection itemCollection, bool hideOnDisabled)
        {
            if (items == null)
            {
                return;
            }
            if (itemCollection == null)
            {
                return;
            }
            // Converts the UI definitions into WPF items inside itemCollection. Hidden entries are
            // skipped, groups become GroupMenuItems filled recursively, and runs of separators
            // collapse to one.
            foreach (var item in items)
            {
                if (item == null)
                {
                    continue;
                }
                // A MenuSeparator is only recognised inside this branch, that is, when it is also
                // a UI MenuItem; other objects are tried as MenuGroup.
                alroTia.UserInterface.MenuItem uiMenuItem = item as alroTia.UserInterface.MenuItem;
                if (uiMenuItem != null)
                {
                    if (uiMenuItem.Hidden == false)
                    {
                        if (item is MenuSeparator)
                        {
                            // Avoids two separators in a row: a definition such as A, sep, hidden,
                            // sep, B yields A, sep, B.
                            if (itemCollection.Count <= 0 || !(itemCollection[itemCollection.Count - 1] is Separator))
                            {
                                itemCollection.Add(new Separator());
                            }
                            continue;
                        }

                        CommandMenuItem cmdMenuItem = new CommandMenuItem()
                        {
                            CommandName = uiMenuItem.CommandName,
                            IsChoiceItem = uiMenuItem.IsChoiceItem,
                            CheckDynamicVisuals = uiMenuItem.CheckDynamicVisuals,
                            HideOnDisabled = hideOnDisabled
                        };
                        if (!String.IsNullOrEmpty(uiMenuItem.ImageSrc))
                        {
                            cmdMenuItem.ImageSrc = uiMenuItem.ImageSrc;
                        }
                        itemCollection.Add(cmdMenuItem);
                        continue;
                    }
                }
                else
                {
                    MenuGroup uiMenuGroup = item as MenuGroup;
                    // A group passes its own HideOnDisabled to its children and is added even when
                    // none of them are visible.
                    if (uiMenuGroup != null && !uiMenuGroup.Hidden)
                    {
                        GroupMenuItem groupMenuItem = new GroupMenuItem()
                        {
                            Name = uiMenuGroup.ID,
                            GroupName = uiMenuGroup.Label,
                            ImageSrc = uiMenuGroup.ImageSrc
                        };
                        CreateMenuItems(uiMenuGroup.Items, groupMenuItem.Items, uiMenuGroup.HideOnDisabled);
                        itemCollection.Add(groupMenuItem);
                        continue;
                    }
                }
            }
            // Trims a separator at either end. Because runs are already collapsed, there is at
            // most one at each end: [sep, A, sep] becomes [A].
            if (itemCollection.Count > 0)
            {
                if (itemCollection[0] is Separator)
                {
                    itemCollection.RemoveAt(0);
                }
                // Count is checked again because removing the first entry can empty the list, as
                // with a lone [sep].
                if (itemCollection.Count > 0 && itemCollection[itemCollection.Count - 1] is Separator)
                {
                    itemCollection.RemoveAt(itemCollection.Count - 1);
                }
            }
        }
        #endregion
    }
}
