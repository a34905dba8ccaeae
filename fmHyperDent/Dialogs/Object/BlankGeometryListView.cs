/*
 * Builds a WinForms user control that shows blank geometries as a checkbox tree. At construction
 * it loads every geometry and group from their sets, sorts them and fills the top level: an
 * optional "None" item, an optional "All" pseudo-group, the ungrouped pseudo-group, then each real
 * group. Two lambdas give the tree its shape by model type, and a comparer hooked into the tree
 * model keeps the "All" and ungrouped items above the rest when sorting. Callers can select by
 * object or by name. ShowOnlyAllItem and ShowAll share one stash list to hide and restore
 * top-level items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Dental;
using BrightIdeasSoftware;

namespace fmHyperDent.Dialogs.Object
{
  /// <summary>
  /// Encapsulates a typed object list view.
  /// </summary>
  public class BlankGeometryListView : UserControl
  {
    #region Fields
    /// <summary>
    /// Created in IntializeObjectListView during construction; SetHeader relies on it already
    /// existing.
    /// </summary>
    private OLVColumn mOLVColumnName;
    #endregion

    #region Properties
    /// <summary>
    /// Gets whether to include a "None" item.
    /// </summary>
    public bool IncludeNoneItem { get; set; } = false;

    /// <summary>
    /// Gets whether to include a "All blank" item.
    /// </summary>
    public bool IncludeAllItem { get; set; } = false;

    /// <summary>
    /// Gets all blank geometries.
    /// </summary>
    public BlankGeometry[] AllGeometries { get; private set; } = null;

    /// <summary>
    /// Gets all blank geometry groups.
    /// </summary>
    public BlankGeometryGroup[] AllGroups { get; private set; } = null;

    /// <summary>
    /// Created on first read and reused afterwards, so ShowOnlyAllItem can find the item in the
    /// list by reference equality.
    /// </summary>
    AllBlankGeometryGroup mAllGroup;
    /// <summary>
    /// Gets the pseudo-group  of all blank geometries.
    /// </summary>
    public AllBlankGeometryGroup AllGroup
    {
      get
      {
        if (mAllGroup == null)
        {
          mAllGroup = new AllBlankGeometryGroup();
        }
        return mAllGroup;
      }
    }

    GeneralBlankGeometryGroup mGeneralGroup;
    /// <summary>
    /// Gets the pseudo-group of all ungrouped blank geometries.
    /// </summary>
    public GeneralBlankGeometryGroup GeneralGroup
    {
      get
      {
        if (mGeneralGroup == null)
        {
          mGeneralGroup = new GeneralBlankGeometryGroup();
        }
        return mGeneralGroup;
      }
    }

    /// <summary>
    /// Created once and reused, so the same instance is both placed in the list and returned here.
    /// </summary>
    NoneBlankGeometry mNone;
    /// <summary>
    /// Gets the "none" blank geometry.
    /// </summary>
    public NoneBlankGeometry None
    {
      get
      {
        if (mNone == null)
        {
          mNone = new NoneBlankGeometry();
        }
        return mNone;
      }
    }

    /// <summary>
    /// Gets the underlying object list view.
    /// </summary>
    public fmInterfaceBase.Components.CustomTreeListView ObjectListView { get; private set; } = null;

    /// <summary>
    /// Gets or sets the selected object from the underlying object list view.
    /// </summary>
    public object SelectedObject
    {
      get
      {
        // ObjectListView is only null before IntializeObjectListView has run.
        if (ObjectListView == null)
          return null;
        return ObjectListView.SelectedObject;
      }
      set
      {
        if (ObjectListView == null)
          return;
        ObjectListView.SelectedObject = value;
      }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    /// <remarks>New instance does not include the "None" item.</remarks>
    public BlankGeometryListView() : this(false, false) { }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="includeNoneItem">Whether to include the "None" item.</param>
    /// <param name="includeAllBlankItem">
    /// Whether to include the "All blanks" item.
    /// </param>
    public BlankGeometryListView(bool includeNoneItem, bool includeAllBlankItem)
    {
      // Both flags must be set before InitializeComponent, because the list is built there and
      // reads them once; changing them later does not change the items shown.
      this.IncludeNoneItem = includeNoneItem;
      this.IncludeAllItem = includeAllBlankItem;

      this.InitializeComponent();
    }
    #endregion

    #region Member methods

    /// <summary>
    /// Stores the sorted geometries and groups in AllGeometries and AllGroups. The tree's children
    /// are read from each group's BlankGeometries instead.
    /// </summary>
    private void IntializeObjectListView()
    {
      // Retrieve all current blank geometries
      BlankGeometrySet blankGeometrySet = new BlankGeometrySet();
      AllGeometries = blankGeometrySet.GetAll();

      // Retrieve all current blank geometry groups
      BlankGeometryGroupSet groupSet = new BlankGeometryGroupSet();
      AllGroups = groupSet.GetAll();

      if (AllGeometries != null)
      {
        // Sorting uses the elements' own default comparison, so the real groups are added to the
        // top level in that order.
        Array.Sort(AllGeometries);
      }
      if (AllGroups != null)
      {
        Array.Sort(AllGroups);
      }

      // Create primitive object list view ..
      ObjectListView = new fmInterfaceBase.Components.CustomTreeListView
      {
        Dock = DockStyle.Fill
      };
      this.Controls.Add(ObjectListView);

      // The list stays frozen while it is configured and filled, and the finally block unfreezes
      // it even if a step throws.
      try
      {
        ObjectListView.Frozen = true;
        ObjectListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.None;
        ObjectListView.HeaderStyle = ColumnHeaderStyle.None;
        ObjectListView.FullRowSelect = true;
        ObjectListView.HideSelection = false;
        ObjectListView.OwnerDraw = true;
        ObjectListView.ShowGroups = false;
        ObjectListView.ShowImagesOnSubItems = true;
        ObjectListView.UseCompatibleStateImageBehavior = false;
        ObjectListView.UseHotItem = true;
        ObjectListView.View = View.Details;
        ObjectListView.CheckBoxes = true;
        ObjectListView.CanToggleExpansion = true;
        mOLVColumnName = new OLVColumn();
        ObjectListView.AllColumns.Add(mOLVColumnName);
        ObjectListView.Columns.AddRange(new ColumnHeader[] { mOLVColumnName });
        // Shown by the list when it has no objects; the translated text falls back to the given
        // English text.
        ObjectListView.EmptyListMsg = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_BlankGeo_NoGeometries", "No geometries available");
        ObjectListView.MultiSelect = false;
        // Every model type in the tree needs a Name property; the pseudo-items supply a translated
        // one.
        mOLVColumnName.AspectName = "Name";
        mOLVColumnName.HeaderTextAlign = HorizontalAlignment.Center;
        mOLVColumnName.MinimumWidth = 50;
        mOLVColumnName.Width = 100;
        mOLVColumnName.FillsFreeSpace = true;
        mOLVColumnName.FillsFreeLastColumnSpace = true;

        // Let whole list be expandable
        ObjectListView.CanExpandGetter = (model) =>
        {
          if (model == null)
          {
            return false;
          }
          else if (model is BlankGeometryGroup)
          {
            var group = model as BlankGeometryGroup;
            return group.BlankGeometries != null && group.BlankGeometries.Count > 0;
          }
          else if (model is GeneralBlankGeometryGroup)
          {
            var group = model as GeneralBlankGeometryGroup;
            return group.BlankGeometries != null && group.BlankGeometries.Count > 0;
          }
          else if (model is NoneBlankGeometry)
          {
            return false;
          }
          return false;
        };

        // Mirrors CanExpandGetter: groups return their geometries, and every other model,
        // including single geometries and the "None" and "All" items, returns no children.
        ObjectListView.ChildrenGetter = (model) =>
        {
          if (model == null)
          {
            return null;
          }
          else if (model is BlankGeometryGroup)
          {
            var group = model as BlankGeometryGroup;
            return group.BlankGeometries;
          }
          else if (model is GeneralBlankGeometryGroup)
          {
            var group = model as GeneralBlankGeometryGroup;
            return group.BlankGeometries;
          }
          else if (model is NoneBlankGeometry)
          {
            return null;
          }
          return null;
        };

        // Build objects ..
        List<object> objs = new List<object>();
        // Top-level order before sorting: None, All, ungrouped, then the sorted groups.
        if (IncludeNoneItem)
        {
          objs.Add(None);
        }
        if (IncludeAllItem)
        {
          objs.Add(AllGroup);
        }
        objs.Add(GeneralGroup);
        if (AllGroups != null)
        {
          objs.AddRange(AllGroups);
        }

        ObjectListView.Objects = objs;
        // Expanding everything makes each geometry visible under its group from the start.
        ObjectListView.ExpandAll();

        // Passes focus on to the inner list, so focusing this control makes keyboard input reach
        // the tree.
        this.GotFocus += OnGotFocus;
        // The handler supplies a branch comparer that wraps BlankGeometryComparer with the
        // requested columns and sort orders.
        ObjectListView.TreeModel.BranchComparerExt += OnBranchComparerExt;
      }
      finally
      {
        ObjectListView.Frozen = false;
      }
    }

    /// <summary>
    /// Sets the header text.
    /// </summary>
    /// <param name="label">The text for the item list label.</param>
    public void SetHeader(string label)
    {
      // Reverses the hidden, centred header set during construction, so the header shows the
      // label, left aligned and clickable.
      ObjectListView.HeaderStyle = ColumnHeaderStyle.Clickable;
      mOLVColumnName.HeaderTextAlign = HorizontalAlignment.Left;
      mOLVColumnName.ShowTextInHeader = true;
      mOLVColumnName.Text = label;
    }

    private void OnGotFocus(object sender, EventArgs e)
    {
      ObjectListView?.Focus();
    }

    /// <summary>
    /// Sets the selected object.
    /// </summary>
    /// <param name="selObj">
    /// The blank geometry, blank geometry group or "None" item.
    /// </param>
    public void SetSelectedObject(object selObj)
    {
      // Groups are selected by the very object passed in. A geometry is matched by CompareTo
      // against the children of each top-level group, so an equal but different instance resolves
      // to the list's own object. The inner break only leaves that group, so the last match found
      // across groups wins. An "All" item matches nothing and clears the selection.
      if (ObjectListView == null)
        return;

      object selObject = null;
      if (selObj is GeneralBlankGeometryGroup)
      {
        selObject = (GeneralBlankGeometryGroup)selObj;
      }
      else if (selObj is BlankGeometryGroup)
      {
        selObject = (BlankGeometryGroup)selObj;
      }
      else if (selObj is BlankGeometry)
      {
        var geo = selObj as BlankGeometry;
        foreach (var obj in ObjectListView.Objects)
        {
          if (obj == null)
            continue;
          System.Collections.IEnumerable children = null;
          if (obj is GeneralBlankGeometryGroup)
          {
            children = ObjectListView.GetChildren(obj);
          }
          else if (obj is BlankGeometryGroup)
          {
            children = ObjectListView.GetChildren(obj);
          }
          if (children == null)
            continue;
          foreach (var child in children)
          {
            if (child == null)
              continue;
            var childBgeo = child as BlankGeometry;
            if (childBgeo == null)
              continue;
            int hr = childBgeo.CompareTo(geo);
            if (hr == 0)
            {
              selObject = childBgeo;
              break;
            }
          }
        }
      }

      // Expand ..
      if (selObject != null)
      {
        // A geometry's parent is expanded so its row exists before it is selected; top-level items
        // have no parent.
        var parent = ObjectListView.GetParent(selObject);
        if (parent != null)
        {
          ObjectListView.Expand(parent);
        }
      }

      // Now check if set ..
      if (selObject != null)
      {
        ObjectListView.SelectedObject = selObject;
      }
      else
      {
        // The "None" item is found by type among the top-level objects; if it was not included,
        // the current selection stays unchanged.
        if (selObj is NoneBlankGeometry)
        {
          if (ObjectListView.Objects != null)
          {
            foreach (var obj in ObjectListView.Objects)
            {
              if (obj == null)
                continue;
              if (obj is NoneBlankGeometry)
              {
                ObjectListView.SelectedObject = obj;
                break;
              }
            }

          }
        }
        else
        {
          ObjectListView.SelectedObject = null;
        }
      }

      // Scrolls the selected row into view, if any row is selected.
      ObjectListView.SelectedItem?.EnsureVisible();
    }

    /// <summary>
    /// Selects the geometry whose Name equals the given string exactly (ordinal, case-sensitive). A
    /// null or empty name skips the search. As in SetSelectedObject, the last match across groups
    /// wins. If nothing matches and the name is not the "None" identifier, the current selection is
    /// kept instead of cleared.
    /// </summary>
    public void SetSelectedByName(string name)
    {
      if (ObjectListView == null)
        return;

      object selObject = null;

      if (!String.IsNullOrEmpty(name))
      {
        if (ObjectListView.Objects != null)
        {
          foreach (var obj in ObjectListView.Objects)
          {
            if (obj == null)
              continue;
            System.Collections.IEnumerable children = null;
            if (obj is GeneralBlankGeometryGroup)
            {
              children = ObjectListView.GetChildren(obj);
            }
            else if (obj is BlankGeometryGroup)
            {
              children = ObjectListView.GetChildren(obj);
            }
            if (children == null)
              continue;
            foreach (var child in children)
            {
              if (child == null)
                continue;
              var bg = child as BlankGeometry;
              if (bg == null)
                continue;
              if (bg.Name == name)
              {
                selObject = bg;
                break;
              }
            }
          }
        }
      }

      // Expand ..
      if (selObject != null)
      {
        var parent = ObjectListView.GetParent(selObject);
        if (parent != null)
        {
          ObjectListView.Expand(parent);
        }
      }

      // Now check if set ..
      if (selObject != null)
      {
        ObjectListView.SelectedObject = selObject;
      }
      else
      {
        // Identifier is a translated string, so this comparison depends on the current language;
        // with the fallback, the name "-" selects the "None" item.
        if (name == NoneBlankGeometry.Identifier)
        {
          if (ObjectListView.Objects != null)
          {
            foreach (var obj in ObjectListView.Objects)
            {
              if (obj == null)
                continue;
              if (obj is NoneBlankGeometry)
              {
                ObjectListView.SelectedObject = obj;
                break;
              }
            }

          }
        }
      }

      ObjectListView.SelectedItem?.EnsureVisible();
    }

    /// <summary>
    /// Holds the top-level items removed by ShowOnlyAllItem; a non-empty list means the view is in
    /// its reduced state.
    /// </summary>
    List<object> listObjs = new List<object>();
    /// <summary>
    /// Shows all item items.
    /// </summary>
    public void ShowAll()
    {
      // Does nothing unless ShowOnlyAllItem has removed items. Otherwise it adds them back,
      // expands them again and empties the stash so the next ShowOnlyAllItem can run.
      if (listObjs.Count == 0)
        return;
      ObjectListView.AddObjects(listObjs);
      ObjectListView.ExpandAll();
      listObjs.Clear();
    }
    /// <summary>
    /// Shows  only "All" items.
    /// </summary>
    public void ShowOnlyAllItem()
    {
      // Returns early if items are already hidden, so the stash never holds duplicates. Every
      // top-level item except the "All" pseudo-group is removed; without that item the list
      // becomes empty.
      if (listObjs.Count > 0)
        return;
      foreach (var item in ObjectListView.Objects)
      {
        if (item == AllGroup)
          continue;
        listObjs.Add(item);
      }
      ObjectListView.RemoveObjects(listObjs);
    }



    /// <summary>
    /// Called by the tree model when it needs a branch comparer; each call builds a new
    /// BlankGeometryComparer for the given columns and sort orders.
    /// </summary>
    TreeListView.BranchComparer OnBranchComparerExt(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2)
    {
      return new TreeListView.BranchComparer(new BlankGeometryComparer(col, order, col2, order2));
    }



    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        components?.Dispose();
        // Both subscriptions made during construction are removed here, so the list and its tree
        // model keep no references to this control.
        this.GotFocus -= OnGotFocus;
        if (ObjectListView?.TreeModel != null)
        {
          ObjectListView.TreeModel.BranchComparerExt -= OnBranchComparerExt;
        }
      }
      base.Dispose(disposing);

    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Requird by designer.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.SuspendLayout();

      this.IntializeObjectListView();

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }

  /// <summary>
  /// Represents the all blank geometries group.
  /// </summary>
  public class AllBlankGeometryGroup
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public AllBlankGeometryGroup() { }

    /// <summary>
    /// Gets the name.
    /// </summary>
    public string Name
    {
      get
      {
        return AllName;
      }
    }

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    public static string AllID
    {
      get
      {
        // A fixed identifier that does not change with language, unlike AllName.
        return "all";
      }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    public static string AllName
    {
      get
      {
        // Translated with an English fallback, so the displayed name and ToString depend on the
        // current language.
        return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_AllBlankGeometries", "All blank geometries"); ;
      }
    }
    /// <summary>
    /// Gets the string.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return this.Name;
    }
  }
  /// <summary>
  /// Represents the general blank geometry group
  /// including ungrouped blank geometries.
  /// </summary>
  public class GeneralBlankGeometryGroup
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public GeneralBlankGeometryGroup() { }

    /// <summary>
    /// Gets the blank geometries.
    /// </summary>
    public List<BlankGeometry> BlankGeometries
    {
      // Each read queries both sets again and returns a new list. A geometry counts as ungrouped
      // when it has no group or its group is not among the current groups; Contains compares
      // groups by Equals. The geometries are sorted first, so the result keeps their default
      // order.
      get
      {
        var list = new List<BlankGeometry>();

        BlankGeometrySet blankGeometrySet = new BlankGeometrySet();
        BlankGeometry[] blankGeometries = blankGeometrySet.GetAll();
        BlankGeometryGroupSet blankGeometryGroupSet = new BlankGeometryGroupSet();
        BlankGeometryGroup[] blankGeometryGroups = blankGeometryGroupSet.GetAll();
        List<BlankGeometryGroup> listBlankGeoGroups = blankGeometryGroups != null
            ? new List<BlankGeometryGroup>(blankGeometryGroups) : new List<BlankGeometryGroup>();

        if (blankGeometries != null)
        {
          Array.Sort(blankGeometries);

          foreach (var geo in blankGeometries)
          {
            if (geo == null)
              continue;
            if (geo.BelongsToGroup == null || !listBlankGeoGroups.Contains(geo.BelongsToGroup))
            {
              list.Add(geo);
            }
          }
        }
        return list;
      }
    }


    /// <summary>
    /// Gets the identifier.
    /// </summary>
    public static string GeneralID
    {
      get
      {
        // A fixed identifier that does not change with language, unlike GeneralName.
        return "ungrouped";
      }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    public static string GeneralName
    {
      get
      {
        return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Settings_BlankTypes_GeometriesUngrouped", "Ungrouped geometries");
      }
    }
    /// <summary>
    /// Gets the name.
    /// </summary>
    public string Name
    {
      get
      {
        return GeneralName;
      }
    }
    /// <summary>
    /// Gets the string.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return this.Name;
    }
  }

  /// <summary>
  /// Represents the "None" item.
  /// </summary>
  public class NoneBlankGeometry
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public NoneBlankGeometry() { }

    /// <summary>
    /// Gets identifier.
    /// </summary>
    public static string Identifier
    {
      get
      {
        // Serves as both identifier and display name, so it follows the current language, with "-"
        // as the fallback.
        return fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
      }
    }

    /// <summary>
    /// Gets name.
    /// </summary>
    public string Name
    {
      get
      {
        return Identifier;
      }
    }

    /// <summary>
    /// Gets the string.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return this.Name;
    }
  }

  /// <summary>
  /// Sorts tree branches: nulls compare as equal, the "All" pseudo-group comes first, then the
  /// ungrouped pseudo-group, whatever the sort order. Everything else is ordered by ToString. For
  /// example, with ascending order x "B" and y "A" give a positive result, so "A" sorts first;
  /// descending swaps the arguments.
  /// </summary>
  public class BlankGeometryComparer : ModelObjectComparer
  {
    public BlankGeometryComparer(OLVColumn col, SortOrder order, OLVColumn col2, SortOrder order2)
        : base(col, order, col2, order2)
    { }

    public override int Compare(object x, object y)
    {
      if (x == null || y == null)
      {
        return 0;
      }
      else if (x is AllBlankGeometryGroup)
      {
        return -1;
      }
      else if (y is AllBlankGeometryGroup)
      {
        return 1;
      }
      else if (x is GeneralBlankGeometryGroup)
      {
        return -1;
      }
      else if (y is GeneralBlankGeometryGroup)
      {
        return 1;
      }
      else
      {
        string sx = x.ToString();
        string sy = y.ToString();
        // sortOrder is inherited from ModelObjectComparer and set by the base constructor from the
        // order argument; String.Compare here uses culture-sensitive comparison.
        if (this.sortOrder == SortOrder.Ascending)
        {
          return String.Compare(sx, sy);
        }
        else
        {
          return String.Compare(sy, sx);
        }
      }
    }
  }
}
