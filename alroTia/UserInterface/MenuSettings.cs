/*
 * Builds the application's menu and toolbar layout from XML and serves the WPF elements that show
 * it. ReadMenuSettings loads, in order, an optional base file, an optional overlay file and a
 * per-user file into shared dictionaries of command definitions, toolbar sets, toolbar pages and
 * menu sets. The overlay is merged into entries the base file already created, and then
 * command-level attributes are copied onto every matching toolbar and menu item. Toolbar elements
 * are built lazily and cached per ID. A user's toggle of a command's extended state comes back
 * through an event, updates the model, and is written out by SaveUserSettings.
 */
namespace alroTia.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Sylenix.Dental;
    using Sylenix.Utils;
    using fmAppBase;
    using landaRex;
    using alroTia.Controls;
    using alroTia.LinkItem;
    using zalviNor.Utilities;
    using InfoBox;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Holds all parsed menu and toolbar state for one reading of the settings. ReadMenuSettings
    /// must run before the getters can return anything, and Destroy unhooks the event handlers
    /// attached to the elements it created.
    /// </summary>
    public class MenuSettings
    {
        #region xml tags for menu settings

        /// <summary>
        /// Base and overlay layout file name. It is appended to the UI component path and resolved
        /// against the relative config folder. An overlay file uses the same name behind an
        /// "{overlay}_" prefix.
        /// </summary>
        private const string MenuSettings_File = "fmMenuSettings.xml";
        /// <summary>
        /// Per-user file name, stored in the user settings folder. It also gets the "{overlay}_"
        /// prefix when an overlay is active, so each overlay keeps its own user choices.
        /// </summary>
        private const string MenuUserSettings_File = "menuSettings.xml";

        /// <summary>
        /// Root element name, used both when reading the layout files and when writing the user
        /// file.
        /// </summary>
        private const string MenuSettings_UIdef = "interfacedefinitions";
        private const string MenuSettings_CommandDefs = "CommandDefinitions";
        private const string MenuSettings_ToolbarSets = "ToolbarSets";
        private const string MenuSettings_ToolbarPages = "ToolbarPages";
        private const string MenuSettings_MenuSets = "MenuSets";
        private const string MenuSettings_MessageLinks = "MessageLinks";

        /// <summary>
        /// ID of a toolbar page group that is rendered through ToolbarGroupBox.CreateBasicToolbars
        /// instead of as a normal group. It is compared after lower-casing both sides, so any
        /// letter case matches.
        /// </summary>
        private const string MenuSettings_Basics = "Basics";
        private const string MenuSettings_IsSet = "IsSet";
        private const string MenuSettings_Label = "Label";
        private const string MenuSettings_Hidden = "Hidden";
        private const string MenuSettings_Extended = "Extended";
        /// <summary>
        /// Only attribute read from and written to the per-user file. It holds the user's override
        /// of a command's extended state.
        /// </summary>
        private const string MenuSettings_UserExtended = "UserExtended";
        private const string MenuSettings_UseAdditionalToolbar = "UseAdditionalToolbar";
        private const string MenuSettings_ImgSrc = "ImageSrc";
        private const string MenuSettings_CheckVis = "CheckDynamicVisuals";
        private const string MenuSettings_CheckShown = "CheckCanBeShown";
        private const string MenuSettings_IsChoiceItem = "IsChoiceItem";
        private const string MenuSettings_HideOnDisabled = "HideOnDisabled";
        private const string MenuSettings_FirstGroupLevelOpened = "FirstGroupLevelOpened";
        /// <summary>
        /// Element name that becomes a separator object instead of an item, compared without regard
        /// to case. Toolbar sets and menus check for it; toolbar pages do not.
        /// </summary>
        private const string MenuSettings_Separator = "Separator";

        #endregion

        #region variables

        /// <summary>
        /// Set to true before any file is read. A read that throws part way is therefore never
        /// retried, and SaveUserSettings still runs afterwards.
        /// </summary>
        private bool mMenuSettingsRead = false;

        #endregion

        #region properties

        /// <summary>
        /// Command definitions keyed by command name with the default case-sensitive comparer.
        /// Base, overlay and user reads all add to it, as do HandleGlobalAttributeFromItem and
        /// OnUserExtendedChanged. TransferAttribs copies its attributes onto items, and
        /// SaveUserSettings persists its UserExtended values.
        /// </summary>
        private Dictionary<string, ToolbarItem> CommandDefinitions { get; } = new Dictionary<string, ToolbarItem>(100);
        /// <summary>
        /// Parsed layouts keyed by the XML element name of each set, page or menu set. These
        /// lookups are case-sensitive, while ID comparisons inside the merge code ignore case.
        /// </summary>
        private Dictionary<string, ToolbarSet> ToolbarSets { get; } = new Dictionary<string, ToolbarSet>(7);
        private Dictionary<string, ToolbarPage> ToolbarPages { get; } = new Dictionary<string, ToolbarPage>(35);
        public Dictionary<string, MenuSet> MenuSets { get; } = new Dictionary<string, MenuSet>(7);

        /// <summary>
        /// Cache of built toolbar boxes per set ID. Once an entry exists, later calls return it
        /// without rebuilding.
        /// </summary>
        private Dictionary<string, ToolbarSetBox> ToolbarSetBoxes { get; } = new Dictionary<string, ToolbarSetBox>(7);
        /// <summary>
        /// Cache of built elements per page ID. Destroy walks these lists to detach
        /// OnUserExtendedChanged from each group box.
        /// </summary>
        private Dictionary<string, List<UIElement>> ToolbarPageElements { get; } =
            new Dictionary<string, List<UIElement>>(35);

        #endregion

        #region methods

        #region public methods

        /// <summary>
        /// Returns the cached ToolbarSetBox for the ID, or builds one from the parsed set and
        /// caches it. It returns null for an empty ID, for an ID with no parsed set, and when
        /// called before ReadMenuSettings.
        /// </summary>
        public FrameworkElement GetToolbarForSet(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            if (ToolbarSetBoxes.TryGetValue(id, out ToolbarSetBox toolBox) && toolBox != null)
            {
                return toolBox;
            }
            if (ToolbarSets.TryGetValue(id, out ToolbarSet set) && set != null)
            {
                ToolbarSetBox newBox = new ToolbarSetBox(set);
                // Caching makes every later caller for this ID get the same element instance.
                ToolbarSetBoxes.Add(id, newBox);
                return newBox;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds and caches the element list for a toolbar page, one entry per non-null group, in
        /// the page's group order. A group with the Basics ID becomes a basic toolbar element.
        /// Every other group becomes a ToolbarGroupBox whose UserExtendedChanged event feeds
        /// OnUserExtendedChanged. Returns null for an empty or unknown ID.
        /// </summary>
        public List<UIElement> GetToolbarsForPage(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            if (ToolbarPageElements.TryGetValue(id, out List<UIElement> elems) && elems != null)
            {
                return elems;
            }
            if (ToolbarPages.TryGetValue(id, out ToolbarPage page) && page != null)
            {
                List<UIElement> elements = new List<UIElement>();
                // Lower-casing both sides with the invariant culture makes the Basics test
                // case-insensitive.
                string basicsStr = MenuSettings_Basics.ToLower(CultureInfo.InvariantCulture);
                bool isFirstGroup = true;
                foreach (ToolbarGroup group in page.Groups)
                {
                    if (group == null)
                    {
                        continue;
                    }
                    if (group.ID.ToLower(CultureInfo.InvariantCulture) == basicsStr)
                    {
                        elements.Add(ToolbarGroupBox.CreateBasicToolbars(group));
                        continue;
                    }
                    ToolbarGroupBox groupBox = new ToolbarGroupBox(group);
                    // Every group except the first normal group shows a separator, and a Basics
                    // group does not count. Example: groups [Basics, A, B] give basic toolbars,
                    // then A with no separator, then B with a separator.
                    groupBox.ShowSeparator(!isFirstGroup);
                    // This subscription is what lets a user's toggle reach the model. Destroy
                    // removes it again for the boxes kept in the cache.
                    groupBox.UserExtendedChanged += OnUserExtendedChanged;
                    elements.Add(groupBox);
                    isFirstGroup = false;
                }

                // The list is cached as built, so later calls return the same element instances.
                ToolbarPageElements.Add(id, elements);
                return elements;
            }
            return null;
        }

        /// <summary>
        /// Records a user's extended toggle for a command. UserExtended is stored only when it
        /// differs from the configured Extended value; otherwise it is cleared to null, meaning no
        /// override, and SaveUserSettings then skips it. Example: Extended is true and the user
        /// picks false, so UserExtended becomes false; picking true again resets it to null.
        /// </summary>
        private void OnUserExtendedChanged(string commandName, bool userExtended)
        {
            bool found = false;
            if (CommandDefinitions.TryGetValue(commandName, out ToolbarItem item) && item != null)
            {
                if (item.Extended != userExtended)
                {
                    item.UserExtended = userExtended;
                }
                else
                {
                    item.UserExtended = null;
                }

                found = true;
            }

            // A command with no definition gets a new one here, so SaveUserSettings can persist
            // the choice.
            if (!found)
            {
                ToolbarItem newItem = new ToolbarItem()
                {
                    CommandName = commandName,
                    UserExtended = userExtended
                };
                CommandDefinitions.Add(commandName, newItem);
            }

            // Applies the same override rule to every matching item on every page and flags each
            // page that changed. Names are matched with plain, case-sensitive string equality.
            // Toolbar set items are not visited.
            foreach (ToolbarPage page in ToolbarPages.Values)
            {
                foreach (ToolbarGroup group in page.Groups)
                {
                    if (group == null)
                    {
                        continue;
                    }
                    foreach (ToolbarRow row in group.Rows)
                    {
                        if (row == null)
                        {
                            continue;
                        }
                        foreach (ToolbarItem pageItem in row.Items)
                        {
                            if (pageItem == null || pageItem.CommandName != commandName)
                            {
                                continue;
                            }

                            if (pageItem.Extended != userExtended)
                            {
                                pageItem.UserExtended = userExtended;
                            }
                            else
                            {
                                pageItem.UserExtended = null;
                            }
                            // HasChangesToolbarsForPage reports this flag once and then clears it.
                            page.HasChanges = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One-shot change query. It finds the first page whose ID matches ignoring case, returns
        /// its HasChanges flag and resets the flag. A second call returns false until
        /// OnUserExtendedChanged marks the page again. Returns false when no page matches.
        /// </summary>
        public bool HasChangesToolbarsForPage(string id)
        {
            foreach (ToolbarPage page in ToolbarPages.Values)
            {
                if (page.ID.ToLower(CultureInfo.InvariantCulture) == id.ToLower(CultureInfo.InvariantCulture))
                {
                    bool hasChanges = page.HasChanges;
                    if (hasChanges)
                    {
                        page.HasChanges = false;
                    }

                    return hasChanges;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the basic toolbar element from the first Basics group of the page. Unlike
        /// GetToolbarsForPage, the result is not cached, so each call creates a new element.
        /// Returns null for an empty or unknown ID, or a page with no Basics group.
        /// </summary>
        public FrameworkElement GetBasicToolbar(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            if (ToolbarPages.TryGetValue(id, out ToolbarPage page) && page != null)
            {
                string basicsStr = MenuSettings_Basics.ToLower(CultureInfo.InvariantCulture);
                foreach (ToolbarGroup group in page.Groups)
                {
                    if (group == null)
                    {
                        continue;
                    }
                    if (group.ID.ToLower(CultureInfo.InvariantCulture) == basicsStr)
                    {
                        return ToolbarGroupBox.CreateBasicToolbars(group);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Entry point for loading. The order matters: the base file fills the dictionaries, the
        /// overlay merges into entries that already exist, the user file adds UserExtended values
        /// to command definitions, and TransferAttribs finally copies definition attributes onto
        /// items. Any exception stops the chain, is shown in an error message box, and leaves
        /// whatever was read so far in place.
        /// </summary>
        public void ReadMenuSettings(string uiComponentPath)
        {
            // Only the first call does any work, and the flag is never reset.
            if (mMenuSettingsRead)
            {
                return;
            }

            Logger logger = new Logger(this.GetType(), nameof(ReadMenuSettings));
            logger.Log_Trace("ReadMenuSettings() Begin");
            try
            {
                mMenuSettingsRead = true;
                ReadBaseMenuSettings(uiComponentPath);
                ReadOverlayMenuSettings(uiComponentPath);
                // User settings come after both layout files, so a user override is applied to
                // command definitions that already carry the base and overlay attributes.
                ReadUserMenuSettings(hyperDENT.GetUserSettingsFolder());
                // This must run last, because it reads the fully merged command definitions and
                // pushes them onto every set, page and menu item.
                TransferAttribs();
            } catch (Exception ex)
            {
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the base layout file into the class dictionaries. It runs only when the Globals
        /// instance exists and reports UsesBaseMenuSettings; otherwise the sets, pages and menu
        /// sets stay empty. A missing file throws a FileNotFoundException with a localized message,
        /// which ReadMenuSettings catches and shows.
        /// </summary>
        private void ReadBaseMenuSettings(string uiComponentPath)
        {
            if (Globals.GetInstance()?.UsesBaseMenuSettings != true)
            {
                return;
            }
            // The file name is the component path followed by the file name, resolved against the
            // relative config folder.
            string settingsFileName = PathUtil.GetAbsolutePath(@"..\..\config\", uiComponentPath + MenuSettings_File);
            if (!File.Exists(settingsFileName))
            {
                LocString locString = new LocString("Msg_EFileNotFound", "File [File] not found!");
                locString.InsertParameter("File", settingsFileName);
                throw new FileNotFoundException(locString.GetString());
            }
            // Command definitions are filled in place, while sets, pages and menu sets come back
            // as new dictionaries that are then copied into the class dictionaries with Add.
            ReadMenuSettingsContent(settingsFileName, CommandDefinitions, out Dictionary<string, ToolbarSet> toolbarSets,
                out Dictionary<string, ToolbarPage> toolbarPages, out Dictionary<string, MenuSet> menuSets);
            if (toolbarSets != null)
            {
                foreach (string key in toolbarSets.Keys)
                {
                    if (toolbarSets.TryGetValue(key, out ToolbarSet set))
                    {
                        ToolbarSets.Add(key, set);
                    }
                }
            }
            if (toolbarPages != null)
            {
                foreach (string key in toolbarPages.Keys)
                {
                    if (toolbarPages.TryGetValue(key, out ToolbarPage page))
                    {
                        ToolbarPages.Add(key, page);
                    }
                }
            }
            if (menuSets != null)
            {
                foreach (string key in menuSets.Keys)
                {
                    if (menuSets.TryGetValue(key, out MenuSet set))
                    {
                        MenuSets.Add(key, set);
                    }
                }
            }
        }

        /// <summary>
        /// Merges an optional overlay file over the base layout. It is skipped when no overlay is
        /// active or the file "{overlay}_fmMenuSettings.xml" is absent, with no error, unlike the
        /// base file.
        /// </summary>
        private void ReadOverlayMenuSettings(string uiComponentPath)
        {
            string overlay = Sylenix.AppBase.Application.Instance?.Overlay;
            if (string.IsNullOrEmpty(overlay))
            {
                return;
            }
            string settingsFileName = PathUtil.GetAbsolutePath(@"..\..\config\", uiComponentPath + string.Format("{0}_{1}", overlay, MenuSettings_File));
            if (!File.Exists(settingsFileName))
            {
                return;
            }
            // Reading the overlay file also updates the shared command definitions and link items,
            // because ReadMenuSettingsContent does that for any file.
            ReadMenuSettingsContent(settingsFileName, CommandDefinitions, out Dictionary<string, ToolbarSet> toolbarSets,
                out Dictionary<string, ToolbarPage> toolbarPages, out Dictionary<string, MenuSet> menuSets);
            // These merges only touch keys the base already created, so an overlay set, page or
            // menu set with no base counterpart is dropped.
            ReadOverlayToolbarSets(toolbarSets);
            ReadOverlayToolbarPages(toolbarPages);
            ReadOverlayMenuSets(menuSets);
        }

        /// <summary>
        /// For each overlay set that has a base set under the same key, each non-null top-level
        /// overlay item and each item inside an overlay row is handed to
        /// HandleToolbarSetOverlayItem. Matching items and groups in the base set take the
        /// overlay's attributes. Queued rows are appended after the base set's own items.
        /// </summary>
        private void ReadOverlayToolbarSets(Dictionary<string, ToolbarSet> toolbarSets)
        {
            if (toolbarSets == null)
            {
                return;
            }

            foreach (string key in toolbarSets.Keys)
            {
                if (!toolbarSets.TryGetValue(key, out ToolbarSet overlaySet) || !ToolbarSets.TryGetValue(key, out ToolbarSet origSet))
                {
                    continue;
                }
                List<object> combinedObjects = new List<object>();
                foreach (object item in overlaySet.Items)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    HandleToolbarSetOverlayItem(item, origSet, ref combinedObjects);
                    // Only rows have children to walk. The row itself was already passed on above,
                    // so it may have been queued for appending.
                    if (!(item is ToolbarSetRow row))
                    {
                        continue;
                    }
                    
                    foreach (object rowItem in row.Items)
                    {
                        HandleToolbarSetOverlayItem(rowItem, origSet, ref combinedObjects);
                    }
                }
                // Appended after all overlay items are handled, so the base items stay first.
                origSet.Items.AddRange(combinedObjects);
            }
        }

        /// <summary>
        /// Applies one overlay entry to a base toolbar set. A matched ToolbarItem gets
        /// CheckCanBeShown, CheckDynamicVisuals, Hidden and ImageSrc overwritten, even with empty
        /// or false values, and ExtendedValue only when the overlay sets one. A matched group gets
        /// only its Label. An unmatched ToolbarSetRow is queued for appending, and any other
        /// unmatched entry, such as a separator, is ignored.
        /// </summary>
        private void HandleToolbarSetOverlayItem(object overlayItem, ToolbarSet toolbarSet, ref List<object> combinedObjects)
        {
            object firstItem = FindToolbarSetFirstItem(overlayItem, toolbarSet.Items);
            if (firstItem != null)
            {
                if (overlayItem is ToolbarItem ovrItem)
                {
                    if (firstItem is ToolbarItem origItem)
                    {
                        origItem.CheckCanBeShown = ovrItem.CheckCanBeShown;
                        origItem.CheckDynamicVisuals = ovrItem.CheckDynamicVisuals;
                        if (ovrItem.ExtendedValue.HasValue)
                        {
                            origItem.ExtendedValue = ovrItem.ExtendedValue.Value;
                        }
                        origItem.Hidden = ovrItem.Hidden;
                        origItem.ImageSrc = ovrItem.ImageSrc;
                    }
                }
                else if (overlayItem is ToolbarGroup ovrGroup)
                {
                    if (firstItem is ToolbarGroup origGroup)
                    {
                        origGroup.Label = ovrGroup.Label;
                    }
                }
            }
            else
            {
                // FindToolbarSetFirstItem matches only items with items and groups with groups, so
                // a row passed in never finds a match and always lands here.
                if (overlayItem is ToolbarSetRow row)
                {
                    combinedObjects.Add(row);
                }
            }
        }

        /// <summary>
        /// Depth-first search of a base set for the first entry matching the overlay entry. Items
        /// match by command name and groups by ID, both ignoring case. The search descends into
        /// ToolbarSetRow entries but not into the rows of a group. Returns null when nothing
        /// matches or either argument is null.
        /// </summary>
        private object FindToolbarSetFirstItem(object overlayItem, List<object> origItems)
        {
            if (overlayItem == null || origItems == null)
            {
                return null;
            }

            foreach (object item in origItems)
            {
                if (item == null)
                {
                    continue;
                }
                if (item is ToolbarItem origItem)
                {
                    if (overlayItem is ToolbarItem ovrItem)
                    {
                        if (origItem.CommandName.ToLower(CultureInfo.InvariantCulture) == ovrItem.CommandName.ToLower(CultureInfo.InvariantCulture))
                        {
                            return item;
                        }
                    }
                }
                else if (item is ToolbarGroup origGroup)
                {
                    if (overlayItem is ToolbarGroup ovrGroup)
                    {
                        if (origGroup.ID.ToLower(CultureInfo.InvariantCulture) == ovrGroup.ID.ToLower(CultureInfo.InvariantCulture))
                        {
                            return item;
                        }
                    }
                }
                else if (item is ToolbarSetRow row)
                {
                    // Nested rows are searched in place, and the first hit anywhere ends the
                    // search.
                    object findRow = FindToolbarSetFirstItem(overlayItem, row.Items);
                    if (findRow != null)
                    {
                        return findRow;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces each base page's group list with groups in the overlay page's order. A group
        /// named by both becomes a merged group. A group only in the overlay is added as is. Base
        /// groups the overlay page does not list are removed, because the page's groups are cleared
        /// and rebuilt from the overlay's list.
        /// </summary>
        private void ReadOverlayToolbarPages(Dictionary<string, ToolbarPage> toolbarPages)
        {
            if (toolbarPages == null)
            {
                return;
            }

            foreach (string key in toolbarPages.Keys)
            {
                if (!toolbarPages.TryGetValue(key, out ToolbarPage overlayPage) || !ToolbarPages.TryGetValue(key, out ToolbarPage origPage))
                {
                    continue;
                }
                List<ToolbarGroup> changedGroups = new List<ToolbarGroup>();
                foreach (ToolbarGroup overlayGroup in overlayPage.Groups)
                {
                    if (overlayGroup == null)
                    {
                        continue;
                    }
                    ToolbarGroup origGroup = null;
                    // This loop has no break, so if several base groups share the ID, ignoring
                    // case, the last one is used.
                    foreach (ToolbarGroup group in origPage.Groups)
                    {
                        if (group != null && group.ID.ToLower(CultureInfo.InvariantCulture) == overlayGroup.ID.ToLower(CultureInfo.InvariantCulture))
                        {
                            origGroup = group;
                        }
                    }

                    if (origGroup != null)
                    {
                        List<ToolbarItem> combinedItems = new List<ToolbarItem>();
                        // take all basic tools and add them to group
                        foreach (ToolbarRow row in origGroup.Rows)
                        {
                            foreach (ToolbarItem item in row.Items)
                            {
                                // Base items that the overlay group's Contains reports are left
                                // out here, so that they are placed where the overlay lists them.
                                if (item == null || overlayGroup.Contains(item))
                                {
                                    continue;
                                }
                                combinedItems.Add(item);
                            }
                        }
                        // overlay basic tools with orverlay settings
                        foreach (ToolbarRow row in overlayGroup.Rows)
                        {
                            foreach (ToolbarItem overlayItem in row.Items)
                            {
                                if (overlayItem == null)
                                {
                                    continue;
                                }
                                ToolbarItem origItem = null;
                                // Command names are matched ignoring case, and the first base item
                                // with the name is used.
                                string overlayItemCommandName = overlayItem.CommandName.ToLower(CultureInfo.InvariantCulture);
                                foreach (ToolbarRow origRow in origGroup.Rows)
                                {
                                    foreach (ToolbarItem item in origRow.Items)
                                    {
                                        if (item == null)
                                        {
                                            continue;
                                        }
                                        if (item.CommandName.ToLower(CultureInfo.InvariantCulture) == overlayItemCommandName)
                                        {
                                            origItem = item;
                                            break;
                                        }
                                    }

                                    if (origItem != null)
                                    {
                                        break;
                                    }
                                }
                                // if basic tool has ui settings change them, add ui settings
                                if (origItem != null)
                                {
                                    // Merge rules: the check flags always follow the overlay,
                                    // ImageSrc only when the overlay gives one, Hidden only when
                                    // the overlay sets it to true (so an overlay cannot unhide),
                                    // and UserExtended only when the overlay has a value.
                                    origItem.CheckCanBeShown = overlayItem.CheckCanBeShown;
                                    origItem.CheckDynamicVisuals = overlayItem.CheckDynamicVisuals;
                                    if (!string.IsNullOrEmpty(overlayItem.ImageSrc))
                                    {
                                        origItem.ImageSrc = overlayItem.ImageSrc;
                                    }

                                    if (overlayItem.Hidden)
                                    {
                                        origItem.Hidden = overlayItem.Hidden;
                                    }
                                    if (overlayItem.UserExtended.HasValue)
                                    {
                                        origItem.UserExtended = overlayItem.UserExtended;
                                    }

                                    // The base instance is reused with the overlay's attributes
                                    // applied. Example: base items A, B, C and overlay items C
                                    // (hidden) and D, where Contains reports C, give A, B, C
                                    // (hidden), D.
                                    combinedItems.Add(origItem);
                                }
                                // else add new tool on basics toolbar
                                else
                                {
                                    combinedItems.Add(overlayItem);
                                }
                            }
                        }

                        // Label always comes from the overlay group. The additional-toolbar flag
                        // comes from the overlay when it sets one, and otherwise keeps the base
                        // value.
                        ToolbarGroup combinedGroup = new ToolbarGroup()
                        {
                            ID = overlayGroup.ID,
                            Label = overlayGroup.Label,
                            UseAdditionalToolbarValue = overlayGroup.UseAdditionalToolbarValue != null
                                ? overlayGroup.UseAdditionalToolbarValue
                                : origGroup.UseAdditionalToolbarValue
                        };
                        if (combinedItems.Count > 0)
                        {
                            // All merged items go into a single row, whatever row layout the base
                            // and overlay groups had. A group with no items gets no row.
                            combinedGroup.Rows.Add(new ToolbarRow(combinedItems));
                        }
                        changedGroups.Add(combinedGroup);
                    }
                    else
                    {
                        changedGroups.Add(overlayGroup);
                    }
                }
                origPage.Groups.Clear();
                origPage.Groups.AddRange(changedGroups);
            }
        }

        /// <summary>
        /// Merges each overlay menu set into the base menu set with the same key. Overlay menu sets
        /// with no base counterpart are ignored.
        /// </summary>
        private void ReadOverlayMenuSets(Dictionary<string, MenuSet> menuSets)
        {
            if (menuSets == null)
            {
                return;
            }

            foreach (string key in menuSets.Keys)
            {
                if (menuSets.TryGetValue(key, out MenuSet overlaySet) && MenuSets.TryGetValue(key, out MenuSet origSet))
                {
                    FindOverlayMenuItems(origSet.Items, overlaySet.Items);
                }
            }
        }

        /// <summary>
        /// Rebuilds a base menu list in place. Base items and groups keep their base order. Each
        /// one matched in the overlay, by command name or group ID ignoring case, takes the
        /// overlay's Hidden value, and matched groups are merged recursively. Overlay entries that
        /// matched nothing are appended in overlay order.
        /// </summary>
        private void FindOverlayMenuItems(List<object> origItems, List<object> overlayItems)
        {
            if (origItems == null || overlayItems == null)
            {
                return;
            }
            List<object> newItems = new List<object>();
            List<object> foundedOverlayItems = new List<object>();
            List<object> foundedItems = new List<object>();
            foreach (object origItem in origItems)
            {
                if (origItem == null)
                {
                    continue;
                }
                if (origItem is MenuItem origMenuItem)
                {
                    bool found = false;
                    foreach (object overlayItem in overlayItems)
                    {
                        if (overlayItem == null)
                        {
                            continue;
                        }
                        if (overlayItem is MenuItem overlayMenuItem)
                        {
                            if (origMenuItem.CommandName.ToLower(CultureInfo.InvariantCulture) ==
                                overlayMenuItem.CommandName.ToLower(CultureInfo.InvariantCulture))
                            {
                                // Hidden is copied whether true or false, so unlike toolbar pages
                                // an overlay can unhide a menu item here.
                                origMenuItem.Hidden = overlayMenuItem.Hidden;
                                foundedItems.Add(origMenuItem);
                                foundedOverlayItems.Add(overlayMenuItem);
                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        foundedItems.Add(origMenuItem);
                    }
                }
                else if (origItem is MenuGroup origMenuGroup)
                {
                    bool found = false;
                    foreach (object overlayItem in overlayItems)
                    {
                        if (overlayItem == null)
                        {
                            continue;
                        }
                        if (overlayItem is MenuGroup overlayMenuGroup)
                        {
                            if (origMenuGroup.ID.ToLower(CultureInfo.InvariantCulture) ==
                                overlayMenuGroup.ID.ToLower(CultureInfo.InvariantCulture))
                            {
                                origMenuGroup.Hidden = overlayMenuGroup.Hidden;
                                // Recursion merges nested groups at every depth with the same
                                // rules.
                                FindOverlayMenuItems(origMenuGroup.Items, overlayMenuGroup.Items);
                                foundedItems.Add(origMenuGroup);
                                foundedOverlayItems.Add(overlayMenuGroup);
                                found = true;
                                break;
                            }
                        }
                    }

                    if (!found)
                    {
                        foundedItems.Add(origMenuGroup);
                    }
                }
            }

            // Base entries that are neither MenuItem nor MenuGroup, such as separators, were never
            // collected, so they drop out of the rebuilt list. Example: base [Open, Separator,
            // Save] and overlay [Save hidden, Print] give [Open, Save hidden, Print].
            newItems.AddRange(foundedItems);
            foreach (object item in overlayItems)
            {
                if (item == null || foundedOverlayItems.Contains(item))
                {
                    continue;
                }
                newItems.Add(item);
            }

            // When nothing was collected, for example an empty overlay and a base list holding
            // only separators, the base list is left unchanged.
            if (newItems.Count > 0)
            {
                origItems.Clear();
                origItems.AddRange(newItems);
            }
        }

        /// <summary>
        /// Loads the per-user file from the given folder, using the overlay-prefixed name when an
        /// overlay is active. This is the same name SaveUserSettings writes. A missing file is not
        /// an error.
        /// </summary>
        private void ReadUserMenuSettings(string settingsPath)
        {
            string overlay = Sylenix.AppBase.Application.Instance?.Overlay;
            string settingsFileName = !string.IsNullOrEmpty(overlay)
                ? PathUtil.GetAbsolutePath(settingsPath, string.Format("{0}_{1}", overlay, MenuUserSettings_File))
                : PathUtil.GetAbsolutePath(settingsPath, MenuUserSettings_File);
            
            if (!File.Exists(settingsFileName))
            {
                return;
            }
            ReadUserMenuSettingsContent(settingsFileName, CommandDefinitions);
        }

        /// <summary>
        /// Reads only the UserExtended attribute of each command element, and uses the element name
        /// as the command name. A command without a definition gets a new one, so a user's choice
        /// for a command the layout files never named is still kept. An XML parse error propagates
        /// to ReadMenuSettings.
        /// </summary>
        private void ReadUserMenuSettingsContent(string fileName, Dictionary<string, ToolbarItem> commandDefinitions)
        {
            if (commandDefinitions == null)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);

            XmlNode uiNode = XMLUtil.GetChildNode(doc, MenuSettings_UIdef);
            if (uiNode == null)
            {
                return;
            }
            XmlNode commandDefsNode = XMLUtil.GetChildNode(uiNode, MenuSettings_CommandDefs);
            if (commandDefsNode != null)
            {
                foreach (XmlNode child in commandDefsNode.ChildNodes)
                {
                    if (child != null && child.NodeType == XmlNodeType.Element && child.NodeType != XmlNodeType.Comment)
                    {
                        string commandName = XMLUtil.GetName(child);
                        commandDefinitions.TryGetValue(commandName, out ToolbarItem item);
                        if (item == null)
                        {
                            item = new ToolbarItem()
                            {
                                CommandName = commandName
                            };
                            commandDefinitions.Add(commandName, item);
                        }
                        // UserExtended changes only when the attribute parses as a boolean;
                        // otherwise any value already on the definition stays.
                        if (XMLUtil.GetAttributeAsBool(child, MenuSettings_UserExtended, out bool value))
                        {
                            item.UserExtended = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses one layout file. The three out dictionaries are always new and non-null, and they
        /// stay empty when the file has no interfacedefinitions root. Command definitions are
        /// merged into the dictionary passed in.
        /// </summary>
        private void ReadMenuSettingsContent(string fileName, Dictionary<string, ToolbarItem> commandDefinitions, 
            out Dictionary<string, ToolbarSet> toolbarSets, out Dictionary<string, ToolbarPage> toolbarPages, out Dictionary<string, MenuSet> menuSets)
        {
            toolbarSets = new Dictionary<string, ToolbarSet>();
            toolbarPages = new Dictionary<string, ToolbarPage>();
            menuSets = new Dictionary<string, MenuSet>();
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);

            XmlNode interfaceDefinitionsNode = XMLUtil.GetChildNode(doc, MenuSettings_UIdef);
            if (interfaceDefinitionsNode == null)
            {
                return;
            }

            // Command definitions are read before sets and pages, so HandleGlobalAttributeFromItem
            // sees this file's definitions while parsing their items.
            ReadCommandDefs(interfaceDefinitionsNode, commandDefinitions);
            ReadToolbarSets(interfaceDefinitionsNode, out toolbarSets);
            ReadToolbarPages(interfaceDefinitionsNode, out toolbarPages);
            ReadMenuSets(interfaceDefinitionsNode, out menuSets);

            // Link items are read from the same root, so each file that is parsed also feeds
            // LinkItemManager.
            LinkItemManager.Instance?.ReadLinkItems(interfaceDefinitionsNode);
        }

        /// <summary>
        /// Reads the CommandDefinitions section. Each element becomes a definition named after the
        /// element, with optional ImageSrc, dynamic-visual and can-be-shown checks, Hidden and
        /// Extended attributes.
        /// </summary>
        private void ReadCommandDefs(XmlNode uiNode, Dictionary<string, ToolbarItem> commandDefinitions)
        {
            if (uiNode == null)
            {
                return;
            }
            XmlNode commandDefsNode = XMLUtil.GetChildNode(uiNode, MenuSettings_CommandDefs);
            if (commandDefsNode != null)
            {
                foreach (XmlNode child in commandDefsNode.ChildNodes)
                {
                    if (child != null && child.NodeType == XmlNodeType.Element && child.NodeType != XmlNodeType.Comment)
                    {
                        ToolbarItem item = new ToolbarItem()
                        {
                            CommandName = XMLUtil.GetName(child)
                        };
                        if (XMLUtil.GetAttribute(child, MenuSettings_ImgSrc, out string attribVal))
                        {
                            item.ImageSrc = attribVal;
                        }
                        if (XMLUtil.GetAttributeAsBool(child, MenuSettings_CheckVis, out bool attribBool))
                        {
                            item.CheckDynamicVisuals = attribBool;
                        }
                        if (XMLUtil.GetAttributeAsBool(child, MenuSettings_CheckShown, out attribBool))
                        {
                            item.CheckCanBeShown = attribBool;
                        }
                        if (XMLUtil.GetAttributeAsBool(child, MenuSettings_Hidden, out attribBool))
                        {
                            item.Hidden = attribBool;
                        }
                        if (XMLUtil.GetAttributeAsBool(child, MenuSettings_Extended, out attribBool))
                        {
                            item.ExtendedValue = attribBool;
                        }

                        // For a command already defined, for example by the base file when this is
                        // the overlay, all five attributes are overwritten. Attributes this file
                        // omits take the new ToolbarItem's defaults. UserExtended is not touched.
                        if (commandDefinitions.TryGetValue(item.CommandName, out ToolbarItem existing))
                        {
                            existing.CheckCanBeShown = item.CheckCanBeShown;
                            existing.CheckDynamicVisuals = item.CheckDynamicVisuals;
                            existing.ImageSrc = item.ImageSrc;
                            existing.Hidden = item.Hidden;
                            existing.ExtendedValue = item.ExtendedValue;
                        }
                        else
                        {
                            commandDefinitions.Add(item.CommandName, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses toolbar sets. The structure is set element, then row elements, then either a
        /// group element holding item elements, or an item element directly. Sets with no child
        /// nodes are skipped, and every row element becomes a ToolbarSetRow, even an empty one.
        /// Items get only Hidden and Extended here; the other attributes come later from
        /// TransferAttribs.
        /// </summary>
        private void ReadToolbarSets(XmlNode uiNode, out Dictionary<string, ToolbarSet> toolbarSets)
        {
            toolbarSets = new Dictionary<string, ToolbarSet>();
            if (uiNode == null)
            {
                return;
            }
            XmlNode toolbarSetsNode = XMLUtil.GetChildNode(uiNode, MenuSettings_ToolbarSets);
            if (toolbarSetsNode != null)
            {
                foreach (XmlNode child in toolbarSetsNode.ChildNodes)
                {
                    if (child == null || child.NodeType != XmlNodeType.Element || 
                        child.NodeType == XmlNodeType.Comment || !child.HasChildNodes)
                    {
                        continue;
                    }

                    string id = XMLUtil.GetName(child);
                    ToolbarSet set = new ToolbarSet()
                    {
                        ID = id
                    };

                    foreach (XmlNode rowItem in child.ChildNodes)
                    {
                        if (rowItem == null || rowItem.NodeType != XmlNodeType.Element ||
                            rowItem.NodeType == XmlNodeType.Comment)
                        {
                            continue;
                        }

                        ToolbarSetRow row = new ToolbarSetRow();
                        foreach (XmlNode rowsubItem in rowItem.ChildNodes)
                        {
                            if (rowsubItem == null || rowsubItem.NodeType != XmlNodeType.Element ||
                            rowsubItem.NodeType == XmlNodeType.Comment)
                            {
                                continue;
                            }

                            // HasChildNodes also counts text and comment nodes, so any element
                            // with content inside a row is read as a group, and all its item
                            // elements go into one ToolbarRow.
                            if (rowsubItem.HasChildNodes)
                            {
                                string rowItemName = XMLUtil.GetName(rowsubItem);
                                // The label is assigned whether or not the attribute was found.
                                XMLUtil.GetAttribute(rowsubItem, MenuSettings_Label, out string rowItemLabel);
                                bool? useAdditionalToolbarValue = null;
                                if (XMLUtil.GetAttributeAsBool(rowsubItem, MenuSettings_UseAdditionalToolbar, out bool attribVal))
                                {
                                    useAdditionalToolbarValue = attribVal;
                                }
                                ToolbarGroup group = new ToolbarGroup()
                                {
                                    ID = rowItemName,
                                    Label = rowItemLabel,
                                    UseAdditionalToolbarValue = useAdditionalToolbarValue
                                };
                                ToolbarRow tRow = new ToolbarRow();
                                foreach (XmlNode toolbarItem in rowsubItem.ChildNodes)
                                {
                                    if (toolbarItem == null || toolbarItem.NodeType != XmlNodeType.Element ||
                                        toolbarItem.NodeType == XmlNodeType.Comment)
                                    {
                                        continue;
                                    }

                                    string itemName = XMLUtil.GetName(toolbarItem);
                                    // A separator inside a group becomes a ToolbarSeparator in the
                                    // group's row instead of an item.
                                    if (StringUtil.EqualsNonCaseSensitive(MenuSettings_Separator, itemName))
                                    {
                                        tRow.Items.Add(new ToolbarSeparator());
                                        continue;
                                    }

                                    ToolbarItem tbItem = new ToolbarItem()
                                    {
                                        CommandName = itemName
                                    };

                                    if (XMLUtil.GetAttributeAsBool(toolbarItem, MenuSettings_Hidden, out bool attribBool))
                                    {
                                        tbItem.Hidden = attribBool;
                                    }
                                    
                                    if (XMLUtil.GetAttributeAsBool(toolbarItem, MenuSettings_Extended, out bool attribExBool))
                                    {
                                        tbItem.ExtendedValue = attribExBool;
                                    }
                                    // Each parsed item also ensures a command definition exists,
                                    // and pushes its own Extended value into that definition.
                                    HandleGlobalAttributeFromItem(itemName, tbItem);
                                    tRow.Items.Add(tbItem);
                                }
                                group.Rows.Add(tRow);
                                row.Items.Add(group);
                                continue;
                            }

                            // A leaf element in a row is either a separator or a single item
                            // placed directly in the row.
                            string itemName1 = XMLUtil.GetName(rowsubItem);
                            if (StringUtil.EqualsNonCaseSensitive(MenuSettings_Separator, itemName1))
                            {
                                row.Items.Add(new ToolbarSeparator());
                                continue;
                            }

                            ToolbarItem tbItem1 = new ToolbarItem()
                            {
                                CommandName = itemName1
                            };

                            if (XMLUtil.GetAttributeAsBool(rowsubItem, MenuSettings_Hidden, out bool attribBool1))
                            {
                                tbItem1.Hidden = attribBool1;
                            }
                            if (XMLUtil.GetAttributeAsBool(rowsubItem, MenuSettings_Extended, out bool attribExBool1))
                            {
                                tbItem1.ExtendedValue = attribExBool1;
                            }
                            HandleGlobalAttributeFromItem(itemName1, tbItem1);

                            row.Items.Add(tbItem1);
                        }

                        set.Items.Add(row);
                    }

                    toolbarSets.Add(id, set);
                }
            }
        }

        /// <summary>
        /// Parses toolbar pages. The structure is page element, then group elements, then row
        /// elements, then item elements. Pages, groups and rows with no child nodes are skipped.
        /// Items get Hidden, ImageSrc and Extended. Separator names get no special handling here,
        /// so every item element becomes a ToolbarItem.
        /// </summary>
        private void ReadToolbarPages(XmlNode uiNode, out Dictionary<string, ToolbarPage> toolbarPages)
        {
            toolbarPages = new Dictionary<string, ToolbarPage>();
            if (uiNode == null)
            {
                return;
            }
            XmlNode toolbarPagesNode = XMLUtil.GetChildNode(uiNode, MenuSettings_ToolbarPages);
            if (toolbarPagesNode != null)
            {
                foreach (XmlNode child in toolbarPagesNode.ChildNodes)
                {
                    if (child == null || child.NodeType != XmlNodeType.Element ||
                        child.NodeType == XmlNodeType.Comment || !child.HasChildNodes)
                    {
                        continue;
                    }

                    string id = XMLUtil.GetName(child);
                    ToolbarPage page = new ToolbarPage()
                    {
                        ID = id
                    };
                    foreach (XmlNode pageChild in child.ChildNodes)
                    {
                        if (pageChild == null || pageChild.NodeType != XmlNodeType.Element ||
                        pageChild.NodeType == XmlNodeType.Comment || !pageChild.HasChildNodes)
                        {
                            continue;
                        }

                        string itemName = XMLUtil.GetName(pageChild);
                        XMLUtil.GetAttribute(pageChild, MenuSettings_Label, out string itemLabel);
                        bool? useAdditionalToolbarValue = null;
                        if (XMLUtil.GetAttributeAsBool(pageChild, MenuSettings_UseAdditionalToolbar, out bool attribVal))
                        {
                            useAdditionalToolbarValue = attribVal;
                        }
                        ToolbarGroup group = new ToolbarGroup()
                        {
                            ID = itemName,
                            Label = itemLabel,
                            UseAdditionalToolbarValue = useAdditionalToolbarValue
                        };
                        foreach(XmlNode groupItem in pageChild.ChildNodes)
                        {
                            if (groupItem == null || groupItem.NodeType != XmlNodeType.Element ||
                            groupItem.NodeType == XmlNodeType.Comment || !groupItem.HasChildNodes)
                            {
                                continue;
                            }

                            ToolbarRow row = new ToolbarRow();

                            foreach (XmlNode toolbarItem in groupItem.ChildNodes)
                            {
                                if (toolbarItem == null || toolbarItem.NodeType != XmlNodeType.Element ||
                                    toolbarItem.NodeType == XmlNodeType.Comment)
                                {
                                    continue;
                                }
                                ToolbarItem tbItem = new ToolbarItem()
                                {
                                    CommandName = XMLUtil.GetName(toolbarItem)
                                };
                                if (XMLUtil.GetAttributeAsBool(toolbarItem, MenuSettings_Hidden, out bool attribBool))
                                {
                                    tbItem.Hidden = attribBool;
                                }
                                if (XMLUtil.GetAttribute(toolbarItem, MenuSettings_ImgSrc, out string attribVal1))
                                {
                                    tbItem.ImageSrc = attribVal1;
                                }

                                if (XMLUtil.GetAttributeAsBool(toolbarItem, MenuSettings_Extended, out bool attribExBool))
                                {
                                    tbItem.ExtendedValue = attribExBool;
                                }
                                // Every page item is registered with or pushed into the command
                                // definitions, the same way as items in toolbar sets.
                                HandleGlobalAttributeFromItem(tbItem.CommandName, tbItem);
                                row.Items.Add(tbItem);
                            }

                            group.Rows.Add(row);
                        }

                        page.Groups.Add(group);
                    }

                    toolbarPages.Add(id, page);
                }
            }
        }

        /// <summary>
        /// Parses menu sets. Each set element with child nodes becomes a MenuSet, with
        /// HideOnDisabled and FirstGroupLevelOpened flags and a recursive item tree.
        /// </summary>
        private void ReadMenuSets(XmlNode uiNode, out Dictionary<string, MenuSet> menuSets)
        {
            menuSets = new Dictionary<string, MenuSet>();
            if (uiNode == null)
            {
                return;
            }
            XmlNode menuSetsNode = XMLUtil.GetChildNode(uiNode, MenuSettings_MenuSets);
            if (menuSetsNode != null)
            {
                foreach (XmlNode child in menuSetsNode.ChildNodes)
                {
                    if (child == null || child.NodeType != XmlNodeType.Element ||
                        child.NodeType == XmlNodeType.Comment || !child.HasChildNodes)
                    {
                        continue;
                    }
                    string id = XMLUtil.GetName(child);
                    bool hideOnDisabled = false;
                    bool firstGroupLevelOpened = false;
                    // The return values are ignored, and the flags take whatever
                    // GetAttributeAsBool puts in its out parameter.
                    XMLUtil.GetAttributeAsBool(child, MenuSettings_HideOnDisabled, out hideOnDisabled);
                    XMLUtil.GetAttributeAsBool(child, MenuSettings_FirstGroupLevelOpened, out firstGroupLevelOpened);

                    MenuSet set = new MenuSet()
                    {
                        ID = id,
                        HideOnDisabled = hideOnDisabled,
                        FirstGroupLevelOpened = firstGroupLevelOpened
                    };
                    ReadMenuItems(child, set.Items);
                    menuSets.Add(id, set);
                }
            }
        }

        /// <summary>
        /// Recursively fills a menu list. An element with child nodes becomes a MenuGroup whose
        /// children are read into its own list, with no depth limit. A leaf becomes a MenuSeparator
        /// or a MenuItem with optional Hidden, ImageSrc, dynamic-visual check and choice flag.
        /// </summary>
        private void ReadMenuItems(XmlNode node, List<object> collection)
        {
            if (node == null)
            {
                return;
            }

            foreach (XmlNode child in node.ChildNodes)
            {
                if (child == null || child.NodeType != XmlNodeType.Element || child.NodeType == XmlNodeType.Comment)
                {
                    continue;
                }

                if (child.HasChildNodes)
                {
                    string id = XMLUtil.GetName(child);
                    // Label and image source are assigned whether or not the attributes are
                    // present.
                    XMLUtil.GetAttribute(child, MenuSettings_Label, out string label);
                    XMLUtil.GetAttribute(child, MenuSettings_ImgSrc, out string imgSrc);
                    MenuGroup menuGroup = new MenuGroup()
                    {
                        ID = id,
                        Label = label,
                        ImageSrc = imgSrc
                    };
                    if (XMLUtil.GetAttributeAsBool(child, MenuSettings_Hidden, out bool attribBool))
                    {
                        menuGroup.Hidden = attribBool;
                    }
                    if (XMLUtil.GetAttributeAsBool(child, MenuSettings_HideOnDisabled, out bool attribBool1))
                    {
                        menuGroup.HideOnDisabled = attribBool1;
                    }

                    ReadMenuItems(child, menuGroup.Items);
                    collection.Add(menuGroup);
                }
                else
                {
                    string itemName = XMLUtil.GetName(child);
                    if (StringUtil.EqualsNonCaseSensitive(MenuSettings_Separator, itemName))
                    {
                        collection.Add(new MenuSeparator());
                        continue;
                    }

                    MenuItem menuItem = new MenuItem()
                    {
                        CommandName = itemName
                    };
                    if (XMLUtil.GetAttributeAsBool(child, MenuSettings_Hidden, out bool attribBool))
                    {
                        menuItem.Hidden = attribBool;
                    }
                    if (XMLUtil.GetAttribute(child, MenuSettings_ImgSrc, out string imgSrc))
                    {
                        menuItem.ImageSrc = imgSrc;
                    }

                    if (XMLUtil.GetAttributeAsBool(child, MenuSettings_CheckVis, out bool attribBool1))
                    {
                        menuItem.CheckDynamicVisuals = attribBool1;
                    }
                    if (XMLUtil.GetAttributeAsBool(child, MenuSettings_IsChoiceItem, out bool attribBool2))
                    {
                        menuItem.IsChoiceItem = attribBool2;
                    }
                    collection.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Keeps command definitions in step with the items parsed from sets and pages. An unknown
        /// command gets a definition copied from the item. For a known command, only an Extended
        /// value set on the item is pushed into the definition. Example: the definition says
        /// Extended false and a toolbar item says Extended true; the definition becomes true, and
        /// TransferAttribs later copies true back onto every item that resolves to it.
        /// </summary>
        private void HandleGlobalAttributeFromItem(string itemName, ToolbarItem toolbarItem)
        {
            if (toolbarItem == null)
            {
                return;
            }
            if (CommandDefinitions.TryGetValue(itemName, out ToolbarItem refItem))
            {
                if (toolbarItem.ExtendedValue.HasValue)
                {
                    refItem.ExtendedValue = toolbarItem.ExtendedValue.Value;
                }
            }
            else
            {
                ToolbarItem item = new ToolbarItem()
                {
                    CommandName = itemName,
                    CheckCanBeShown = toolbarItem.CheckCanBeShown,
                    CheckDynamicVisuals = toolbarItem.CheckDynamicVisuals,
                    ExtendedValue = toolbarItem.ExtendedValue != null ? toolbarItem.ExtendedValue : null,
                    ImageSrc = toolbarItem.ImageSrc
                };
                CommandDefinitions.Add(itemName, item);
            }
        }

        /// <summary>
        /// Walks every toolbar set item (items directly in rows, and items in the rows of groups
        /// inside rows), every toolbar page item and every menu entry. Each one receives attributes
        /// from its resolved command definition. Command types come from the command builder's
        /// registry. The resolution cache lives only for this pass. Finally the merged definitions
        /// are handed to LinkItemManager.
        /// </summary>
        private void TransferAttribs()
        {
            if (CommandDefinitions == null)
            {
                return;
            }
            Dictionary<string, Type> commandTypes = fmInterfaceBase.Commands.CommandEntryBuilder.Instance.CommandTypes;
            // Maps a command name to its resolved definition, or to null when none qualified, so
            // each name is resolved at most once per pass.
            Dictionary<string, ToolbarItem> cmdDefItems = new Dictionary<string, ToolbarItem>();
            if (ToolbarSets != null)
            {
                foreach (ToolbarSet set in ToolbarSets.Values)
                {
                    if (set == null || set.Items == null)
                    {
                        continue;
                    }
                    foreach (object item in set.Items)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        if (item is ToolbarSetRow row)
                        {
                            foreach (object rowItem in row.Items)
                            {
                                if (rowItem == null)
                                {
                                    continue;
                                }

                                if (rowItem is ToolbarItem toolbarItem)
                                {
                                    HandleToolbarItemAttributes(toolbarItem, commandTypes, cmdDefItems);
                                }
                                else if (rowItem is ToolbarGroup group)
                                {
                                    foreach (ToolbarRow groupRow in group.Rows)
                                    {
                                        if (groupRow == null || groupRow.Items == null)
                                        {
                                            continue;
                                        }
                                        foreach (ToolbarItem groupRowItem in groupRow.Items)
                                        {
                                            if (groupRowItem == null)
                                            {
                                                continue;
                                            }
                                            HandleToolbarItemAttributes(groupRowItem, commandTypes, cmdDefItems);
                                        }
                                    }
                                }
                            }
                        }
                        else if (item is ToolbarItem toolbarItem)
                        {
                            HandleToolbarItemAttributes(toolbarItem, commandTypes, cmdDefItems);
                        }
                    }
                }
            }
            if (ToolbarPages != null)
            {
                foreach (ToolbarPage page in ToolbarPages.Values)
                {
                    if (page == null || page.Groups == null)
                    {
                        continue;
                    }
                    foreach (ToolbarGroup group in page.Groups)
                    {
                        if (group == null || group.Rows == null)
                        {
                            continue;
                        }
                        foreach (ToolbarRow groupRow in group.Rows)
                        {
                            if (groupRow == null || groupRow.Items == null)
                            {
                                continue;
                            }
                            foreach (ToolbarItem groupRowItem in groupRow.Items)
                            {
                                if (groupRowItem == null)
                                {
                                    continue;
                                }
                                HandleToolbarItemAttributes(groupRowItem, commandTypes, cmdDefItems);
                            }
                        }
                    }
                }
            }

            if (MenuSets != null)
            {
                foreach (MenuSet set in MenuSets.Values)
                {
                    if (set == null || set.Items == null)
                    {
                        continue;
                    }
                    foreach (object menuItem in set.Items)
                    {
                        if (menuItem == null)
                        {
                            continue;
                        }
                        HandleMenuItemAttributes(menuItem, commandTypes, cmdDefItems);
                    }
                }
            }
            LinkItemManager.Instance?.HandleCommandDefinitions(CommandDefinitions);
        }

        /// <summary>
        /// Resolves the definition for a toolbar item and copies its attributes onto it. If the
        /// command has no registered type, nothing happens and nothing is cached. Otherwise the
        /// first definition in dictionary enumeration order whose registered type satisfies
        /// CommonUtil.IsFromBaseType against the item's type is used, and that result is cached,
        /// even when it is null.
        /// </summary>
        private void HandleToolbarItemAttributes(ToolbarItem item, Dictionary<string, Type> refTypes, Dictionary<string, ToolbarItem> cmdDefItems)
        {
            if (item == null)
            {
                return;
            }

            string cmdName = item.CommandName;
            if (!cmdDefItems.TryGetValue(cmdName, out ToolbarItem cmdDefItem))
            {
                if (!refTypes.TryGetValue(cmdName, out Type itemType) || itemType == null)
                {
                    return;
                }
                foreach (ToolbarItem cmdDef in CommandDefinitions.Values)
                {
                    if (cmdDef == null)
                    {
                        continue;
                    }
                    if (!refTypes.TryGetValue(cmdDef.CommandName, out Type refType) || refType == null)
                    {
                        continue;
                    }
                    if (CommonUtil.IsFromBaseType(refType, itemType))
                    {
                        cmdDefItem = cmdDef;
                        break;
                    }
                }
                cmdDefItems.Add(cmdName, cmdDefItem);
            }

            if (cmdDefItem == null)
            {
                return;
            }

            // The check flags always follow the definition. ImageSrc is copied only when
            // non-empty, Hidden only when true, and the extended values only when the definition
            // has one, so item-level values survive wherever the definition is silent.
            item.CheckCanBeShown = cmdDefItem.CheckCanBeShown;
            item.CheckDynamicVisuals = cmdDefItem.CheckDynamicVisuals;
            if (!string.IsNullOrEmpty(cmdDefItem.ImageSrc))
            {
                item.ImageSrc = cmdDefItem.ImageSrc;
            }
            if (cmdDefItem.Hidden)
            {
                item.Hidden = cmdDefItem.Hidden;
            }
            if (cmdDefItem.ExtendedValue.HasValue)
            {
                item.ExtendedValue = cmdDefItem.ExtendedValue;
            }
            if (cmdDefItem.UserExtended.HasValue)
            {
                item.UserExtended = cmdDefItem.UserExtended;
            }
        }

        /// <summary>
        /// Menu counterpart of HandleToolbarItemAttributes, sharing the same resolution cache.
        /// Groups are walked recursively, and separators and other entries are ignored. Menu items
        /// receive only the dynamic-visual check, a non-empty ImageSrc, and Hidden when it is true;
        /// can-be-shown and the extended values are not applied.
        /// </summary>
        private void HandleMenuItemAttributes(object obj, Dictionary<string, Type> refTypes, Dictionary<string, ToolbarItem> cmdDefItems)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is MenuGroup group)
            {
                foreach (object groupItem in group.Items)
                {
                    if (groupItem == null)
                    {
                        continue;
                    }
                    HandleMenuItemAttributes(groupItem, refTypes, cmdDefItems);
                }
            }
            else if (obj is MenuItem item)
            {

                string cmdName = item.CommandName;
                if (!cmdDefItems.TryGetValue(cmdName, out ToolbarItem cmdDefItem))
                {
                    if (!refTypes.TryGetValue(cmdName, out Type itemType) || itemType == null)
                    {
                        return;
                    }
                    foreach (ToolbarItem cmdDef in CommandDefinitions.Values)
                    {
                        if (cmdDef == null)
                        {
                            continue;
                        }
                        if (!refTypes.TryGetValue(cmdDef.CommandName, out Type refType) || refType == null)
                        {
                            continue;
                        }
                        if (CommonUtil.IsFromBaseType(refType, itemType))
                        {
                            cmdDefItem = cmdDef;
                            break;
                        }
                    }
                    cmdDefItems.Add(cmdName, cmdDefItem);
                }

                if (cmdDefItem == null)
                {
                    return;
                }

                item.CheckDynamicVisuals = cmdDefItem.CheckDynamicVisuals;
                if (!string.IsNullOrEmpty(cmdDefItem.ImageSrc))
                {
                    item.ImageSrc = cmdDefItem.ImageSrc;
                }
                if (cmdDefItem.Hidden)
                {
                    item.Hidden = cmdDefItem.Hidden;
                }
            }
        }

        /// <summary>
        /// Writes every command definition whose UserExtended has a value to the per-user file, in
        /// the layout ReadUserMenuSettingsContent reads: an interfacedefinitions root, a
        /// CommandDefinitions element, and one element per command carrying UserExtended as "true"
        /// or "false". Does nothing before ReadMenuSettings has run. Any failure is shown in an
        /// error box.
        /// </summary>
        public void SaveUserSettings()
        {
            if (!mMenuSettingsRead)
            {
                return;
            }
            try
            {
                XmlDocument document = new XmlDocument();
                XmlDeclaration xmldecl = document.CreateXmlDeclaration("1.0", "utf-8", null);
                document.AppendChild(xmldecl);
                XmlElement root = document.CreateElement(MenuSettings_UIdef);
                document.AppendChild(root);
                XmlElement commandDefs = document.CreateElement(MenuSettings_CommandDefs);
                if (CommandDefinitions != null)
                {
                    foreach (ToolbarItem commandDef in CommandDefinitions.Values)
                    {
                        // A null value means the user's choice matches the configured Extended
                        // value, so the command is left out, and an earlier override disappears
                        // from the file.
                        if (!commandDef.UserExtended.HasValue)
                        {
                            continue;
                        }

                        // The command name becomes the element name, so a name that is not a valid
                        // XML name makes CreateElement throw, and the catch below reports it.
                        XmlElement def = document.CreateElement(commandDef.CommandName);
                        XmlAttribute userExtended = document.CreateAttribute(MenuSettings_UserExtended);
                        userExtended.Value = commandDef.UserExtended.Value ? "true" : "false";
                        def.Attributes.Append(userExtended);
                        commandDefs.AppendChild(def);
                    }
                }
                root.AppendChild(commandDefs);
                // The folder is created when it is missing. The file is written whole each time,
                // replacing any earlier content.
                string settingsPath = hyperDENT.GetUserSettingsFolder();
                if (!Directory.Exists(settingsPath))
                {
                    Directory.CreateDirectory(settingsPath);
                }

                string overlay = Sylenix.AppBase.Application.Instance?.Overlay;
                string fullSettingsFilePath = !string.IsNullOrEmpty(overlay)
                    ? Path.Combine(settingsPath, string.Format("{0}_{1}", overlay, MenuUserSettings_File))
                    : Path.Combine(settingsPath, MenuUserSettings_File);
                document.Save(fullSettingsFilePath);
            }
            catch (Exception ex)
            {
                InformationBox.Show(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }
        #endregion

        #region internal methods
        /// <summary>
        /// Detaches OnUserExtendedChanged from every cached ToolbarGroupBox so that the boxes no
        /// longer call into this instance. The caches and parsed data are left in place.
        /// </summary>
        public void Destroy()
        {
            if (ToolbarPageElements != null)
            {
                foreach (List<UIElement> elements in ToolbarPageElements.Values.WhereNotNull())
                {
                    foreach (UIElement elem in elements.WhereNotNull())
                    {
                        if (elem is ToolbarGroupBox group)
                        {
                            group.UserExtendedChanged -= OnUserExtendedChanged;
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
