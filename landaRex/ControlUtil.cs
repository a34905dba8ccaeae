/*
 * Helpers that size, position, show and hide, and restyle WinForms controls, grids and table
 * layouts. Most methods return at once on a null argument and walk the control tree recursively
 * through Controls, so calling one on a form reaches every nested child. The height helpers work
 * together: GetControlAbsoluteHeight recurses through the tree and, per control kind, adds
 * GetTableAbsoluteHeight, GetGroupBoxHeight or GetTabControlHeight. GetGroupBoxHeight and
 * GetGroupBoxWidth store their last result in static fields shared by every caller. The
 * DataGridView helpers measure text by drawing into a throwaway bitmap and only ever widen columns
 * to fit it, except AdjustRightColumnWidthToView, which can also shrink the last column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace landaRex
{
    /// <summary>
    /// A static class whose only shared state is ControlBackColor and the two cached group box
    /// measurements at the end of the class.
    /// </summary>
    public static class ControlUtil
    {
        #region Properties 

        /// <summary>
        /// Application-wide color that SetEnableDefaultColors gives to enabled controls; setting it
        /// changes the color used by every later call.
        /// </summary>
        public static Color ControlBackColor { get; set; } =
            System.Drawing.SystemColors.ControlLightLight;

        #endregion

        #region Methods

        /// <summary>
        /// Converts a size laid out under designTimeScaleDimensions into the owner form's
        /// AutoScaleDimensions. Example: value 120x26, design 6x13, owner 12x26 gives factors 20
        /// and 2, so the result is 240x52. When the dimensions already match, value comes back
        /// unchanged.
        /// </summary>
        public static SizeF GetScaledSize(SizeF designTimeScaleDimensions, Form owner, SizeF value)
        {
            // With no owner the result is 1x1, not value.
            if (owner == null) return new SizeF(1f,1f);
            SizeF size = owner.AutoScaleDimensions;

            if (size.Width == designTimeScaleDimensions.Width && size.Height == designTimeScaleDimensions.Height) return value;

            // The factors are value in design units; multiplying by the owner's dimensions
            // converts them.
            float factorX = value.Width / designTimeScaleDimensions.Width;
            float factorY = value.Height / designTimeScaleDimensions.Height;

            return new SizeF(factorX * size.Width, factorY * size.Height);
        }

        /// <summary>
        /// Moves owner so it opens around the mouse cursor but stays inside mainApp's bounds,
        /// reduced by mainApp's Margin and a 40-pixel border. The horizontal and vertical axes are
        /// clamped independently.
        /// </summary>
        public static void SetDialogPosition(Form owner, Form mainApp)
        {
            if (owner == null || mainApp == null) return;
            // Minimum distance, in pixels, kept between the dialog and the edges of the main
            // window.
            int borderWidth = 40;

            Point currentCursorPosition = Cursor.Position;
            Size ownerSize = owner.Size;

            // From here on ownerSize holds half the dialog size; with odd sizes, doubling it back
            // later is one pixel short.
            ownerSize.Width = ownerSize.Width / 2;
            ownerSize.Height = ownerSize.Height / 2;
            
            // Location and size are reduced by Margin, so the clamping rectangle is the inner area
            // of mainApp.
            Point mainAppLocation = mainApp.Location;
            mainAppLocation.X = mainAppLocation.X + mainApp.Margin.Left;
            mainAppLocation.Y = mainAppLocation.Y + mainApp.Margin.Top;

            Size mainAppSize = mainApp.Size;
            mainAppSize.Width = mainAppSize.Width - mainApp.Margin.Horizontal;
            mainAppSize.Height = mainAppSize.Height - mainApp.Margin.Vertical;

            //default location
            Point newOwnerLocation = new Point(currentCursorPosition.X - ownerSize.Width, currentCursorPosition.Y - ControlUtil.GetTitleBarHeight(owner));
            // Same point as the default location: half the dialog width left of the cursor, and
            // the title bar height above it, so the cursor lands near the top of the client area.
            Point leftUpCorner = new Point(currentCursorPosition.X - ownerSize.Width, currentCursorPosition.Y - ControlUtil.GetTitleBarHeight(owner));
            // Bottom-right corner of the dialog at its default position; ownerSize.Height times
            // two gives the full height again.
            Point rightBottomCorner = new Point(currentCursorPosition.X + ownerSize.Width, currentCursorPosition.Y + (ownerSize.Height*2) - ControlUtil.GetTitleBarHeight(owner));
            
                // The left edge is checked first, and the right edge only when the left one fits;
                // a dialog wider than the area is pinned to the left. Example: cursor (100, 300),
                // dialog 400x300, area (0,0) 1000x800 with title bar 30: left corner X is -100,
                // below 40, so X becomes 40; Y stays 270 because the bottom, 570, is within 760.
                if (leftUpCorner.X < mainAppLocation.X + borderWidth)
                {
                    newOwnerLocation.X = mainAppLocation.X + borderWidth;
                }
                else if (rightBottomCorner.X > mainAppLocation.X + mainAppSize.Width - borderWidth) //adjust width dialog borders 
                {
                    // Right-aligns the dialog, full width (twice the half width), 40 pixels inside
                    // the right edge.
                    newOwnerLocation.X = (mainAppLocation.X + mainAppSize.Width) - (ownerSize.Width * 2) - borderWidth;
                }

                if (leftUpCorner.Y < mainAppLocation.Y + borderWidth)
                {
                    newOwnerLocation.Y = mainAppLocation.Y + borderWidth;
                }
                else if (rightBottomCorner.Y > mainAppLocation.Y + mainAppSize.Height - borderWidth) //adjust height dialog borders 
                {
                    // Bottom-aligns the dialog 40 pixels above the bottom edge of the area.
                    newOwnerLocation.Y = (mainAppLocation.Y + mainAppSize.Height) - (ownerSize.Height * 2) - borderWidth;
                }
            
            owner.Location = newOwnerLocation;
        }

        /// <summary>
        /// Sets the margin of every NumericUpDown in the tree under ctrl to size pixels on all four
        /// sides.
        /// </summary>
        public static void AdjustNumericUpDownMargins(Control ctrl, int size)
        {
            // The type test is an exact match, so classes derived from NumericUpDown keep their
            // margins.
            if (ctrl == null) return;

            // Change margins of this control.
            if (ctrl.GetType() == typeof(NumericUpDown)) ((NumericUpDown)ctrl).Margin = new Padding(size);

            // Recurse into this control's children.
            foreach (Control ctrlChild in ctrl.Controls)
            {
                // Recursion covers every child, including those of a NumericUpDown itself.
                ControlUtil.AdjustNumericUpDownMargins(ctrlChild, size);
            }
        }

        /// <summary>
        /// Makes pictureBox exactly fit its current image with a single-line border, and makes the
        /// table's first row tall enough for it.
        /// </summary>
        public static void InitializeOperationImage(TableLayoutPanel CustomTableLayoutPanel, PictureBox pictureBox)
        {
            // Without an image there is no size to fit, so nothing changes.
            if (CustomTableLayoutPanel == null || pictureBox?.Image == null) return;

            //reset picturebox size according to the active image
            Size pictureBoxSizeActive = new Size(pictureBox.Image.Width + 2, pictureBox.Image.Height + 2);
            // Setting Maximum, Minimum and Size to the same value, two pixels larger than the
            // image, one per side, fixes the box so layout cannot stretch it.
            pictureBox.MaximumSize = pictureBoxSizeActive;
            pictureBox.MinimumSize = pictureBoxSizeActive;
            // Example: a 16x16 image gives an 18x18 box and a first row 22 pixels high.
            pictureBox.Size = pictureBoxSizeActive;

            //reset row height according to the new picturebox size
            if (CustomTableLayoutPanel.RowCount > 0) CustomTableLayoutPanel.RowStyles[0] = new RowStyle(SizeType.Absolute, pictureBoxSizeActive.Height + 4);
                        
            //display operation borders
            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            // CenterImage keeps the image centered inside the extra pixels.
            pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        /// <summary>
        /// Depth-first search of the tree rooted at ctrlContainer, the container itself included,
        /// for a control whose runtime type equals ctrlType exactly; derived types do not match.
        /// </summary>
        public static bool ContainsControlType(Control ctrlContainer, Type ctrlType)
        {
            if (ctrlContainer != null && ctrlType != null)
            {
                  // Checked before the children so a matching container ends the search at once.
                  if (ctrlContainer.GetType() == ctrlType) return true;

                foreach (Control ctr in ctrlContainer.Controls)
                {
                    // The first match anywhere below stops the loop and all outer recursion
                    // levels.
                    if (ControlUtil.ContainsControlType(ctr, ctrlType)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same exact-type, depth-first walk as ContainsControlType, but returns the first match in
        /// pre-order (the container, then each child's subtree in Controls order), or null.
        /// </summary>
        public static Control GetFirstControlOfType(Control ctrlContainer, Type ctrlType)
        {
            if (ctrlContainer != null && ctrlType != null)
            {
                if (ctrlContainer.GetType() == ctrlType) return ctrlContainer;

                foreach (Control ctr in ctrlContainer.Controls)
                {
                    Control ctrlRet = ControlUtil.GetFirstControlOfType(ctr, ctrlType);
                    if (ctrlRet != null) return ctrlRet;
                }
            }
            return null;
        }

        /// <summary> widens the columns without a width in the dictionary to fit their header text,
        /// limited by minColumnWidth and maxColumnWidth
        /// </summary> 
        public static void InitializeDataGridViewColumnWidth(DataGridView gridView, int minColumnWidth, int maxColumnWidth, int addColumnWidth,  SortedDictionary<string, int> dictionaryWidth)
        {
            // Both inputs are required: with no dictionary no column is widened.
            if (gridView == null) return;
            if (dictionaryWidth == null) return;

            // Columns whose name has a stored width are skipped; a stored value of -1 counts as no
            // width and the column is measured.
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                int width = -1;
                if (dictionaryWidth != null && !dictionaryWidth.TryGetValue(column.Name, out width)) width = -1;

                if (width == -1) //no value in dictionary, calculate desired size by column header text size
                {
                    // The bitmap exists only to obtain a Graphics for MeasureString; its contents
                    // are never used.
                    using (Bitmap b = new Bitmap(column.Width, gridView.ColumnHeadersHeight)) //create size of control
                    {
                        using (Graphics g = Graphics.FromImage(b)) //get graphical representation of control
                        {
                            //use column header width, take into consideration multiple lined headers "\n" 
                            string replace = column.HeaderText.Replace(' ', '\n'); //every space starts a new header line
                            // With spaces turned into line breaks, the measured width is that of
                            // the longest word, plus the addColumnWidth padding. Example: "Total
                            // Amount" is measured as "Total" over "Amount".
                            int txtWidth = (int)g.MeasureString(replace, gridView.Font).Width + addColumnWidth;

                            int currentGridViewTxtWidth = column.Width;

                            // Columns are only widened, never narrowed. The new width is clamped:
                            // a 60-pixel text width with minColumnWidth 80 gives 80, one of 300
                            // with maxColumnWidth 200 gives 200.
                            if (txtWidth > currentGridViewTxtWidth)
                            {
                                if (txtWidth < minColumnWidth) column.Width = minColumnWidth;
                                else
                                {
                                    if (txtWidth > maxColumnWidth) column.Width = maxColumnWidth;
                                    else column.Width = txtWidth;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives minWidthHeader to columns whose dictionary entry holds -1 and whose current width
        /// is 0; every other column is left alone.
        /// </summary>
        public static void InitializeDataGridViewMinWidth(DataGridView mDataGridView, SortedDictionary<string, int> dictionaryWidth,  int minWidthHeader)
        {
            if (mDataGridView == null) return;
            if (dictionaryWidth == null) return;
            // Because only existing keys are iterated, TryGetValue always succeeds here, and the
            // -1 test depends entirely on the stored value.
            foreach (string columnName in dictionaryWidth.Keys)
            {
                int width = -1;
                if (!dictionaryWidth.TryGetValue(columnName, out width)) width = -1;

                if (width == -1) //no value in dictionary, set minWidthHeader
                {
                    // Keys that name no column of the grid are ignored.
                    if (mDataGridView.Columns.Contains(columnName) && mDataGridView.Columns[columnName].Width == 0)
                        mDataGridView.Columns[columnName].Width = minWidthHeader;
                }
            }
        }


        /// <summary> addToTextWidth parameter: width added to the text width
        /// maxWidth: maximum column width</summary>
        public static void InsertDataCellAdjustColumnWidth(DataGridView gridView, string columnID, int rowIndex, object cellValue, 
                                                           int addToTextWidth, int maxWidth, bool autoSize)
        {
            // A null value returns without touching the cell, so it cannot be used to clear a
            // cell.
            if (gridView == null) return;
            if (cellValue == null) return;
            // Rows outside 0 to RowCount - 1 are rejected before any lookup.
            if (rowIndex < 0 || rowIndex > (gridView).RowCount-1) return;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                // Only the first column with the matching name is handled, because of the return
                // below; if none matches, the value is not stored anywhere.
                if (column.Name == columnID)
                {
                    using (Bitmap b = new Bitmap(column.Width, gridView.Rows[rowIndex].Height)) //create size of control
                    {
                        using (Graphics g = Graphics.FromImage(b))//get graphical representation of control
                        {
                            // The value is stored whether or not autoSize is set.
                            gridView[column.Index, rowIndex].Value = cellValue;
                            if (autoSize)
                            {
                                // Measures the value's ToString text with the grid font and adds
                                // addToTextWidth; the column only grows, up to maxWidth. Example:
                                // text 120, add 10, column 100, max 200: the column becomes 130.
                                int txtWidth = (int)g.MeasureString(cellValue.ToString(), gridView.Font).Width + addToTextWidth;
                                if (txtWidth > column.Width)
                                {
                                    if (txtWidth < maxWidth) column.Width = txtWidth;
                                    else column.Width = maxWidth;
                                }
                            }
                            return;
                        } //using
                    } // using
                }
            }
        }

        /// <summary>
        /// Stores imageValue, which may be null, in the named column's cell at rowIndex; unknown
        /// column names and out-of-range rows change nothing.
        /// </summary>
        public static void InsertDataCellImage(DataGridView gridView, string columnID, int rowIndex, Bitmap imageValue)
        {
            if (gridView == null) return;
            if (rowIndex < 0 || rowIndex > gridView.RowCount-1) return;
            foreach (DataGridViewColumn column in gridView.Columns)
            {
                if (column.Name == columnID)
                {
                    gridView[column.Index, rowIndex].Value = imageValue;
                    return;
                }
            }

        }

        /// <summary> method for fitting the last column width to the visible width of the DataGridView
        /// smallDiffFactor parameter: width subtracted from the last column, so that a small difference does not force a horizontal scroll bar
        /// lastColumnOptimalWidth: the width the last column keeps when the columns are wider than the grid view
        /// </summary>
        public static void AdjustRightColumnWidthToView(DataGridView gridView, int maxTextWidth , int smallDiffFactor, int lastColumnOptimalWidth, DataGridViewColumn lastColumn)
        {
            // maxTextWidth is not read by this method.
            if (gridView == null) return;
            if (lastColumn == null) return;

            // grdWidth collects the width the grid content needs: visible columns, one pixel for
            // the border, row headers and, below, the vertical scroll bar.
            int grdWidth = gridView.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) + 1; //the actual visible and calculated width of the columns + 1 px for grid right border visibility 

            if (gridView.RowHeadersVisible) grdWidth += gridView.RowHeadersWidth;

            int rowHeight = gridView.Rows.GetRowsHeight(DataGridViewElementStates.Visible);
            if (gridView.ColumnHeadersVisible) rowHeight += gridView.ColumnHeadersHeight;

            // When visible rows plus column headers are taller than the grid, a vertical scroll
            // bar takes width and is counted.
            if (gridView.Height < rowHeight) grdWidth += SystemInformation.VerticalScrollBarWidth;

            //set correct column width of the last column
            if (gridView.Width > grdWidth)
            {
                // Example: grid 500, content 451, last column 100, smallDiffFactor 5: the column
                // grows to 100 + 49 - 5 = 144.
                int freeWidth = (gridView.Width) - grdWidth;
                lastColumn.Width = (lastColumn.Width + freeWidth) - smallDiffFactor;
            }
            else if (gridView.Width < grdWidth)
            {
                // Example: grid 400, content 451, last column 100, smallDiffFactor 5, optimal 60:
                // 100 - 51 - 5 = 44 is not above 60, so the column is set to 60. The optimal width
                // can therefore also make the column wider.
                int extraWidth = grdWidth - gridView.Width;
                if (lastColumnOptimalWidth < (lastColumn.Width - extraWidth) - smallDiffFactor)
                {
                    lastColumn.Width = (lastColumn.Width - extraWidth) - smallDiffFactor;
                }
                else lastColumn.Width = lastColumnOptimalWidth;
            }
        }

        /// <summary>
        /// Shows or hides every control placed in the given row; the row's style and height stay as
        /// they are.
        /// </summary>
        public static void SetTableRowVisibility(TableLayoutPanel table, int row, bool visible)
        {
            if (table == null) return;
            // A row at or beyond RowCount leaves the table unchanged.
            if (table.RowCount <= row) return;

            for (int column = 0; column < table.ColumnCount; column++)
            {
                Control contr = table.GetControlFromPosition(column, row);
                if (contr != null)
                {
                    contr.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Extension overload that also sizes the row: Absolute defHeight when shown and Absolute 0
        /// when hidden, so the hidden row takes no space. The RowStyles collection must hold an
        /// entry at row, because the style is replaced by index.
        /// </summary>
        public static void SetTableRowVisibility(this TableLayoutPanel table, int row, float defHeight, bool visible)
        {
            if (table == null) return;
            if (table.RowCount <= row) return;

            for (int column = 0; column < table.ColumnCount; column++)
            {
                Control contr = table.GetControlFromPosition(column, row);
                if (contr != null)
                {
                    contr.Visible = visible;
                }
            }

            if (visible) table.RowStyles[row] = new RowStyle(SizeType.Absolute, defHeight);
            else table.RowStyles[row] = new RowStyle(SizeType.Absolute, 0);
        }

        /// <summary>
        /// Shows or hides the row's controls and sets its style to Percent 100 or Percent 0. The
        /// 100 is relative to other percent rows, so a hidden row frees its share for them.
        /// </summary>
        public static void SetTableRowVisibilityFullPercent(TableLayoutPanel table, int row, bool visible)
        {
            if (table == null) return;
            if (table.RowCount <= row) return;

            for (int column = 0; column < table.ColumnCount; column++)
            {
                Control contr = table.GetControlFromPosition(column, row);
                if (contr != null)
                {
                    contr.Visible = visible;
                }
            }

            if (visible) table.RowStyles[row] = new RowStyle(SizeType.Percent, 100);
            else table.RowStyles[row] = new RowStyle(SizeType.Percent, 0);
        }
         

        /// <summary>
        /// Column counterpart of the row overload with a height: controls in every row of the
        /// column are toggled and the column becomes Absolute defWidth or 0.
        /// </summary>
        public static void SetTableColumnVisibility(TableLayoutPanel table, int column, float defWidth, bool visible)
        {
            if (table == null) return;
            if (table.ColumnCount <= column) return;

            for (int row = 0; row < table.RowCount; row++)
            {
                Control contr = table.GetControlFromPosition(column, row);
                if (contr != null)
                {
                    contr.Visible = visible;
                }
            }
            // ColumnStyles must hold an entry at column, because the style is replaced by index.
            if (visible) table.ColumnStyles[column] = new ColumnStyle(SizeType.Absolute, defWidth);
            else table.ColumnStyles[column] = new ColumnStyle(SizeType.Absolute, 0);
        }

        /// <summary>
        /// Gives every Absolute row the same height; Percent and AutoSize rows keep their styles.
        /// RowStyles needs an entry for each row up to RowCount.
        /// </summary>
        public static void AdjustAbsTableRows(TableLayoutPanel table, float height)
        {
            if (table != null)
            {
                for (int row = 0; row < table.RowCount; row++)
                {
                    if (table.RowStyles[row].SizeType == SizeType.Absolute)
                    {
                        table.RowStyles[row] = new RowStyle(SizeType.Absolute, height);
                    }
                }
            }
        }

        /// <summary>
        /// Gives every Absolute column the same width; other columns keep their styles.
        /// </summary>
        public static void AdjustAbsTableColumns(TableLayoutPanel table, float width)
        {
            if (table != null)
            {
                for (int column = 0; column < table.ColumnCount; column++)
                {
                    if (table.ColumnStyles[column].SizeType == SizeType.Absolute)
                    {
                        table.ColumnStyles[column] = new ColumnStyle(SizeType.Absolute, width);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the whole non-client height of the form, that is Height minus client height, so
        /// any bottom border is included with the caption; 0 for null.
        /// </summary>
        public static int GetTitleBarHeight(Form owner)
        {
            if (owner == null) return 0;
            return owner.Height - owner.ClientSize.Height;
        }

        /// <summary>
        /// Height of the tab control outside its page area, plus its vertical margin.
        /// TabControl.Padding is a Point, so its Y is added twice, once for each side.
        /// </summary>
        public static int GetTabControlHeight(TabControl tabControl)
        {
            return tabControl.Height - tabControl.DisplayRectangle.Height + tabControl.Margin.Vertical + tabControl.Padding.Y * 2;
        }

        /// <summary>
        /// Measures the vertical space a group box adds around its content: frame and caption,
        /// margin and padding. With a null argument the last cached result is returned (0 before
        /// the first measurement).
        /// </summary>
        public static int GetGroupBoxHeight(GroupBox groupBox) 
        {
            if (groupBox == null) return groupBoxHeight;

            int row = -1;
            int column = -1;
            Control parentControl = groupBox.Parent;

            // When the parent is a TableLayoutPanel, the group box is taken out of its cell while
            // being measured and put back at the same column and row afterwards.
            if (parentControl != null && CommonUtil.IsFromBaseType(typeof(TableLayoutPanel), parentControl))
            {
                TableLayoutPanel tableLayoutPanel = parentControl as TableLayoutPanel;

                //remove the current groupBox to determine its original height
                for (int r = 0; r < tableLayoutPanel.RowCount; r++)
                {
                    // The nested loops look for the cell that holds the group box.
                    if (tableLayoutPanel.RowStyles.Count >= r)
                    {
                        for (int c = 0; c < tableLayoutPanel.ColumnCount; c++)
                        {
                            if (tableLayoutPanel.ColumnStyles.Count >= c)
                            {
                                Control current = tableLayoutPanel.GetControlFromPosition(c, r);
                                if (current != null)
                                {
                                    if (current.Equals(groupBox))
                                    {
                                        row = r;
                                        column = c;

                                        // Setting both loop counters to their limits ends both
                                        // loops after the match.
                                        r = tableLayoutPanel.RowCount;
                                        c = tableLayoutPanel.ColumnCount;

                                        // Because the group box is later re-added with
                                        // Controls.Add, its position in the parent's Controls
                                        // collection can change.
                                        tableLayoutPanel.Controls.Remove(groupBox);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The size is irrelevant; any height works, because only the difference to the display
            // rectangle is measured. The group box gets its original height back afterwards.
            int originalHeight = groupBox.Height;
            // Height 100 is set temporarily so the display rectangle is computed for a known
            // height.
            groupBox.Height = 100;
            // The result is stored in the shared static field as well as returned.
            groupBoxHeight = groupBox.Height - groupBox.DisplayRectangle.Height + 
                                               groupBox.Margin.Vertical + 
                                               groupBox.Padding.Vertical;
            // Restored before re-adding, so the group box keeps its size in the table.
            groupBox.Height = originalHeight;

            if (parentControl != null && CommonUtil.IsFromBaseType(typeof (TableLayoutPanel), parentControl) && row >= 0 && column >= 0)
            {
                (parentControl as TableLayoutPanel).Controls.Add(groupBox, column, row);
            }
            return groupBoxHeight;
        }

        /// <summary>
        /// Horizontal counterpart of GetGroupBoxHeight. With no argument a new, unparented GroupBox
        /// is measured, which gives the width around content for a default group box. The measured
        /// group box is left 100 pixels wide afterwards.
        /// </summary>
        public static int GetGroupBoxWidth(GroupBox groupBox = null) 
        {
            // The new GroupBox has no parent, so the table removal and re-add below are skipped.
            if (groupBox == null) groupBox = new GroupBox(); //custom init

            int row = -1;
            int column = -1;
            Control parentControl = groupBox.Parent;

            if (parentControl != null && CommonUtil.IsFromBaseType(typeof(TableLayoutPanel), parentControl))
            {
                TableLayoutPanel tableLayoutPanel = parentControl as TableLayoutPanel;

                //remove the current groupBox to determine its original width
                for (int r = 0; r < tableLayoutPanel.RowCount; r++)
                {
                    if (tableLayoutPanel.RowStyles.Count >= r)
                    {
                        for (int c = 0; c < tableLayoutPanel.ColumnCount; c++)
                        {
                            if (tableLayoutPanel.ColumnStyles.Count >= c)
                            {
                                Control current = tableLayoutPanel.GetControlFromPosition(c, r);
                                if (current != null)
                                {
                                    if (current.Equals(groupBox))
                                    {
                                        row = r;
                                        column = c;

                                        r = tableLayoutPanel.RowCount;
                                        c = tableLayoutPanel.ColumnCount;

                                        tableLayoutPanel.Controls.Remove(groupBox);
                                    }
                                }
                            }
                        }
                    }
                }
            }


            groupBox.Width = 100;
            // Width outside the display rectangle plus horizontal margin and padding, cached in
            // groupBoxWidth.
            groupBoxWidth = groupBox.Width - groupBox.DisplayRectangle.Width + 
                                              groupBox.Margin.Horizontal + 
                                              groupBox.Padding.Horizontal;

            if (parentControl != null && CommonUtil.IsFromBaseType(typeof(TableLayoutPanel), parentControl) && row >= 0 && column >= 0)
            {
                (parentControl as TableLayoutPanel).Controls.Add(groupBox, column, row);
            }
            return groupBoxWidth;
        }
        

        /// <summary> calculates the combined height of all absolute cells from top to bottom (rows of type Absolute with 0 height are excluded)</summary>
        public static float GetControlAbsoluteHeight(Control ctrl, bool onlyMaxChildHeight)
        {
            // Recursively adds the fixed vertical space of ctrl and its descendants; each branch
            // below handles one kind of container, and a control with no children adds 0.
            float height = 0;
            if (ctrl == null) return height;

            float maxRow = 0;
            float current = 0;

            // TableLayoutPanel is tested before Panel, because TableLayoutPanel derives from Panel
            // and would otherwise be treated like a plain panel.
            if (CommonUtil.IsFromBaseType(typeof(TableLayoutPanel), ctrl))
            {
                TableLayoutPanel table;
                if ((table = ctrl as TableLayoutPanel) != null)
                {
                    // The table's own Absolute row heights come first; the controls in its cells
                    // are added below.
                    current = current + GetTableAbsoluteHeight(table);
                    
                    List<Control> controls = new List<Control>();
                    for (int row = 0; row < table.RowCount; row++)
                    {
                        if (table.RowStyles.Count >= row)
                        {
                            // Absolute rows with zero height are treated as hidden, and their
                            // controls are skipped.
                            if (table.RowStyles[row].SizeType == SizeType.Absolute && table.RowStyles[row].Height == 0) continue;
                            
                            for (int column = 0; column < table.ColumnCount; column++)
                            {
                                Control ctrlFromPossition = table.GetControlFromPosition(column, row);
                                if (ctrlFromPossition != null)
                                {
                                    // The list keeps a control found at several positions from
                                    // being counted more than once.
                                    bool exists = false;
                                    foreach (Control listedControl in controls)
                                    {
                                        if (listedControl != null && ctrlFromPossition.Equals(listedControl))
                                        {
                                            exists = true;
                                        }
                                    }
                                    
                                    if (!exists)
                                    {
                                        controls.Add(ctrlFromPossition);

                                        // Cell contents are always measured with
                                        // onlyMaxChildHeight false, whatever the caller passed.
                                        current = current + GetControlAbsoluteHeight(ctrlFromPossition, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }

                //GroupBox
            else if (CommonUtil.IsFromBaseType(typeof(GroupBox), ctrl))
            {
                // Group box: frame height plus the sum of all child heights, stacked.
                current = current + GetGroupBoxHeight(ctrl as GroupBox);

                foreach (Control ctrlChild in ctrl.Controls)
                {
                    current += GetControlAbsoluteHeight(ctrlChild, onlyMaxChildHeight);
                }
            }
                //TabControl
            else if (CommonUtil.IsFromBaseType(typeof(TabControl), ctrl))
            {
                // Tab control: only the tallest child page counts, since one page is shown at a
                // time.
                current = current + GetTabControlHeight(ctrl as TabControl);

                float maxChildHeight = 0;
                foreach (Control ctrlChild in ctrl.Controls)
                {
                    maxChildHeight = Math.Max(maxChildHeight, GetControlAbsoluteHeight(ctrlChild, onlyMaxChildHeight));
                }
                current = current + maxChildHeight;
            }
            else if (CommonUtil.IsFromBaseType(typeof(TabPage), ctrl))
            {
                // TabPage derives from Panel, so it is tested first; both branches compute margin
                // and padding plus the sum of the children.
                current += ctrl.Margin.Vertical + ctrl.Padding.Vertical;
                foreach (Control ctrlChild in ctrl.Controls)
                {
                    current += GetControlAbsoluteHeight(ctrlChild, onlyMaxChildHeight);
                }
            }
            else if (CommonUtil.IsFromBaseType(typeof(Panel), ctrl))
            {
                current += ctrl.Margin.Vertical + ctrl.Padding.Vertical;
                foreach (Control ctrlChild in ctrl.Controls)
                {
                    current += GetControlAbsoluteHeight(ctrlChild, onlyMaxChildHeight);
                }
            }
            else
            {
                foreach (Control ctrlChild in ctrl.Controls)
                {
                    current = current + GetControlAbsoluteHeight(ctrlChild, onlyMaxChildHeight);
                }
            }

            // current is never below 0 from these branches, so both paths return current; with
            // onlyMaxChildHeight a negative total would be clamped to 0.
            if (onlyMaxChildHeight) maxRow = Math.Max(maxRow, current);
            else height = height + current;

            if (onlyMaxChildHeight) height = maxRow;
                
            return height;
        }

        /// <summary>
        /// Extension method that sums the heights of Absolute rows only; Percent and AutoSize rows
        /// add nothing. Example: Absolute 30, Percent 50, Absolute 20 gives 50.
        /// </summary>
        public static float GetTableAbsoluteHeight(this TableLayoutPanel table)
        {
            float height = 0;
            if (table != null)
            {
                for (int row = 0; row < table.RowCount; row++)
                {
                    if (table.RowStyles[row].SizeType == SizeType.Absolute)
                    {
                        height += table.RowStyles[row].Height;
                    }
                }
            }
            return height;
        }

        /// <summary>sums only the absolute column widths of the table</summary>
        public static float GetTableAbsoluteWidth(TableLayoutPanel table)
        {
            // Same summing rule for columns: only Absolute widths are added.
            float width = 0;
            if (table != null)
            {
                for (int column = 0; column < table.ColumnCount; column++)
                {
                    if (table.ColumnStyles[column].SizeType == SizeType.Absolute)
                    {
                        width += table.ColumnStyles[column].Width;
                    }
                }
            }
            return width;
        }

        /// <summary>
        /// method for showing the cell borders of all table layout panels in the control tree
        /// </summary>
        public static void ShowTableBorders(Control ctrl)
        {
            if (ctrl == null) return;

            // Show borders of this control.
            if (ctrl.GetType() == typeof(TableLayoutPanel) || ctrl.GetType().BaseType == typeof(TableLayoutPanel))
                ((TableLayoutPanel)ctrl).CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            // Recurse into this control's children.
            foreach (Control ctrlChild in ctrl.Controls)
            {
                // Recursion reaches tables nested at any depth below ctrl.
                ControlUtil.ShowTableBorders(ctrlChild);
            }
        }

        /// <summary> inserts a row at index and moves the controls below it down; row indexes begin from 0
        /// </summary>
        public static void InsertTableRow(TableLayoutPanel panel, int index, RowStyle row)
        {
            // Requests with a null panel, a negative index or a null style are ignored.
            if (panel == null) return;
            if (index < 0) return;
            if (row==null) return;

            //add a new line at the end 
            panel.RowCount++;
            // An index at or past the new RowCount appends the style at the end. This assumes
            // RowStyles held exactly the old RowCount entries.
            if (index >= panel.RowCount)
            {
                panel.RowStyles.Add(row); //end
            }
            else
            {
                // A placeholder style extends the collection by one so the shift below can write
                // to index i + 1.
                RowStyle rowStyle = new RowStyle();

                panel.RowStyles.Add(rowStyle);

                int i = panel.RowCount - 2;//that's from end to first
                // Shifts styles from the last old row down to index, one step each. Example:
                // RowCount 3 to 4, index 1: style 2 moves to 3, then style 1 moves to 2, and the
                // new style goes to 1.
                for (; i >= index; i--)
                {
                    // Copies SizeType and Height into a new RowStyle instead of moving the same
                    // object.
                    panel.RowStyles[i + 1] = new RowStyle(panel.RowStyles[i].SizeType, panel.RowStyles[i].Height);//shift row styles down
                }

                foreach (Control ctr in panel.Controls)
                {
                    i = panel.GetRow(ctr);
                    // Every control in row index or below moves one row down, so the new row
                    // starts empty.
                    if (i >= index)
                    {
                        panel.SetRow(ctr, i + 1);//move down existing rows
                    }
                }

                panel.RowStyles[index] = row; //add new row in middle / top...
            }
        }

        /// <summary>
        /// The bitmap passed in is modified in place, so other users of the same Bitmap also see
        /// magenta as transparent.
        /// </summary>
        public static void InsertButtonImage(Button button, Bitmap bmp)
        {
            if (button == null) return;
            if (bmp == null) return;

            bmp.MakeTransparent(Color.FromArgb(255,0,255)); //magenta becomes transparent
            // Tag and Text are cleared so only the image is shown.
            button.Tag = "";
            button.Text = "";
            button.Image = bmp;
            button.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// RadioButton version of InsertButtonImage, with the same in-place change to the bitmap.
        /// </summary>
        public static void InsertButtonImage(RadioButton rButton, Bitmap bmp)
        {
            if (rButton == null) return;
            if (bmp == null) return;

            bmp.MakeTransparent(Color.FromArgb(255, 0, 255)); //magenta becomes transparent
            rButton.Tag = "";
            rButton.Text = "";
            rButton.Image = bmp;
            rButton.ImageAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// method for fixing the control size by setting its minimum and maximum size
        /// </summary>
        public static void SetControlToFixedSize(Control control, Size size)
        {
            if (control == null) return;
            // The chained assignment runs right to left: MaximumSize, then MinimumSize, then Size,
            // all to the same value.
            control.Size = control.MinimumSize = control.MaximumSize = size;
        }

        /// <summary>
        /// Only size.Height is used; width 0 in MinimumSize and MaximumSize places no limit on the
        /// width.
        /// </summary>
        public static void SetControlToFixedHeight(Control control, Size size)
        {
            if (control == null) return;
            control.Size = new Size(control.Width, size.Height);
            control.MinimumSize = control.MaximumSize = new Size(0, size.Height);
        }

        /// <summary>
        /// Only size.Width is used; height 0 in the size limits places no limit on the height.
        /// </summary>
        public static void SetControlToFixedWidth(Control control, Size size)
        {
            if (control == null) return;
            control.Size = new Size(size.Width, control.Height);
            control.MinimumSize = control.MaximumSize = new Size(size.Width, 0);
        }

        /// <summary> method for setting a tooltip to a label whose text is wider than the label
        /// </summary>
        public static void SetToolTipForLongTextInLabels(ref Label label, ref ToolTip toolTip, Color color)
        {
            if (label == null) return;

            // The text is measured with TextRenderer in the label's font and compared with the
            // label width. The shared helper may create toolTip, and ref hands the new instance
            // back to the caller.
            if (!ControlUtil.SetToolTipForLongText(System.Windows.Forms.TextRenderer.MeasureText(label.Text, label.Font).Width, label.Width, ref toolTip, color))
                toolTip.Hide(label);

            // The tooltip text is always registered; when the text fits, the helper has
            // deactivated the ToolTip so it does not appear.
            toolTip.SetToolTip(label, label.Text);
        }

        /// <summary> method for setting a tooltip to a toolStripItem whose text is wider than the item
       /// </summary>
        public static void SetToolTipForLongTextInToolStrips(ref ToolStripStatusLabel tItem, Color color)
        {
            if (tItem == null) return;
            // AutoToolTip is turned off so the item shows ToolTipText instead of its own Text.
            tItem.AutoToolTip = false;
            if (System.Windows.Forms.TextRenderer.MeasureText(tItem.Text, tItem.Font).Width > tItem.Width)
            {
                // Text wider than the item becomes its tooltip; otherwise the tooltip is cleared.
                tItem.ToolTipText = tItem.Text;
            }
            else tItem.ToolTipText = string.Empty;
        }

        /// <summary>
        /// Creates the ToolTip if needed, sets zero delays, no fading or animation, white back
        /// color and the given fore color, then enables it only when textWidth exceeds compWidth.
        /// Active applies to the whole ToolTip component, so other controls sharing it are switched
        /// too.
        /// </summary>
        private static bool SetToolTipForLongText(int textWidth, int compWidth, ref ToolTip toolTip, Color color)
        {
            if (toolTip == null) toolTip = new ToolTip();
            toolTip.AutoPopDelay = 0;
            toolTip.InitialDelay = 0;
            toolTip.ReshowDelay = 0;
            toolTip.UseFading = false;
            toolTip.UseAnimation = false;
            toolTip.BackColor = Color.White;
            toolTip.ForeColor = color;

            if (textWidth > compWidth)
            {
                toolTip.ShowAlways = true;
                toolTip.Active = true;
                return true;
            }
            else
            {
                toolTip.ShowAlways = false;
                toolTip.Active = false;
                return false;
            }
        }
         

            /// <summary> method for enable/disable component and set BackColor, ForeColor
             /// </summary>
          public static void SetEnableDefaultColors(Control ctrl, bool enable)
                  {
                      // Only the colors change; the control's Enabled state is not touched here.
                      if (ctrl == null) return;

                      if (enable)
                      {
                          // Enabled look: the configurable ControlBackColor with normal text
                          // color. Disabled look: system control back color with gray text.
                          ctrl.BackColor = ControlUtil.ControlBackColor;
                          ctrl.ForeColor = System.Drawing.SystemColors.ControlText;
                      }
                      else
                      {
                          ctrl.BackColor = System.Drawing.SystemColors.Control;
                          ctrl.ForeColor = System.Drawing.SystemColors.GrayText;
                      }
                  }

        /// <summary> method for setting Font style to bold
        /// </summary>
        public static void SetControlFontToBold(Control ctrl)
        {
            if (ctrl?.Font == null) return;
            // The bold font comes from ObjectCache; a null result leaves the current font in
            // place.
            Font fBold = ObjectCache.GetFont(ctrl.Font, FontStyle.Bold);

            if (fBold != null) ctrl.Font = fBold;
        }

        /// <summary> method for ToolStripItems setting Font style to bold
        /// </summary>
  public static void SetControlFontToBold(ToolStripItem ctrl)
        {
            // ToolStripItem overload with the same rule: a null result leaves the font unchanged.
            if (ctrl?.Font == null) return;
            Font fBold = ObjectCache.GetFont(ctrl.Font, FontStyle.Bold);
            
            if (fBold != null) ctrl.Font = fBold;
        }

        /// <summary> method for setting CheckBox Align
        /// ctrl as container -e.g. groupbox
        /// </summary>
        public static void SetCheckBoxCheckAlign(Control ctrl, ContentAlignment align)
        {
            if (ctrl == null) return;

            // ctrl itself is not changed, only controls below it. The is test also matches classes
            // derived from CheckBox.
            foreach (Control ccDet in ctrl.Controls)//all component controls in parent container
            {
                if (ccDet != null)
                {
                    // Recursion descends only into controls that are not CheckBoxes, so controls
                    // inside a CheckBox are not visited.
                    if (ccDet is CheckBox)
                        ((CheckBox)ccDet).CheckAlign = align;
                    else SetCheckBoxCheckAlign(ccDet, align);
                }
            }
        }

        /// <summary> method for setting RadioButton Align
        /// ctrl as container -e.g. groupbox
        /// </summary>
        public static void SetRadioButtonCheckAlign(Control ctrl, ContentAlignment align)
        {
            if (ctrl == null) return;

            foreach (Control ccDet in ctrl.Controls)//all component controls in parent container
            {
                if (ccDet != null)
                {
                    // Same walk as SetCheckBoxCheckAlign: RadioButtons and derived types get the
                    // alignment, other controls are searched further.
                    if (ccDet is RadioButton)
                        ((RadioButton)ccDet).CheckAlign = align;
                    else SetRadioButtonCheckAlign(ccDet, align);
                }
            }
        }

        /// <summary> method for tranforming Label into a separator line
        /// </summary>
        public static void SetLabelToSeparatorLine(ref Label label, Orientation orientation)
        {
            if (label == null) return;

            // A horizontal line is one pixel high and anchored left and right, so it stretches
            // with its container's width. AutoSize is turned off first so the fixed height is
            // kept.
            if (orientation == Orientation.Horizontal)
            {
                label.AutoSize = false;
                label.Height = 1;
                label.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            label.BorderStyle = BorderStyle.None;
            // The line is drawn by the back color alone, with no border, in
            // GraphicsUtil.GroupBoxCaptionColor.
            label.BackColor = GraphicsUtil.GroupBoxCaptionColor;
            }
            else //Vertical
            {
                label.AutoSize = false;
                // A vertical line is one pixel wide and anchored top and bottom, so it stretches
                // with the container's height.
                label.Width = 1;
           
                label.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom);

            label.BorderStyle = BorderStyle.None;
            label.BackColor = GraphicsUtil.GroupBoxCaptionColor;
            }
        }

        /// <summary>
        /// Switches orientation while keeping the splitter at the same relative position, rounded
        /// to two decimals. Example: width 800 and distance 200 give 0.25; after switching to
        /// Horizontal with height 600, the distance becomes 150.
        /// </summary>
        public static void SwitchSplitContainerOrientation(SplitContainer splitContainer, Orientation orientation)
        {
            //get equal split distance
            int total = splitContainer.Orientation == Orientation.Horizontal
                    ? splitContainer.Height
                    : splitContainer.Width;

            // Horizontal orientation splits the height and Vertical splits the width, so the ratio
            // is taken along the axis that is split.
            decimal distance = System.Math.Round(((decimal)splitContainer.SplitterDistance / (decimal)total), 2);

            //orientation setup 
            splitContainer.Orientation = orientation;

            //set split distance
            int current = splitContainer.Orientation == Orientation.Horizontal
                ? splitContainer.Height
                : splitContainer.Width;
            // The cast to int drops the fraction of the new distance.
            int height = (int)((decimal)current * distance);
            splitContainer.SplitterDistance = height;
        }

        /// <summary>set Double buffer </summary>
         public static void SetDoubleBuffered(System.Windows.Forms.Control ctrl)
            {
            // In a terminal server session nothing is changed.
            if (System.Windows.Forms.SystemInformation.TerminalServerSession) return;
            if (ctrl == null) return;
            
            // Only descendants are processed; ctrl itself never gets the styles.
            foreach(Control cCont in ctrl.Controls)
            {
                if(cCont!=null)
                {
                // Applies to controls that CommonUtil.IsFromBaseType reports as Form or Panel
                // kinds; all others are only recursed into.
                if (CommonUtil.IsFromBaseType(typeof (System.Windows.Forms.Form), cCont) ||
                    CommonUtil.IsFromBaseType(typeof(System.Windows.Forms.Panel), cCont))
                {
                    // Set the value of the double-buffering style bits to true.
                    System.Reflection.MethodInfo[] ms = cCont.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // The non-public instance list includes the protected SetStyle inherited from
                    // Control; the two-parameter overload is the one that takes the style flags
                    // and a bool.
                    MethodInfo setStyle = null;
                    if (ms != null)
                    {
                        foreach (MethodInfo m in ms)
                        {
                            if (m != null)
                            {
                                if (StringUtil.EqualsNonCaseSensitive(m.Name, "setstyle"))
                                {
                                    System.Reflection.ParameterInfo[] parametereInfos = m.GetParameters();
                                    if (parametereInfos != null && parametereInfos.Length == 2)
                                    {
                                        setStyle = m;
                                        break; 
                                    }
                                }
                            }
                        }
                    }

                    // Turns the four painting styles on together in one SetStyle call.
                    if(setStyle != null)  setStyle.Invoke(cCont, new object[]{ System.Windows.Forms.ControlStyles.UserPaint
                                                                              | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint
                                                                              | System.Windows.Forms.ControlStyles.DoubleBuffer
                                                                              | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true});
                   

                    // Redraw the control.
                    MethodInfo updateStyles = null;
                    // UpdateStyles, with no parameters, applies the changed style bits to the
                    // control.
                    if (ms != null)
                    {
                        foreach (MethodInfo m in ms)
                        {
                            if (m != null)
                            {
                                if (StringUtil.EqualsNonCaseSensitive(m.Name, "updatestyles"))
                                {
                                    System.Reflection.ParameterInfo[] parametereInfos = m.GetParameters();
                                    if (parametereInfos != null && parametereInfos.Length == 0)
                                    {
                                        updateStyles = m;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (updateStyles != null) updateStyles.Invoke(cCont, new object[] {  });
                }
                    // Recursion runs for every child, whatever its type, so nested panels are
                    // reached even under other controls.
                    SetDoubleBuffered(cCont);
                }
            }
        }
        #endregion

        #region Fields Related To Tables and Graphics

        /// <summary>
        /// Last result of GetGroupBoxHeight, returned again when that method gets a null group box.
        /// </summary>
        private static int groupBoxHeight;
        /// <summary>
        /// Last result of GetGroupBoxWidth; it is written there but not read back.
        /// </summary>
        private static int groupBoxWidth;
        #endregion
    }
}
