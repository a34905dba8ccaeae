using System.Collections.Generic;
using System.Windows;
using alroTia.Commands;
using fmInterfaceBase.Commands;

namespace alroTia.UserInterface
{
    /// <summary>
    /// The program's user interface as the menu settings describe it: the toolbar sets, toolbar
    /// pages and menus read from the UI component folder, and the controls built from them.
    /// </summary>
    public class UserInterfaceBuilder
    {
        private static UserInterfaceBuilder mInstance;

        private MenuSettings mMenuSettings;

        public static UserInterfaceBuilder GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new UserInterfaceBuilder();
            }
            return mInstance;
        }

        /// <summary>
        /// The UI component folder below config/, ending in a separator (empty: config/ itself).
        /// The menu settings are read by Init.
        /// </summary>
        public string UIComponentPath { get; private set; } = string.Empty;

        public Dictionary<string, MenuSet> MenuSets { get { return mMenuSettings?.MenuSets; } }

        /// <summary>
        /// Reads the menu settings of the UI component folder (base, overlay and the user's file).
        /// </summary>
        public void Init(string uiComponentPath)
        {
            UIComponentPath = uiComponentPath ?? string.Empty;
            if (mMenuSettings == null)
            {
                mMenuSettings = new MenuSettings();
            }
            mMenuSettings.ReadMenuSettings(UIComponentPath);
        }

        public FrameworkElement GetToolbarForSet(string id)
        {
            return mMenuSettings?.GetToolbarForSet(id);
        }

        public List<UIElement> GetToolbarsForPage(string id)
        {
            return mMenuSettings?.GetToolbarsForPage(id);
        }

        public FrameworkElement GetBasicToolbar(string id)
        {
            return mMenuSettings?.GetBasicToolbar(id);
        }

        public bool HasChangesToolbarsForPage(string id)
        {
            return mMenuSettings?.HasChangesToolbarsForPage(id) ?? false;
        }

        /// <summary>
        /// The shortcut of the command as shown in a menu ("Ctrl+S"); empty when it has none.
        /// </summary>
        public string GetShortcutText(AppCommand command)
        {
            return WPFCommandUtil.GetKeyGesture(command?.CmdEntry)?.GetDisplayStringForCulture(System.Globalization.CultureInfo.CurrentUICulture) ?? string.Empty;
        }

        /// <summary>
        /// Saves the user's toolbar choices and unhooks the toolbar controls.
        /// </summary>
        public void Destroy()
        {
            mMenuSettings?.SaveUserSettings();
            mMenuSettings?.Destroy();
        }
    }
}
