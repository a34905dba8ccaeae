/*
 * Specializes a list-box-button property editor for choosing tools. List_Init_Custom turns on
 * icons and a filter panel with a tool-type selector filled from FilterOperations. A filter change
 * calls InternUpdateItemList, which makes GetProfileList reload the cached Tools list, filtered by
 * type when the chosen filter value parses as an integer, and rebuild the items. Detail text and
 * icons look up a tool by using the item's IntegerID as an index into Tools, so item numbering
 * must follow that list's order. Opening an item shows the tool settings dialog, then rebuilds the
 * list and raises the static ToolsChanged event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Drawing;

using InfoBox;

using Sylenix.Dental;

using landaRex;

using fmInterfaceBase;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.External.Components.PropertyGrid.EggHeadCafe;
using fmInterfaceBase.AppLogic;

using fmHyperDent.Settings.Dialogs;
using fmHyperDent.AppLogic;

namespace fmHyperDent
{
    public sealed class UIToolListBoxButtonControlEditor : UIListBoxButtonControlEditor
    {
        public delegate void ToolsChangedHandler(object sender);
        /// <summary>
        /// Static, so every subscriber is notified whenever any instance edits tools through the
        /// settings dialog.
        /// </summary>
        public static event ToolsChangedHandler ToolsChanged;

        private FilterOperations filterOperations = null;
        /// <summary>
        /// Entries shown in the tool-type filter, each with a label and a value.
        /// </summary>
        private EnumItem[] mToolTypes = null;

        private ToolSet mToolSet = null;
        /// <summary>
        /// Loads all tools of the current model on first access and sorts them with Array.Sort; if
        /// GetAll returns null the cache stays empty and the next access tries again.
        /// </summary>
        private List<Tool> Tools
        {
            get 
            {
                if (mTools == null)
                {
                    if (mToolSet == null)
                    {
                        mToolSet = new ToolSet();
                    }
                    Tool[] ts = mToolSet.GetAll(Globals.GetCommandContext()?.Model);
                    if (ts != null)
                    {
                        Array.Sort<Tool>(ts);
                        mTools = new List<Tool>(ts);
                    }
                }
                return this.mTools; 
            }
        }
        private List<Tool> mTools = null;
        /// <summary>
        /// Clears the cache so the next Tools access reloads all tools.
        /// </summary>
        private void InvalidateTools()
        {
            mTools = null;
        }

        /// <summary>
        /// Loads only tools of the given type right away and replaces the cache with them in sorted
        /// order.
        /// </summary>
        private void InvalidateTools(int toolTypeId)
        {
            if (mToolSet == null)
            {
                mToolSet = new ToolSet();
            }
            Tool[] ts = mToolSet.GetAll(Globals.GetCommandContext()?.Model, toolTypeId);
            if (ts != null)
            {
                Array.Sort<Tool>(ts);
                mTools = new List<Tool>(ts);
            }
        }

        private bool mHasBeenDisposed = false;

        public UIToolListBoxButtonControlEditor()
                                : base()
        {
            return;
        }
        protected override void List_Init_Custom()
        {
            if (mListBoxButtonControl == null)
                return;

            InitializeFilterPanel();
            // Icons are drawn at the standard list size, and OnGetIcon resizes each tool icon to
            // the same size.
            int iconSize = Globals.StandardListIconSize;
            mListBoxButtonControl.ProfileOLV_HasIcons = true;
            mListBoxButtonControl.ProfileOLV_IconSize = new Size(iconSize, iconSize);
            mListBoxButtonControl.GetIconEvent += OnGetIcon;
        }

        private void InitializeFilterPanel()
        {
            if (mListBoxButtonControl == null)
                return;

            mListBoxButtonControl.ShowFilterPanel = true;
            if (mListBoxButtonControl.FilterPanel != null)
            {
                InitializeFilter();
                mListBoxButtonControl.FilterPanel.FilterValuesUpdatedEvent += OnFilterValuesUpdated;
            }
        }

        private void InitializeFilter()
        {
            if (mListBoxButtonControl == null)
                return;

            try
            {
                // Without a model no filter is built and the list is filled unfiltered.
                if (Globals.GetApplicationForm().Model == null)
                    return;

                filterOperations = new FilterOperations();

                filterOperations.InitializeToolTypes();

                mToolTypes = filterOperations.GetToolTypes();
                mListBoxButtonControl.FilterPanel.ClearFilter();

                string noEntryString = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
                ArrayList toolTypes = new ArrayList();

                // The first entry carries an empty value, which later fails integer parsing and so
                // means no type filter.
                toolTypes.Add(new PropertyGridPanelFiltering.enumItem(noEntryString, "", true));

                if (mToolTypes != null)
                {
                    foreach (EnumItem et in mToolTypes)
                    {
                        if (et == null)
                            continue;

                        toolTypes.Add(new PropertyGridPanelFiltering.enumItem(et.Label.GetString(), et.Value.ToString(), true));
                    }
                }
                // The filter is keyed by the translated "Tool type" label, which GetProfileList
                // uses again to read the selection.
                mListBoxButtonControl.FilterPanel.AddFilter(toolTypes, MultiLanguageUtil.TranslateStringID("Tool_type", "Tool type"), noEntryString, false);
                mListBoxButtonControl.SetFilterPanelHeight();
            }
            catch (Exception exp)
            {
                // After reporting the error the list is still filled, so the editor stays usable
                // without a filter.
                Globals.ShowMessageBox(exp.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error);
                InternUpdateItemList();
            }
        }
        private int OnFilterValuesUpdated()
        {
            InternUpdateItemList();
            // Returns the new item count to the filter panel, or 0 when there is no control.
            return mListBoxButtonControl?.ItemCount ?? 0;
        }
        protected override void mListBoxButtonControl_ViewCustomItemEvent(CustomItem selected, Control parentCtrl)
        {
            using (ToolSettingsDialog dlg = new ToolSettingsDialog())
            {
                using (Globals.SetFormIcon(dlg, "ShowToolSettingsDialog"))
                {
                    // The dialog opens on the tool whose name matches the item's trimmed text.
                    dlg.SelectTool(selected.ToString().Trim());
                    dlg.FormBorderStyle = FormBorderStyle.Fixed3D;

                    // The dialog position is restored and saved under the key
                    // "toolSettingsDialog".
                    DialogUtil.InitDialogPosition("toolSettingsDialog", dlg, dlg.Top, dlg.Left);
                    DialogUtil.ShowModalDialog(dlg, parentCtrl);
                    DialogUtil.SaveDialogPosition("toolSettingsDialog", dlg);
                    // The settings may have changed the tools, so the list is rebuilt before
                    // listeners are told.
                    InternUpdateItemList();
                    if (ToolsChanged != null)
                        ToolsChanged(this);
                }
            }
        }
        protected override string mListBoxButtonControl_GetCustomItemDataEvent(CustomItem selected)
        {
            // The blank placeholder item yields no detail text.
            if (selected == null || selected.ToString().Trim() == "")
                return "";

            string itemData = "";

            if (Tools != null && Tools.Count > selected.IntegerID)
            {
                Tool tool = Tools[selected.IntegerID];
                int toolNumber = (int)tool.GetValue("number");
                double toolDia = (double)tool.GetValue("diameter");

                // The text is the tool number, a line break, then the diameter with its unit;
                // number 5 and diameter 6 give "5\r\n6 mm".
                itemData += toolNumber.ToString() + "\r\n";
                itemData += toolDia.ToString() + " " + MultiLanguageUtil.TranslateStringID("Math_Millimeter_Short", "mm");
            }
            return itemData;
        }
        protected override CustomItemList GetProfileList(CustomItem selected)
        {
            if (mListBoxButtonControl == null)
                return null;

            string noEntryString = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

            bool canConvert = true;
            // A type value such as "3" parses to 3 and loads only that type; the "none" entry's
            // empty value fails parsing and loads all tools.
            string selectedValue = mListBoxButtonControl.FilterPanel.GetSelectedIDFromEnum(MultiLanguageUtil.TranslateStringID("Tool_type", "Tool type"), ref canConvert);
            int selectedValueEnum = -1;
            if(canConvert && int.TryParse(selectedValue, out selectedValueEnum))
                InvalidateTools(selectedValueEnum);
            else
                InvalidateTools();

            int sequenceNo = 0;

            if (selected == null)
                selected = mListBoxButtonControl.GetSelectedItem();

            CustomItemList itemList = new CustomItemList();
            // The blank placeholder is marked selected when there is no current selection.
            itemList.Items.Add(new CustomItem(sequenceNo, "  ", selected == null));
            // Tool items number from 0 in Tools order, so for tools A and B the items are blank
            // (0), A (0), B (1), and the placeholder shares ID 0 with the first tool.
            foreach (Tool tool in Tools ?? new List<Tool>())
            {
                if (tool == null)
                    continue;

                // An item is marked selected when the tool name equals the selected item's trimmed
                // text.
                itemList.Items.Add(new CustomItem(sequenceNo, tool.Name, selected != null && tool.Name == selected.ToString().Trim()));
                sequenceNo++;
            }

            if (mListBoxButtonControl.FilterPanel != null && itemList != null && itemList.Items != null)
                mListBoxButtonControl.FilterPanel.SetItemCount(itemList.Items.Count);

            return itemList;
        }
        private void InternUpdateItemList()
        {
            mListBoxButtonControl?.InsertData(null, GetProfileList(null));
        }
        private Image OnGetIcon(CustomItem cItem)
        {
            if (cItem == null)
                return null;
            // The blank-description check excludes the placeholder, whose IntegerID 0 would
            // otherwise return the first tool's icon.
            if (Tools != null && cItem.Description.Trim() != string.Empty && cItem.IntegerID >= 0 && cItem.IntegerID < Tools.Count)
            {
                Tool tool = Tools[cItem.IntegerID];
                return GraphicsUtil.ResizeImage(ImageOperations.GetToolIcon(tool), Globals.StandardListIconSize, Globals.StandardListIconSize);
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated call returns early, skipping base.Dispose as well.
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                // Handlers attached in List_Init_Custom and InitializeFilterPanel are detached
                // before the base disposes the control.
                if(mListBoxButtonControl != null)
                {
                    mListBoxButtonControl.GetIconEvent -= OnGetIcon;
                    if(mListBoxButtonControl.FilterPanel != null)
                    {
                        mListBoxButtonControl.FilterPanel.FilterValuesUpdatedEvent -= OnFilterValuesUpdated;
                    }
                }
            }

            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }
    }
}
