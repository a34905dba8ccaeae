/*
 * Provides a property-grid list panel for tool magazines and turns on print and export. Either
 * action collects the selected list items, converts each item's property set into a ToolMagazine,
 * and passes the non-null results to a print or export command run through the CommandHandler
 * singleton. Conversion takes the magazine name from the "name" property and builds one numbered
 * slot for each property typed "toolptr", in the order GetProperties returns them.
 */
using System;
using System.Collections.Generic;

using Sylenix.Dental;
using Fd = Sylenix.Dental;

using fmHyperDent.Mv;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmHyperDent;
using fmHyperDent.Commands;
using fmAppBase.Commands;

namespace fmHyperDent.Windows.PropertyGrid
{
    public sealed class PropertyGridPanelMagazineList : PropertyGridPanelDynamicList
    {
        public PropertyGridPanelMagazineList(UIObjectListEditor.PropertyList propList,Fd.DomainModel model, bool allowDragDrop,bool allowMultiSelect, bool readOnly)
            : base(propList, model, allowDragDrop, allowMultiSelect, readOnly)
        {
        }

        /// <summary>
        /// Both flags return true, so the base panel offers the print and export actions that
        /// PrintDoc and ExportDoc implement.
        /// </summary>
        public override bool UsePrintDoc { get { return true; } }
        public override bool UseExportDoc { get { return true; } }
        public override void PrintDoc()
        {
            if (this.mPropList != null && this.mPropList.PropList != null)
            {
                // Nothing happens when the selection is null or empty.
                List<PropertyGridBasePanel.CategoryItem> propItems = SelectedListItems;
                if (propItems != null && propItems.Count > 0)
                {
                    List<ToolMagazine> selectedToolMagazines = new List<ToolMagazine>();
                    foreach (PropertyGridBasePanel.CategoryItem item in propItems)
                    {
                        if (item != null && item.ItemObject != null)
                        {
                            // The as-cast yields null for item objects that are not Properties,
                            // and GetToolMagazineFromProperties returns null for those, so they
                            // are dropped here.
                            Fd.Properties p = item.ItemObject as Fd.Properties;
                            ToolMagazine magazine = GetToolMagazineFromProperties(p);
                            if (magazine != null)
                                selectedToolMagazines.Add(magazine);
                        }
                    }

                    // No command is issued when none of the selected items produced a magazine.
                    if (selectedToolMagazines.Count > 0)
                    {
                        fmInterfaceBase.Commands.Command PrintDocToolMagazines = new PrintDocToolMagazines(selectedToolMagazines);
                        CommandHandler.GetInstance().CommandExe(PrintDocToolMagazines);
                    }
                }
            }
        }
        /// <summary>
        /// Gathers magazines the same way as PrintDoc; only the command built at the end differs.
        /// </summary>
        public override void ExportDoc()
        {
            if (this.mPropList != null && this.mPropList.PropList != null)
            {
                List<PropertyGridBasePanel.CategoryItem> propItems = SelectedListItems;
                if (propItems != null && propItems.Count > 0)
                {
                    List<ToolMagazine> selectedToolMagazines = new List<ToolMagazine>();
                    foreach (PropertyGridBasePanel.CategoryItem item in propItems)
                    {
                        if (item != null && item.ItemObject != null)
                        {
                            Fd.Properties props = item.ItemObject as Fd.Properties;
                            ToolMagazine magazine = GetToolMagazineFromProperties(props);
                            if (magazine != null)
                                selectedToolMagazines.Add(magazine);
                        }
                    }
                    if (selectedToolMagazines.Count > 0)
                    {
                        fmInterfaceBase.Commands.Command ExportDocToolMagazines = new ExportDocToolMagazines(selectedToolMagazines);
                        CommandHandler.GetInstance().CommandExe(ExportDocToolMagazines);
                    }
                }
            }
        }
        /// <summary>
        /// Builds a magazine from a property set, with the "name" property supplying the name and
        /// each "toolptr" property becoming one entry. Returns null only for a null property set.
        /// </summary>
        private Fd.ToolMagazine GetToolMagazineFromProperties(Fd.Properties props)
        {
            if (props == null)
                return null;

            string name = string.Empty;
            List<MagazineEntry> entries = new List<MagazineEntry>();

            string[] properties = props.GetProperties();
            if (properties != null)
            {
                foreach (string keyword in properties)
                {
                    // Blank keywords and keywords without property info are skipped and do not
                    // take a slot position.
                    if (string.IsNullOrEmpty(keyword))
                    {
                        continue;
                    }

                    Fd.PropertyInfo info = props.GetInfo(keyword);
                    if (info == null)
                    {
                        continue;
                    }

                    // Names and types are compared case-insensitively through ToLower. If several
                    // properties are called "name", the last one wins, and a non-string value
                    // makes the name null.
                    if (info.Name.ToLower() == "name")
                    {
                        name = props.GetValue(keyword) as string;
                    }
                    else if (info.Type.ToLower() == "toolptr")
                    {
                        Fd.Tool tool = null;
                        object objTool = props.GetValue(keyword);
                        if (objTool != null)
                        {
                            tool = objTool as Fd.Tool;
                        }

                        // Positions are 1-based and follow the entry count, so an empty slot still
                        // takes a number. With three toolptr properties where the second is empty,
                        // the entries get positions 1, 2 and 3.
                        int pos = entries.Count + 1;
                        // The values are unboxed with direct casts, so the tool's "type" and
                        // "number" must hold ints, and "diameter" and "length" must hold doubles,
                        // or the cast throws.
                        int type = tool != null ? (int)(tool as Fd.Properties).GetValue("type") : 0;
                        int toolNumber = tool != null ? (int)(tool as Fd.Properties).GetValue("number") : 0;
                        // The stored diameter is halved before it is passed on, so a tool with
                        // diameter 6.0 gives 3.0.
                        double diameter = tool != null ? (double)(tool as Fd.Properties).GetValue("diameter")/2.0 : 0.0;
                        double length = tool != null ? (double)(tool as Fd.Properties).GetValue("length") : 0;
                        // An empty slot gets an empty tool name and zero type, number, diameter
                        // and length.
                        Fd.MagazineEntry entry = MagazineEntry.Create(tool != null ? tool.Name : string.Empty, pos, toolNumber, type, diameter, length);
                        entries.Add(entry);
                    }
                }
            }
            return ToolMagazine.Create(name, entries);
        }
    }
}
