/*
 * Shows part types as a flat list, each row labelled by its ToString and given the icon keyed by
 * its IdentifierString. The public constructors pass either all user part types, sorted, or a
 * caller's list. The private constructor drops nulls into AllPartTypes, which fixes the row order.
 * Selection by index, name or object all goes through SetSelectedObject, which maps to the
 * matching entry of AllPartTypes or to the none row.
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
  /// A list of the part types, each with its icon; all user part types or the given ones. With
  /// includeNoneItem a "-" row (no type) comes first.
  /// </summary>
  public class ObjectTypeListView : UserControl
  {
    private OLVColumn mOLVColumnName;

    public bool IncludeNoneItem { get; }

    public string NoneItem { get; } = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");

    /// <summary>
    /// The part types listed, in list order.
    /// </summary>
    public IPartType[] AllPartTypes { get; private set; }

    public fmInterfaceBase.Components.CustomTreeListView ObjectListView { get; private set; }

    /// <summary>
    /// The selected part type; null while the "-" row or nothing is selected.
    /// </summary>
    public IPartType SelectedObject
    {
      get { return ObjectListView?.SelectedObject as IPartType; }
      set { SetSelectedObject(value); }
    }

    public ObjectTypeListView() : this(false) { }

    public ObjectTypeListView(bool includeNoneItem)
      : this(new UserPartTypeSet().GetAllTypesSorted(), includeNoneItem) { }

    /// <summary>
    /// A null list becomes an empty one through the null-conditional and the null fallback below.
    /// </summary>
    public ObjectTypeListView(List<IPartType> partTypes)
      : this(partTypes?.ToArray(), false) { }

    private ObjectTypeListView(IPartType[] partTypes, bool includeNoneItem)
    {
      IncludeNoneItem = includeNoneItem;
      // With the none row present, a type's row sits one below its index here; AllPartTypes[0] is
      // row 1.
      AllPartTypes = (partTypes ?? new IPartType[0]).Where(t => t != null).ToArray();
      IntializeObjectListView();
    }

    private void IntializeObjectListView()
    {
      ObjectListView = new fmInterfaceBase.Components.CustomTreeListView { Dock = DockStyle.Fill };
      Controls.Add(ObjectListView);
      try
      {
        ObjectListView.Frozen = true;
        ObjectListView.HeaderStyle = ColumnHeaderStyle.None;
        ObjectListView.FullRowSelect = true;
        ObjectListView.HideSelection = false;
        ObjectListView.View = View.Details;
        ObjectListView.MultiSelect = false;
        // Icons are square, with each side set to the standard list icon size.
        ObjectListView.SmallImageList = AppLogic.ImageOperations.GetPartTypeIcons(
          new System.Drawing.Size(Globals.StandardListIconSize, Globals.StandardListIconSize));
        ObjectListView.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_PartType_NoTypes", "No part types available");
        mOLVColumnName = new OLVColumn();
        // ToString lets the "-" string row show its own text.
        mOLVColumnName.AspectGetter = (model) => model?.ToString();
        // The image key is the type's IdentifierString; the "-" row has no type and gets no icon.
        mOLVColumnName.ImageGetter = (model) => (model as IPartType)?.IdentifierString;
        mOLVColumnName.FillsFreeSpace = true;
        ObjectListView.AllColumns.Add(mOLVColumnName);
        ObjectListView.Columns.AddRange(new ColumnHeader[] { mOLVColumnName });

        List<object> objs = new List<object>();
        if (IncludeNoneItem)
          objs.Add(NoneItem);
        objs.AddRange(AllPartTypes);
        ObjectListView.Objects = objs;
      }
      finally
      {
        ObjectListView.Frozen = false;
      }
    }

    /// <summary>
    /// Selects the row at the index of AllPartTypes; -1 selects the "-" row, or nothing.
    /// </summary>
    public void SetSelectedIndex(int index)
    {
      // Any index outside the array, such as 5 with 3 types or -1, passes null and selects the "-"
      // row or nothing.
      SetSelectedObject(index >= 0 && index < AllPartTypes.Length ? AllPartTypes[index] : null);
    }

    public void SetSelectedByName(string name)
    {
      // Picks the first type whose ToString equals the name; with no match it selects the "-" row
      // or nothing.
      SetSelectedObject(AllPartTypes.FirstOrDefault(t => t.ToString() == name));
    }

    private void SetSelectedObject(IPartType partType)
    {
      if (ObjectListView == null)
        return;
      // Equals matching selects the listed entry even for a different but equal instance. A
      // non-null type that is not listed gives null and clears the selection instead of selecting
      // the "-" row.
      ObjectListView.SelectedObject = partType != null
        ? AllPartTypes.FirstOrDefault(t => t.Equals(partType))
        : (IncludeNoneItem ? NoneItem : null);
      ObjectListView.EnsureModelVisible(ObjectListView.SelectedObject);
    }
  }
}
