/*
 * Sizes the label column of a WinForms PropertyGrid from the measured text of the selected
 * PropertyBag's property names and default values, and selects grid rows by label or ID.
 * AdjustLabelColumnPropertyGrid collects label and value widths, CalculateBestSplitterPosition
 * turns them into a splitter x-coordinate, and MovePropertyGridSplitter applies it through
 * reflection. SelectProperty uses reflection to get the grid's entries, then searches them level
 * by level for a label or ObjectIDAttribute ID. The reflection steps reach non-public PropertyGrid
 * members, and any exception there is swallowed, so on failure nothing moves or nothing is found.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using landaRex;
using fmInterfaceBase.External.Components.PropertyGrid.Flobbster;

namespace fmInterfaceBase
{
    public sealed class PropertyGridControlUtil
    {
        #region Public Methods / Functions

        /// <summary>
        /// Returns the splitter position it applied, or 0 when the grid, its selection or its bag
        /// is missing, or when Tag marks it as not a base panel. The smallDiffFactor argument is a
        /// margin in pixels, and 21 more is added to it before use.
        /// </summary>
        public static int AdjustLabelColumnPropertyGrid(PropertyGrid propGrid, int smallDiffFactor)
        {
            if (propGrid == null)
                return 0;

            bool isBasePanel = true;
            // Tag must be null or a boxed bool. If it is true, the grid is left alone, and any
            // other non-null type makes the cast throw.
            if (propGrid.Tag != null)
                isBasePanel = !(bool)propGrid.Tag; //only adjust the grid size in the control panel grid.
            if (!isBasePanel)
                return 0;

            smallDiffFactor += 21;
            MathUtil.SummableListU<int> labelList = new MathUtil.SummableListU<int>();
            MathUtil.SummableListU<int> valueList = new MathUtil.SummableListU<int>();

            if (null == propGrid.SelectedObject)
                return 0;

            PropertyBag pBag = propGrid.SelectedObject as PropertyBag;
            if (pBag == null || pBag.Properties == null)
                return 0;
            // Each top-level spec adds its name width to labelList and, if it has a default, a
            // value width. Each nested spec inside a PropertyNestingAttribute also adds its name,
            // measured with an "HHH" prefix, and its default value.
            foreach (PropertySpec pSpec in pBag.Properties)
            {
                if (pSpec == null)
                    continue;
                if (pSpec.Attributes != null)
                {
                    foreach (Attribute attribute in pSpec.Attributes)
                    {
                        if (attribute == null)
                            continue;

                        PropertyNestingAttribute nestedSpec = attribute as PropertyNestingAttribute;
                        if (nestedSpec == null)
                            continue;

                        for (int i = 0; i < nestedSpec.NestedPropertyBag.Properties.Count; ++i)
                        {
                            PropertySpec nestedProp = nestedSpec.NestedPropertyBag.Properties[i];
                            if (nestedProp != null)
                                labelList.Add(GetTextWidth("HHH" + nestedProp.Name, propGrid.Font));
                            // A null nestedProp has no default value to measure.
                            object defVal = nestedProp != null ? nestedProp.DefaultValue : null;
                            if (defVal != null)
                                valueList.Add(GetTextWidth(GetObjectString(defVal), propGrid.Font));
                        }
                    }
                }

                labelList.Add(GetTextWidth(pSpec.Name, propGrid.Font));
                object defaultVal = pSpec.DefaultValue;
                if (defaultVal != null)
                {
                    // Both branches measure GetObjectString of the same object, so a nested
                    // PropertyBag is measured through its ToString like any other value.
                    PropertyBag nestedPBag = defaultVal as PropertyBag;

                    if (nestedPBag != null)
                        valueList.Add(GetTextWidth(GetObjectString(nestedPBag), propGrid.Font));
                    else
                        valueList.Add(GetTextWidth(GetObjectString(defaultVal), propGrid.Font));
                }
            }

            int newPropGridColumWidth = CalculateBestSplitterPosition(propGrid, smallDiffFactor, labelList, valueList);
            if (newPropGridColumWidth > 0)
                MovePropertyGridSplitter(propGrid, newPropGridColumWidth);
            return newPropGridColumWidth;
        }

        /// <summary>
        /// Collections are shown as "(...)" so that a generic collection's ToString does not set
        /// the measured value width. Null yields an empty string.
        /// </summary>
        private static string GetObjectString(object obj)
        {
            if (obj == null)
                return string.Empty;

            if (landaRex.CommonUtil.GetGenericCollectionItemType(obj.GetType()) != null)
                return "(...)";

            return obj.ToString();
        }

        private static int GetTextWidth(string text, Font font)
        {
            return TextRenderer.MeasureText(text, font).Width;
        }

        /// <summary>
        /// Picks the label-column width in three steps. First it fits the widest label plus the
        /// margin, then it shrinks that to share any overlap with the widest value, then it clamps
        /// the result against a minimum of eight 'H' widths on each side. For example, with a width
        /// of 300, a margin of 21, an 8-H width of 64, a label max of 120 and a value max of 200,
        /// the starting x is 141. The overlap is 141+200-300=41, so x drops by (41-21)/2=10 to 131,
        /// and neither clamp applies.
        /// </summary>
        private static int CalculateBestSplitterPosition(PropertyGrid propGrid, int smallDiffFactor, MathUtil.SummableListU<int> labelList, MathUtil.SummableListU<int> valueList)
        {
            if (!(null != propGrid && labelList != null && valueList != null))
                return 0;

            int propGridWidth = propGrid.Width;

            // The width of eight 'H' characters in the grid font serves both as the minimum label
            // width and as the minimum room kept for values.
            int labelBoundWidthBasedOnCharNumber = 8;
            StringBuilder sB = new StringBuilder();
            for (int i = 0; i < labelBoundWidthBasedOnCharNumber; ++i) sB.Append("H");
            int xForLabelBoundWidthBasedOnCharNumber = TextRenderer.MeasureText(sB.ToString(), propGrid.Font).Width;

            int xForPartialPropGridPanelBasedOnValue = xForLabelBoundWidthBasedOnCharNumber;
            int xForEqualToPropGridPanelBasedOnValue = xForLabelBoundWidthBasedOnCharNumber;
            int xForWholePropGridPanelBasedOnLabel = labelList.Max() + smallDiffFactor;

            if (valueList.Max() > propGridWidth - xForWholePropGridPanelBasedOnLabel)
            {
                int overlapWithFactor = xForWholePropGridPanelBasedOnLabel + valueList.Max() - propGridWidth;
                // Half of the overlap beyond the margin is taken from the label side, so labels
                // and values each give up part of the space.
                xForWholePropGridPanelBasedOnLabel -= (overlapWithFactor - smallDiffFactor) / 2;
            }

            // If values still overflow and less than the minimum value room is left, the label
            // column shrinks to leave exactly that minimum.
            if (valueList.Max() > propGridWidth - xForWholePropGridPanelBasedOnLabel && xForEqualToPropGridPanelBasedOnValue > propGridWidth - xForWholePropGridPanelBasedOnLabel)//half-half
                xForWholePropGridPanelBasedOnLabel = propGridWidth - xForEqualToPropGridPanelBasedOnValue;
            // If labels are then cut and the column is below the minimum label width, it is raised
            // back to that minimum, which can undo the previous step.
            if (labelList.Max() > xForWholePropGridPanelBasedOnLabel && xForLabelBoundWidthBasedOnCharNumber > xForWholePropGridPanelBasedOnLabel)
                xForWholePropGridPanelBasedOnLabel = xForLabelBoundWidthBasedOnCharNumber;

            // Only when both minimums still conflict after the clamps does the grid fall back to
            // half its width plus the margin.
            if (valueList.Max() > propGridWidth - xForWholePropGridPanelBasedOnLabel &&
                xForEqualToPropGridPanelBasedOnValue > propGridWidth - xForWholePropGridPanelBasedOnLabel &&
                labelList.Max() > xForWholePropGridPanelBasedOnLabel &&
                xForLabelBoundWidthBasedOnCharNumber > xForWholePropGridPanelBasedOnLabel)
            {
                xForWholePropGridPanelBasedOnLabel = propGridWidth / 2 + smallDiffFactor; //50-50 split if all conflicts are not resolved.
            }

            return xForWholePropGridPanelBasedOnLabel;
        }

        #region Tuning PropGridSplitter

        // HACK only way to adjust the splitter
        static private void MovePropertyGridSplitter(PropertyGrid propertyGrid, int x)
        {
            // This reads the grid's non-public "gridView" field and calls its "MoveSplitterTo"
            // with x. If either member is absent or the call fails, the empty catch leaves the
            // splitter unchanged.
            try
            {
                // get the PropertyGridView control
                object gridView = typeof(PropertyGrid).InvokeMember("gridView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField, null, propertyGrid, null);

                // call MoveSplitterTo
                gridView.GetType().InvokeMember("MoveSplitterTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, gridView, new object[] { x });
            }
            catch
            {
            }
        }

        #endregion

        #endregion

        #region Tuning Item's Selection and SizeMode

        /// <summary>
        /// Returns true only if a matching row was found and made the selected item. The grid is
        /// focused first, then the row is selected.
        /// </summary>
        public static bool SelectProperty(PropertyGrid grid, string propName)
        {
            bool isSuccessful = false;
            if (grid != null)
            {
                GridItem gridItem = GetGridItemFromPropertyGrid(grid, propName);
                if (gridItem != null)
                {
                    grid.Select();
                    grid.SelectedGridItem = gridItem;
                    isSuccessful = true;
                }
            }
            return isSuccessful;
        }

        private static GridItem GetGridItemFromPropertyGrid(PropertyGrid grid, string propItemName)
        {
            GridItemCollection gridItemCol = GetAllGridEntries(grid);
            if (gridItemCol != null)
            {
                GridItem gridItem = FindGridItem(gridItemCol, propItemName);
                if (gridItem != null)
                    return gridItem;
            }
            return null;
        }

        /// <summary>
        /// Searches one level at a time. All items at the current level are checked by Label and by
        /// ObjectIDAttribute ID before any children are searched, so a shallower match wins over a
        /// deeper one. The attribute test compares exact types, so subclasses of ObjectIDAttribute
        /// are not matched.
        /// </summary>
        private static GridItem FindGridItem(GridItemCollection itemCollection, string propItemName)
        {
            if (itemCollection == null)
                return null;

            foreach (GridItem item in itemCollection)
            {
                if (item.Label == propItemName)
                    return item;

                // Category rows may have no PropertyDescriptor; they are skipped here.
                if (item.PropertyDescriptor != null && item.PropertyDescriptor.Attributes != null)
                {
                    foreach (Object atr in item.PropertyDescriptor.Attributes)
                    {
                        if (atr.GetType() == typeof(PropertyGridBasePanel.ObjectIDAttribute))
                        {
                            if ((atr as PropertyGridBasePanel.ObjectIDAttribute).ID == propItemName)
                                return item;
                        }
                    }
                }
            }

            foreach (GridItem item in itemCollection)
            {
                GridItem result = FindGridItem(item.GridItems, propItemName);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// This calls the non-public GetPropertyGridView and then that view's GetAllGridEntries. It
        /// returns null when either call is missing or throws, which makes SelectProperty report
        /// false.
        /// </summary>
        private static GridItemCollection GetAllGridEntries(PropertyGrid grid)
        {
            try
            {
                var workMethod = typeof(PropertyGrid).GetMethod("GetPropertyGridView", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new Type[] { }, null);
                var workObj = workMethod.Invoke(grid, null) as Control;
                return (GridItemCollection)workObj.GetType().InvokeMember("GetAllGridEntries", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, workObj, null);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
