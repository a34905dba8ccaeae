/*
 * Builds a tree of materials once, at construction. It reads every material from MaterialSet,
 * sorts them and keeps the groups as top rows after GeneralGroup and the optional none row, then
 * expands everything. Children supplies each row's children on demand, either GeneralGroup's own
 * Materials or, for a group, a fresh read of the set filtered to that group's members. The
 * selection helpers map a material, a name or null to the row object the tree shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using BrightIdeasSoftware;
using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Object
{
  /// <summary>
  /// A tree of the materials: first the ungrouped materials under GeneralGroup, then every
  /// material group with its materials. With includeNoneItem a "-" row (no material) comes first.
  /// </summary>
  public class MaterialListView : UserControl
  {
    private OLVColumn mOLVColumnName;

    public bool IncludeNoneItem { get; }

    /// <summary>
    /// The row that stands for no material.
    /// </summary>
    public string NoneItem { get; } = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

    public GeneralMaterialGroup GeneralGroup { get; } = new GeneralMaterialGroup();

    public Material[] AllGroups { get; private set; } = new Material[0];

    public fmInterfaceBase.Components.CustomTreeListView ObjectListView { get; private set; }

    public object SelectedObject => ObjectListView?.SelectedObject;

    public MaterialListView() : this(false) { }

    public MaterialListView(bool includeNoneItem)
    {
      IncludeNoneItem = includeNoneItem;
      IntializeObjectListView();
    }

    private void IntializeObjectListView()
    {
      // A null result from GetAll counts as empty. The sort uses the materials' own comparison, so
      // groups appear in that order.
      Material[] all = new MaterialSet().GetAll() ?? new Material[0];
      Array.Sort(all);
      AllGroups = all.Where(m => m != null && m.IsAGroup).ToArray();

      ObjectListView = new fmInterfaceBase.Components.CustomTreeListView { Dock = DockStyle.Fill };
      Controls.Add(ObjectListView);
      try
      {
        // Freezing holds redraw while the columns and rows are set; the finally block unfreezes
        // even if setup throws.
        ObjectListView.Frozen = true;
        ObjectListView.HeaderStyle = ColumnHeaderStyle.None;
        ObjectListView.FullRowSelect = true;
        ObjectListView.HideSelection = false;
        ObjectListView.View = View.Details;
        ObjectListView.MultiSelect = false;
        ObjectListView.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_Material_NoMaterials", "No materials available");
        mOLVColumnName = new OLVColumn();
        mOLVColumnName.AspectName = "Name";
        mOLVColumnName.FillsFreeSpace = true;
        ObjectListView.AllColumns.Add(mOLVColumnName);
        ObjectListView.Columns.AddRange(new ColumnHeader[] { mOLVColumnName });

        // Expandability is derived from Children, so a row shows an expander only when it has at
        // least one child.
        ObjectListView.CanExpandGetter = (model) => Children(model).Count > 0;
        ObjectListView.ChildrenGetter = (model) => Children(model);

        List<object> objs = new List<object>();
        if (IncludeNoneItem)
          objs.Add(NoneItem);
        objs.Add(GeneralGroup);
        objs.AddRange(AllGroups);
        ObjectListView.Objects = objs;
        // Expanding all rows at start shows every material without the user opening groups.
        ObjectListView.ExpandAll();
      }
      finally
      {
        ObjectListView.Frozen = false;
      }
    }

    /// <summary>
    /// The none string and non-group materials fall through to an empty list, so they have no
    /// children.
    /// </summary>
    private static List<Material> Children(object model)
    {
      if (model is GeneralMaterialGroup general)
        return general.Materials;
      if (model is Material group && group.IsAGroup)
      {
        Material[] all = new MaterialSet().GetAll() ?? new Material[0];
        // For each group this reads the whole set again and keeps only non-group materials whose
        // BelongsToGroup is that group.
        return all.Where(m => m != null && !m.IsAGroup && m.BelongsToGroup == group).ToList();
      }
      return new List<Material>();
    }

    /// <summary>
    /// Selects the row of the material, material group or general group; null selects the "-"
    /// row when there is one, else nothing.
    /// </summary>
    public void SetSelectedObject(object selObj)
    {
      if (ObjectListView == null)
        return;

      // Null selects the "-" row when one exists, else clears the selection; a group or
      // GeneralGroup is selected as given.
      object row = selObj ?? (IncludeNoneItem ? NoneItem : null);
      if (selObj is Material material && !material.IsAGroup)
      {
        // A material with no group is looked up under GeneralGroup.
        object parent = material.BelongsToGroup != null ? (object)material.BelongsToGroup : GeneralGroup;
        // Rows come from Children, so the material is matched by CompareTo equal to 0 rather than
        // by the instance passed. With no match the row is null and the selection is cleared.
        row = Children(parent).FirstOrDefault(m => m.CompareTo(material) == 0);
        if (row != null)
          ObjectListView.Expand(parent);
      }
      ObjectListView.SelectedObject = row;
      // Scrolls so the new selection is in view.
      ObjectListView.EnsureModelVisible(ObjectListView.SelectedObject);
    }

    /// <summary>
    /// Selects the first row whose text is the name.
    /// </summary>
    public void SetSelectedByName(string name)
    {
      if (ObjectListView == null)
        return;

      // Only top rows and their direct children are searched, each top row ahead of its children.
      // The first ToString match wins, and no match falls back to the null case of
      // SetSelectedObject.
      List<object> rows = new List<object>();
      foreach (object top in ObjectListView.Objects)
      {
        rows.Add(top);
        rows.AddRange(Children(top));
      }
      SetSelectedObject(rows.FirstOrDefault(r => r != null && r.ToString() == name));
    }
  }
}
