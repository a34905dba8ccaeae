/*
 * Wraps a checkable tree list of blank geometry groups and their geometries as one relation row,
 * and keeps each tree model object linked to the RelationItem that stores its validation state.
 * Items are placed with AddItem, between BeginBuildMode and EndBuildMode, which turn the check
 * handlers off and back on. After that, user check changes go through
 * checkedListBoxRelation_ItemCheck. It cascades a group's state to its children, keeps children
 * checked under a checked parent, and hands the changed items to a CheckInfo.
 * checkedListBoxRelation_ItemChecked then raises CheckedListBoxItemChecked with the collected
 * items. The GetItems, GetCheckedItems and GetUncheckedItems queries read the tree state back
 * through relationMap, the cached parent and child lookups, and the set of groups already
 * expanded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Controls;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.Panels;
using fmHyperDent.Dialogs.Object;
using landaRex;
using Sylenix.Utils;
using fmInterfaceBase.Main.Controller;

namespace fmHyperDent.Components
{
    /// <summary>
    /// Displays and edits relation items in a two-level tree: groups at the top and geometries
    /// beneath them. It exposes the IRelationControlRow operations on top of a
    /// BlankGeometryListView.
    /// </summary>
    public class RelationTreeControlRow : IRelationControlRow, IDisposable
    {
        /// <summary>
        /// Signature of CheckedListBoxItemChecked. It carries the original ItemCheck arguments and
        /// the list of items gathered for the finished check.
        /// </summary>
        public delegate void CheckedListBoxItemCheckedHandler(object sender, ItemCheckEventArgs e, List<object> checkObjList);
        public event CheckedListBoxItemCheckedHandler CheckedListBoxItemChecked = null;
        private string columnID = string.Empty;
        private string columnDefault = string.Empty;
        private BlankGeometryListView listViewRelation;
        /// <summary>
        /// Created on the first user check and then reused. Its CheckHasEnded flag decides whether
        /// an ItemCheck starts a new check or adds to the one already running.
        /// </summary>
        protected CheckInfo relCheckInfo = null;
        /// <summary>
        /// Saved at the end of each ItemCheck so that the later ItemChecked event can pass the same
        /// arguments to CheckedListBoxItemChecked.
        /// </summary>
        protected ItemCheckEventArgs lastItemCheckEventArgs = null; 

        /// <summary>
        /// Caches each model's parent after the first tree lookup. A null parent is cached too, so
        /// top-level objects are looked up only once.
        /// </summary>
        Dictionary<object, object> parentMap;
        /// <summary>
        /// Caches the child enumerable returned by the tree for each model. ClearItemList does not
        /// empty this cache or parentMap.
        /// </summary>
        Dictionary<object, IEnumerable> childrenMap;
        /// <summary>
        /// Links tree model objects to their RelationItem. Only objects placed by AddItem have an
        /// entry. Check changes on any other row are refused in checkedListBoxRelation_ItemCheck.
        /// </summary>
        Dictionary<object, RelationItem> relationMap;
        /// <summary>
        /// Groups whose children have already been settled once on expansion. GetCheckedItems and
        /// WasParentExpanded use it to ignore children of groups that were never opened.
        /// </summary>
        List<object> wasGroupExpandedList;

        public RelationTreeControlRow(string stringID, string stringDefault)
        {
            columnID = stringID;
            columnDefault = stringDefault;
            parentMap = new Dictionary<object, object>();
            childrenMap= new Dictionary<object, IEnumerable>();
            relationMap = new Dictionary<object, RelationItem>();
            wasGroupExpandedList = new List<object>();
            listViewRelation = new BlankGeometryListView(false, true)
            {
                Dock = DockStyle.Fill,
                Margin = new Padding(2)
            };

            listViewRelation.SetHeader(MultiLanguageUtil.TranslateStringID(columnID, columnDefault));
            // Both check events are subscribed here. Every block that changes checks in code first
            // removes these handlers and later adds them back, so that the programmatic changes do
            // not run the user-check logic again.
            listViewRelation.ObjectListView.ItemCheck += new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
            listViewRelation.ObjectListView.ItemChecked += new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
           // Double-click starts a cell edit. OnCellEditStarting cancels that edit and toggles the
           // row's check instead.
           listViewRelation.ObjectListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
           listViewRelation.ObjectListView.CellEditStarting += OnCellEditStarting;
           listViewRelation.ObjectListView.Expanded += OnExpanded;

            // Initialize column sort status.
            listViewRelation.ObjectListView.SortGroupItemsByPrimaryColumn = true;

            // Allow multiple selection
            listViewRelation.ObjectListView.MultiSelect = true;
        }

        /// <summary>
        /// Returns the parent from parentMap, or asks the tree and stores the answer. Null input,
        /// or a missing list view, gives null without caching anything.
        /// </summary>
        private object GetParent(object obj)
        {
            if(obj == null)
            {
                return null;
            }
            object retParent;
            if(parentMap.TryGetValue(obj, out retParent))
            {
                return retParent;
            }
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if(c!= null)
            {
                object parent = c.GetParent(obj);
                parentMap.Add(obj, parent);
                return parent;
            }
            return null;
        }

        /// <summary>
        /// Same caching pattern as GetParent, for child collections. A null result from the tree is
        /// stored and returned on later calls.
        /// </summary>
        private IEnumerable GetChildren(object obj)
        {
            if(obj == null)
            {
                return null;
            }
            IEnumerable retChildren;
            if (childrenMap.TryGetValue(obj, out retChildren))
            {
                return retChildren;
            }
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c != null)
            {
                IEnumerable children = c.GetChildren(obj);
                childrenMap.Add(obj, children);
                return children;
            }
            return null;
        }
        public Control Element
        {
            get { return listViewRelation; }
        }
        public string GetColumnStringName() { return MultiLanguageUtil.TranslateStringID(columnID, columnDefault); }
        public string GetColumnStringID() { return columnID; }
        /// <summary>
        /// The numItems argument is not used. The height is the row height times the rows currently
        /// in the tree, so 5 rows of 20 px give 100.
        /// </summary>
        public int GetRowHeight(int numItems)
        {
            if (listViewRelation == null) return 0;
            return listViewRelation.ObjectListView.RowHeight * listViewRelation.ObjectListView.GetItemCount();
        }

        // No dialog -> fills in Enable as READ-ONLY.
        public void Enable(bool enable)
        {
            Logger l = new Logger("fmInterfaceBase.Windows.Panels.RelationControlRow.Enable");
            l.Log_Debug(string.Format("Enable ({0}) Begin - enable={1}", GetColumnStringName(), enable));

            if (listViewRelation == null) return;
            l.Log_Trace("Call SetEnabled on ListViewRelation");
            // Enabling undoes the read-only state. Disabling makes the list read-only rather than
            // disabling the control, so it can still be scrolled.
            if (enable)
            {
                listViewRelation.ObjectListView.ResetDisableReadonly();
            }
            else
            {
                listViewRelation.ObjectListView.DisableReadonly();
            }
        }

        public void InitializeColumnWidth()
        {
            if (listViewRelation == null) return;
            listViewRelation.ObjectListView.PerformLayout();
        }

        /// <summary>
        /// Runs before a check change is applied, so assigning e.NewValue changes the outcome. The
        /// order is: map to a RelationItem, enforce the parent rule, cascade to children, then
        /// start or continue a CheckInfo check. Any exception is shown in a message box instead of
        /// being thrown.
        /// </summary>
        private void checkedListBoxRelation_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (sender == null || e == null) return;
            try
            {
                CustomTreeListView c = sender as CustomTreeListView;
                // Guards the index against the current row count before GetModelObject, since the
                // event can refer to a row that no longer exists.
                if (c != null && c.Objects != null && e.Index >= 0 && e.Index < c.GetItemCount())
                {
                    object obj = c.GetModelObject(e.Index);
                    if(obj == null) { return; }
                    RelationItem curRelationItem;
                    if (relationMap.TryGetValue(obj, out curRelationItem))
                    {
                        // The CheckState is cast to ValidState by its numeric value, so the two
                        // enums must keep matching values.
                        curRelationItem.ValidationState = (ValidState)e.NewValue;
                    }
                    else
                    {
                        // Rows with no RelationItem keep their current state, so the click has no
                        // effect. curRelationItem stays null for the rest of the method.
                        e.NewValue = e.CurrentValue;
                    }

                    object parent = GetParent(obj);
                    if (parent != null)
                    {
                        // A child of a checked group cannot be unchecked. The new value is forced
                        // back to Checked, and the item's state is written again to match.
                        if (c.IsChecked(parent) && e.NewValue == CheckState.Unchecked)
                        {
                            e.NewValue = CheckState.Checked;
                            if (curRelationItem != null) curRelationItem.ValidationState = (ValidState)e.NewValue;
                        }
                    }

                    IEnumerable children = GetChildren(obj);
                    if (children != null)
                    {
                        bool isEmpty = true;
                        // Takes only the first element to test whether the group has any children,
                        // without counting them all.
                        foreach (object o in children) { isEmpty = false; break; }
                        if (!isEmpty)
                        {
                            // Handlers are removed while the whole child set is checked or
                            // unchecked. Otherwise each child would raise this method again.
                            c.ItemCheck -= new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                            c.ItemChecked -= new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
                            if (e.NewValue == CheckState.Checked)
                            {
                                c.CheckObjects(children);
                                UpdateRelationItemsValid(children, true);
                            }
                            else
                            {
                                c.UncheckObjects(children);
                                UpdateRelationItemsValid(children, false);
                            }

                            // Each child that has a RelationItem is also passed to the existing
                            // CheckInfo, so the cascaded children are recorded along with the
                            // group.
                            if (relCheckInfo != null)
                            {
                                foreach (object ch in children)
                                {
                                    RelationItem cci;
                                    if (relationMap.TryGetValue(ch, out cci))
                                    {
                                        relCheckInfo.CheckItem(cci);
                                    }
                                }

                            }
                            c.ItemCheck += new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                            c.ItemChecked += new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
                        }
                    }


                    if (relCheckInfo == null)
                    {
                        relCheckInfo = new CheckInfo();
                    }

                    // A new check starts only when the previous one has ended. While a check is in
                    // progress, each further ItemCheck is passed to CheckItem.
                    if (relCheckInfo.CheckHasEnded)
                    {
                        // Determine whether we want to follow the other selected list items
                        ValidState sourceState = (ValidState)e.NewValue;
                        // Collects the selected items that differ from the new state, plus the
                        // source. For example, if S is unchecked while S, T and U are selected, T
                        // is checked and U is already unchecked, the list holds S and T but not U.
                        List<object> checkObjList = new List<object>();
                        if (c.SelectedObjects != null)
                        {
                            foreach (object o in c.SelectedObjects)
                            {
                                if (o == null) continue;
                                RelationItem curItem;
                                if (relationMap.TryGetValue(o, out curItem))
                                {
                                    if (curItem.ValidationState != sourceState || curItem == curRelationItem)
                                    {
                                        checkObjList.Add(curItem);
                                    }
                                }

                            }
                        }

                        // If the originating source isn't in the list, check only the source
                        if (curRelationItem != null && !checkObjList.Contains(curRelationItem))
                        {
                            checkObjList.Clear();
                            checkObjList.Add(curRelationItem);
                        }

                        // Begin the checking process
                        if (checkObjList.Count > 0)
                        {
                            // The last argument is true only when the new state cast to ValidState
                            // equals Valid, which means the clicked row is being checked.
                            relCheckInfo.StartCheck(checkObjList, curRelationItem, sourceState == ValidState.Valid);
                        }

                    }
                    else
                    {
                        relCheckInfo.CheckItem(curRelationItem);
                    }

                    lastItemCheckEventArgs = e;
                }
            }
            catch (Exception ee)
            {
                CustomMessageBox.ShowCentered(ee.Message, new object[]
                {
                    Globals.TranslatedAppName,
                    InfoBox.InformationBoxButtons.OKCancel,
                    InfoBox.InformationBoxIcon.Asterisk
                });
            }
        }

        /// <summary>
        /// Runs after a check change is applied. Only when the CheckInfo reports the check as ended
        /// does it refresh the All item view and raise CheckedListBoxItemChecked. While a check is
        /// still running, nothing happens.
        /// </summary>
        private void checkedListBoxRelation_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            Logger l = new Logger("fmInterfaceBase.Windows.Panels.RelationControlRow.checkedListBoxRelation_ItemChecked");
            try
            {
                if (relCheckInfo != null && relCheckInfo.CheckHasEnded)
                {
                    HandleAllItemChecked();
                    CustomTreeListView c = listViewRelation?.ObjectListView;
                    if (CheckedListBoxItemChecked != null && c != null && c.Enabled)
                    {
                        l.Log_Debug("Call CheckedListBoxItemChecked event");
                        // CheckCollection is cast to List<object>. If it is another type, the cast
                        // throws and the catch below shows the message.
                        CheckedListBoxItemChecked(sender, lastItemCheckEventArgs, (List<object>)relCheckInfo.CheckCollection);
                    }
                }
            }
            catch (Exception ee)
            {
                CustomMessageBox.ShowCentered(ee.Message, new object[]
                {
                    Globals.TranslatedAppName,
                    InfoBox.InformationBoxButtons.OKCancel,
                    InfoBox.InformationBoxIcon.Asterisk
                });
            }
        }

        private void OnCellEditStarting(object sender, CellEditEventArgs e)
        {
            // Cell editing is always cancelled. The double-click is turned into a toggle of the
            // row's check, which then goes through the normal check handlers.
            e.Cancel = true;
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null) return;
            c.ToggleCheckObject(e.RowObject);
        }

        /// <summary>
        /// On the first expansion of a group that is not checked, all its children are unchecked
        /// and marked invalid. The group is then recorded so that later expansions leave the
        /// children alone until ClearItemList.
        /// </summary>
        private void OnExpanded(object sender, TreeBranchExpandedEventArgs e)
        {
            if (e.Model == null) { }
            else if (!wasGroupExpandedList.Contains(e.Model))
            {
                CustomTreeListView c = listViewRelation?.ObjectListView;
                if (c != null)
                {
                    if (!c.IsChecked(e.Model))
                    {
                        // Calls the tree directly rather than GetChildren, so this lookup does not
                        // fill childrenMap.
                        IEnumerable children = c.GetChildren(e.Model);
                        if (children != null)
                        {
                            bool isEmpty = true;
                            foreach (object o in children) { isEmpty = false; break; }
                            if (!isEmpty)
                            {
                                c.ItemCheck -= new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                                c.ItemChecked -= new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
                                c.UncheckObjects(children);
                                UpdateRelationItemsValid(children, false);
                                c.ItemCheck += new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                                c.ItemChecked += new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
                            }
                        }
                    }
                }
                // Recorded even when the group is checked or has no children. A checked group's
                // expansion therefore also counts for GetCheckedItems.
                wasGroupExpandedList.Add(e.Model);
            }
        }
        /// <summary>
        /// Must be paired with ListUpdate_End. BeginUpdate stops repainting and SuspendLayout
        /// defers layout while many rows change.
        /// </summary>
        public void ListUpdate_Begin()
        {
            if (listViewRelation == null) { }
            else { ListView l = listViewRelation.ObjectListView; if (l == null) { } else { l.BeginUpdate(); } }
            if (listViewRelation == null) { }
            else { Control c = listViewRelation.ObjectListView; if (c == null) { } else { c.SuspendLayout(); } }
        }
        /// <summary>
        /// Resumes layout without running it, then calls PerformLayout once, so layout runs a
        /// single time after EndUpdate.
        /// </summary>
        public void ListUpdate_End()
        {
            if (listViewRelation == null) { }
            else { ListView l = listViewRelation.ObjectListView; if (l == null) { } else { l.EndUpdate(); } }
            if (listViewRelation == null) { }
            else { Control c = listViewRelation.ObjectListView; if (c == null) { } else { c.ResumeLayout(false); } }
            if (listViewRelation == null) { }
            else { Control c = listViewRelation.ObjectListView; if (c == null) { } else { c.PerformLayout(); } }
        }
        public void PerformListViewLayout()
        {
            if (listViewRelation == null) { }
            else { Control c = listViewRelation.ObjectListView; if (c == null) { } else { c.PerformLayout(); } }
        }
        /// <summary>
        /// Passes the flag through to the tree's UserCheck property when the tree exists.
        /// </summary>
        public void SetUserCheck(bool userCheck) {
            if (listViewRelation?.ObjectListView == null) { }
            else { listViewRelation.ObjectListView.UserCheck = userCheck; }
        }
        public void SetBuildModeFromParent(BuildModeUtil buildModeUtil)
        {
            if (listViewRelation == null) { }

        }
        public void SetImageList(ImageList imageList)
        {
            if (listViewRelation == null) { }

        }
        public void ShowAll()
        {
            listViewRelation?.ShowAll();
        }
        /// <summary>
        /// Treats row 0 as the All group when it is an AllBlankGeometryGroup. If that group is
        /// checked, only the All row is shown; otherwise all rows are shown. If row 0 is any other
        /// object, nothing changes.
        /// </summary>
        public void HandleAllItemChecked()
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if(c == null) { }
            else
            {
                object obj = c.GetModelObject(0);
                AllBlankGeometryGroup a = obj as AllBlankGeometryGroup;
                if(a!= null)
                {
                    if (c.IsChecked(a))
                    {
                        listViewRelation.ShowOnlyAllItem();
                    }
                    else
                    {
                        listViewRelation.ShowAll();
                    }
                }
            }
        }

        /// <summary>
        /// Only removes the check handlers, so items can be checked while being added without
        /// triggering the cascade. Each call must be matched by one EndBuildMode, or the handlers
        /// end up removed or added more than once.
        /// </summary>
        public void BeginBuildMode()
        {
            if (listViewRelation != null)
            {
                // Remove the ItemChecked event handler so that we can put the
                // listView in a (fresh?) default state of checked items
                listViewRelation.ObjectListView.ItemCheck -= new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                listViewRelation.ObjectListView.ItemChecked -= new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
            }
        }

        /// <summary>
        /// Adds the handlers back and scrolls to the first checked row.
        /// </summary>
        public void EndBuildMode()
        {
            if (listViewRelation != null)
            {
                listViewRelation.ObjectListView.ItemCheck += new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                listViewRelation.ObjectListView.ItemChecked += new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);

            }

            AdjustForFirstCheckedItem();
        }

        /// <summary>
        /// Uses the first entry of CheckedObjects in the order the tree returns it. Nothing happens
        /// when no rows are checked.
        /// </summary>
        private void AdjustForFirstCheckedItem()
        {
            // Ensure that whatever the first item is that is checked is visible
            IList objList = listViewRelation?.ObjectListView?.CheckedObjects;
            if (objList?.Count > 0)
            {
                listViewRelation.ObjectListView.EnsureModelVisible(objList[0]);
            }
        }

        public void BeginBackup() 
        { 
          
        }

        public void EndBackup() 
        {
           
        }

        public void RestoreBackup() 
        { 
           
        }
        /// <summary>
        /// Clears only the RelationItem links and the expanded-group record. The rows in the tree
        /// and the parent and child caches stay as they are.
        /// </summary>
        public void ClearItemList()
        {
            relationMap.Clear();
            wasGroupExpandedList.Clear();
        }

        public void ShowControl(bool show)
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null) { }
            else c.Visible = show;
        }
        /// <summary>
        /// Finds the tree object that matches the item, sets its check from ValidationState and
        /// records the link. The handlers are removed throughout. A null RelationObject maps to the
        /// All group in row 0. Otherwise top-level groups are searched first and then their child
        /// geometries. An item that matches nothing stays unlinked.
        /// </summary>
        public void AddItem(RelationItem item)
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null || item == null) { }
            else
            {

                c.ItemCheck -= new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                c.ItemChecked -= new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
                // Top-level BlankGeometryGroup objects and child geometries are matched by
                // comparing their Name with this string. GeneralBlankGeometryGroup objects are
                // compared by their own ToString.
                string order = item.ToString();
                bool done = false;
                if (item.RelationObject == null)
                {
                    // Special AllBlankGeometryGroup handling
                    object obj = c.GetModelObject(0);
                    AllBlankGeometryGroup a = obj as AllBlankGeometryGroup;
                    if(a != null)
                    {
                        if (item.ValidationState == ValidState.Valid)
                            c.CheckObject(a);
                        else
                            c.UncheckObject(a);
                        // Dictionary.Add throws if the model is already linked, so each tree
                        // object can be added only once between ClearItemList calls.
                        relationMap.Add(a, item);
                    }
                    // Set even when row 0 is not an AllBlankGeometryGroup. Such an item is dropped
                    // rather than matched by name.
                    done = true;
                }

                if (!done)
                {
                    foreach (object o in c.Objects)
                    {
                        if (o == null) continue;
                        GeneralBlankGeometryGroup gbgg = o as GeneralBlankGeometryGroup;
                        if (gbgg != null)
                        {
                            if (gbgg.ToString() == item.ToString())
                            {
                                if (item.ValidationState == ValidState.Valid)
                                    c.CheckObject(gbgg);
                                else
                                    c.UncheckObject(gbgg);
                                relationMap.Add(gbgg, item);
                                done = true;
                                break;
                            }
                        }

                        Sylenix.Dental.BlankGeometryGroup bgg = o as Sylenix.Dental.BlankGeometryGroup;
                        if (bgg != null)
                        {
                            if (bgg.Name == order)
                            {
                                // A valid group checks all its children and is collapsed. An
                                // invalid group is unchecked and expanded, so its children can be
                                // chosen one by one.
                                if (item.ValidationState == ValidState.Valid)
                                {
                                    c.CheckObject(bgg);
                                    IEnumerable children = GetChildren(bgg);
                                    if (children != null)
                                    {
                                        foreach (object ch in children)
                                        {
                                            c.CheckObject(ch);
                                        }
                                    }
                                    c.Collapse(bgg);
                                }
                                else
                                {
                                    c.UncheckObject(bgg);
                                    c.Expand(bgg);
                                }

                                relationMap.Add(bgg, item);
                                // A group expanded here counts as already expanded, so OnExpanded
                                // will not uncheck its children again later.
                                if(c.IsExpanded(bgg) && !wasGroupExpandedList.Contains(bgg))
                                {
                                    wasGroupExpandedList.Add(bgg);
                                }
                                done = true;
                                break;
                            }
                        }
                    }
                }

                if(!done)
                {
                    foreach (object o in c.Objects)
                    {
                        if (o == null) continue;
                        IEnumerable children = GetChildren(o);
                        if (children != null)
                        {
                            foreach (object ch in children)
                            {
                                if (ch == null) continue;
                                Sylenix.Dental.BlankGeometry bg = ch as Sylenix.Dental.BlankGeometry;
                                if (bg == null) continue;
                                if (bg.Name == order)
                                {
                                    object parent = GetParent(bg);
                                    // A geometry under a checked group is always checked, whatever
                                    // its own ValidationState, which matches the parent rule in
                                    // the ItemCheck handler.
                                    if (parent != null && c.IsChecked(parent))
                                    {
                                        c.CheckObject(bg);
                                    }
                                    else
                                    {
                                        if (item.ValidationState == ValidState.Valid)
                                        {
                                            c.CheckObject(bg);
                                        }
                                        else
                                        {
                                            c.UncheckObject(bg);
                                        }
                                    }

                                    relationMap.Add(bg, item);
                                    done = true;
                                    break;
                                }
                            }
                        }
                        // Stops the outer scan as soon as the inner loop has matched the item.
                        if (done)
                        {
                            break;
                        }
                    }
                }
                c.ItemCheck += new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                c.ItemChecked += new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
            }
        }

        /// <summary>
        /// Number of rows the tree currently reports, or 0 when there is no tree.
        /// </summary>
        public int ItemCount
        {
            get
            {
                return listViewRelation?.ObjectListView?.GetItemCount() ?? 0;
            }
        }
        /// <summary>
        /// Returns the RelationItem for a row index. Out-of-range indexes and rows without a link
        /// give null.
        /// </summary>
        public RelationItem GetItem(int index)
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null)
            {
                return null;
            }
            if(index >= 0 && index < c.GetItemCount())
            {
                object obj = c.GetModelObject(index);
                RelationItem curRI;
                if(relationMap.TryGetValue(obj, out curRI))
                {
                    return curRI;
                }
            }
            return null;
        }

        /// <summary>
        /// Flattens the tree as each top-level object followed by its children. A null is added for
        /// every unlinked object, so positions follow the tree. For example, group G with children
        /// x and y, where only G and x are linked, gives [G's item, x's item, null].
        /// </summary>
        public List<RelationItem> GetItems()
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null)
            {
                return null;
            }

            List<RelationItem> retList = new List<RelationItem>();
            if (c != null && c.Objects != null)
            {
                foreach (object o in c.Objects)
                {
                    if (o == null) continue;
                    RelationItem curRI;
                    if (relationMap.TryGetValue(o, out curRI))
                    {
                        retList.Add(curRI);
                    }
                    else
                    {
                        retList.Add(null);
                    }
                    IEnumerable children = GetChildren(o);
                    if (children != null)
                    {
                        foreach (object ch in children)
                        {
                            if (ch == null) continue;
                            if (relationMap.TryGetValue(ch, out curRI))
                            {
                                retList.Add(curRI);
                            }
                            else
                            {
                                retList.Add(null);
                            }
                        }
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Sets IsValid on every linked child. Nulls and unlinked objects are skipped.
        /// </summary>
        void UpdateRelationItemsValid(IEnumerable children, bool isValid)
        {
            if (children == null) { return; }
            foreach(object o in children) {
                if(o == null) { continue; }
                RelationItem curRI;
                if(relationMap.TryGetValue(o, out curRI))
                {
                    curRI.IsValid = isValid;
                }
            }
        }

        /// <summary>
        /// False when the item, its RelationObject or its parent is missing. Otherwise it returns
        /// the parent's current check state.
        /// </summary>
        public bool IsParentChecked(RelationItem item)
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null)
            {
                return false;
            }

            object obj = GetParent(item?.RelationObject);
            if (obj != null)
            {
                return c.IsChecked(obj);
            }
            return false;
        }

        /// <summary>
        /// True when there is no tree, no parent, or the parent is a GeneralBlankGeometryGroup.
        /// Only children of other groups depend on whether their group was expanded once.
        /// </summary>
        public bool WasParentExpanded(RelationItem item)
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null)
            {
                return true;
            }

            object obj = GetParent(item?.RelationObject);
            if (obj != null && !(obj is GeneralBlankGeometryGroup))
            {
                return wasGroupExpandedList.Contains(obj);
            }
            return true;
        }

        /// <summary>
        /// Returns linked checked objects, skipping children whose group is not a
        /// GeneralBlankGeometryGroup and was never expanded. For example, a valid group that
        /// AddItem checked and collapsed yields its own item, but not the items of its checked
        /// children.
        /// </summary>
        public List<RelationItem> GetCheckedItems()
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null) { return null; }

            List<RelationItem> retList = new List<RelationItem>();
            if (c != null && c.CheckedObjects != null)
            {
                foreach (object o in c.CheckedObjects)
                {
                    if (o == null) continue;
                    // Asks the tree directly instead of using GetParent, so parentMap is not
                    // filled here.
                    object p = c.GetParent(o);
                    if (p != null && !(p is GeneralBlankGeometryGroup))
                    {
                        if (!wasGroupExpandedList.Contains(p)) continue;
                    }
                    RelationItem curRI;
                    if (relationMap.TryGetValue(o, out curRI))
                    {
                        retList.Add(curRI);
                    }
                }
            }

            return retList;
        }
        /// <summary>
        /// Walks top-level objects and their children and returns the linked ones that are not
        /// checked. Unlike GetCheckedItems, it applies no expansion filter.
        /// </summary>
        public List<RelationItem> GetUncheckedItems()
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c == null) { return null; }

            List<RelationItem> retList = new List<RelationItem>();
            if (c != null && c.Objects != null)
            {
                foreach (object o in c.Objects)
                {
                    if (o == null) continue;

                    if (!c.IsChecked(o))
                    {
                        RelationItem curRI;
                        if (relationMap.TryGetValue(o, out curRI))
                        {
                            retList.Add(curRI);
                        }
                    }

                    IEnumerable ien = GetChildren(o);

                    if (ien != null)
                    {
                        foreach (object ob in ien)
                        {
                            if (ob == null) continue;
                            if (!c.IsChecked(ob))
                            {
                                RelationItem curRI;
                                if (relationMap.TryGetValue(ob, out curRI))
                                {
                                    retList.Add(curRI);
                                }
                            }
                        }
                    }

                }
            }

            return retList;
        }
        /// <summary>
        /// Always reports true. Assigned values are ignored.
        /// </summary>
        public bool Sorting { get { return true; } set {; } }
        /// <summary>
        /// Removes the four handlers added in the constructor, so the tree no longer calls into
        /// this object.
        /// </summary>
        public void Dispose()
        {
            CustomTreeListView c = listViewRelation?.ObjectListView;
            if (c != null)
            {
                // Remove event handler.
                c.ItemCheck -= new ItemCheckEventHandler(checkedListBoxRelation_ItemCheck);
                c.ItemChecked -= new ItemCheckedEventHandler(checkedListBoxRelation_ItemChecked);
                c.CellEditStarting -= OnCellEditStarting;
                c.Expanded -= OnExpanded;
            }
        }
    }
}
