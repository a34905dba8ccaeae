/*
 * Shows calculation instances in a grid, one row per instance, with a leading checkbox column, one
 * preview image and multi-line text columns built from each instance's blanks. The constructor
 * sets the settings key for column order, builds the columns, restores the saved order and sort,
 * and then wires the inner grid's events. InsertCalculationInstance and RemoveCalculationInstance
 * add and drop rows, and each row keeps its instance in Tag, which Objects, CheckedObjects and
 * SelectedObjects read back. Selection changes go out through BlankSelectedEvent, but only while
 * mAllowSelectionChangedEvent is true, so bulk row changes stay silent. Column widths are saved
 * only outside AutomaticSizeChanged Begin/End brackets; sort and order are kept in the property
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

using Sylenix.fmHyperDent.HDBase.AppGlobal;
using fmInterfaceBase;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Components;
using brasaRio.DataModels;

namespace brasaRio.UserControls
{
   /// <summary>
   /// Grid control whose rows each carry one fmCalculationInfo.CalculationInstance in Tag. Checkbox
   /// state and selection are reported to outside code through the events and delegate fields
   /// below.
   /// </summary>
   public class CalcDataGridView : CustomDataGridView
   {
      /// <summary>
      /// Receives the instances of the currently selected rows, as built by SelectedObjects, so
      /// handlers get a fresh list on every call.
      /// </summary>
      public delegate void BlankSelectedEventHandler(List<fmCalculationInfo.CalculationInstance> selObj);
      /// <summary>
      /// Raised from mDataGridView_SelectionChanged, a right-click that selects a new row,
      /// SortUpdate, SelectFirstEntry, ClearSelection and SelectDataRow.
      /// </summary>
      public event BlankSelectedEventHandler BlankSelectedEvent;

      public delegate void BlankDblClickedEventHandler();
      public event BlankDblClickedEventHandler BlankDblClickedEvent;

      /// <summary>
      /// Handler signature for GridUpdateEvent; it carries no data, so handlers must read the grid
      /// state themselves.
      /// </summary>
      public delegate void GridUpdateEventHandler();
      /// <summary>
      /// Raised by the GridUpdate override, which BuildGridColumns calls once the columns exist.
      /// </summary>
      public event GridUpdateEventHandler GridUpdateEvent;

      private ContextMenuStrip mContextMenuCalcGrid;
      /// <summary>
      /// Menu whose items OnContextMenuBuild moves into the base context menu. The setter disposes
      /// the menu it held before storing the new one, so assigning the same instance again disposes
      /// it and then keeps it.
      /// </summary>
      public ContextMenuStrip ContextMenuCalcGrid 
      { 
         get { return mContextMenuCalcGrid; }
         set 
         {
            if (mContextMenuCalcGrid != null)
            {
               mContextMenuCalcGrid.Dispose();
            }
            mContextMenuCalcGrid = value;
         }
      }

      /// <summary>
      /// Called from mDataGridView_MouseUp with a hit test that is already known to be a cell,
      /// rather than from the grid's own CellContentClick event. Only a hit in the checkbox column
      /// goes on to DataRowChecked.
      /// </summary>
      protected void mDataGridView_CellContentClick(object sender, DataGridView.HitTestInfo info)
      {
         if (info.ColumnIndex == mDataGridView.Columns.IndexOf(checkBoxColumn))
         {
            // Safe to index here because the caller passes only cell hits, whose RowIndex is a
            // real row.
            DataRowChecked(mDataGridView.Rows[info.RowIndex]);
         }
      }

      /// <summary>
      /// Reports the row's checkbox value, the row and the current selected rows to
      /// DGV_DataRowCheckedEvent. It does nothing when no handler is set. The bool cast expects
      /// every row to hold a bool in calc_checked, which InsertCalculationInstance sets to false.
      /// </summary>
      private void DataRowChecked(DataGridViewRow row)
      {
         if (row != null && DGV_DataRowCheckedEvent != null)
         {
            // The value read is whatever the cell holds at this moment; this method never writes
            // the cell.
            bool currentCheckState = (bool)row.Cells[mDataGridView.Columns.IndexOf(checkBoxColumn)].Value;
            DGV_DataRowCheckedEvent(currentCheckState, row, mDataGridView.SelectedRows);
         }
      }

      /// <summary>
      /// Created in BuildGridColumns. Its position is looked up with Columns.IndexOf at each use,
      /// so user reordering of columns does not break the lookups.
      /// </summary>
      DataGridViewCheckBoxColumn checkBoxColumn;
      public delegate void DGV_DataRowCheckedHandler(bool currentCheckState, DataGridViewRow checkedRow, DataGridViewSelectedRowCollection selectedRows);
      /// <summary>
      /// A public delegate field, not an event, so outside code can replace it or call it directly.
      /// Only one combined handler is invoked per check.
      /// </summary>
      public DGV_DataRowCheckedHandler DGV_DataRowCheckedEvent;

      public delegate bool DGV_RowFormattingHandler(DataGridViewRow row, out Color backColor, out Color selectionBackColor);
      /// <summary>
      /// Consulted by mDataGridView_DGV_CellFormattingEvent for per-row back and selection colours;
      /// its return value is passed straight back to the inner grid.
      /// </summary>
      public DGV_RowFormattingHandler DGV_RowFormattingEvent;

      /// <summary>
      /// Created on the first left mouse-up and used to time the gap between two left mouse-ups for
      /// the emulated double click.
      /// </summary>
      private Stopwatch stopwatchDoubleClick;
      /// <summary>
      /// Hit test of the previous left mouse-up; only its RowIndex is compared with the next one.
      /// </summary>
      private DataGridView.HitTestInfo lastHitTestInfo;


      // Construction
      public CalcDataGridView()
      {
         // BuildGridColumns sizes the image column with mPreviewSize, and
         // InsertCalculationInstance uses it as the minimum row height, so it must be read first.
         mPreviewSize = PreviewSize; // needed before BuildGridColumns
         // The value returned by Begin is handed back to End at the end of the constructor. While
         // inside the bracket, mDataGridView_ColumnWidthChanged does not store widths, so sizing
         // done during setup is never saved as a user width.
         bool isInAutosize = CustomDataGridView.AutomaticSizeChanged.Begin();

         //enable columnOrderUserSettings
         this.columnOrder = "calc_columns";
         // Saved widths are read after columnOrder is set and before any column is added;
         // InsertCalculationInstance later checks GetSavedColumnWidth per column.
         mDictionaryWidth = base.GetDataGridViewColumnWidthDictionary(true);         
         BuildGridColumns();         

         // Handlers are attached after BuildGridColumns, so events the grid raises while columns
         // are built and sorting is restored do not reach them.
         mDataGridView.SelectionChanged += new EventHandler(mDataGridView_SelectionChanged);
         mDataGridView.SizeChanged += new EventHandler(mDataGridView_SizeChanged);
         mDataGridView.MouseDown += new MouseEventHandler(mDataGridView_MouseDown);
         mDataGridView.MouseUp += new MouseEventHandler(mDataGridView_MouseUp);
         mDataGridView.Sorted += new EventHandler(mDataGridView_Sorted);
         mDataGridView.ColumnWidthChanged += new DataGridViewColumnEventHandler(mDataGridView_ColumnWidthChanged);
         mDataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(mDataGridView_ColumnHeaderMouseClick);

         // Hooks specific to OptimizedDataGridView: the mouse hooks return a bool to that grid,
         // and the formatting hook asks this control for row colours.
         mDataGridView.DataGridViewMouseDownEvent += new OptimizedDataGridView.DataGridViewMouseDownHandler(mDataGridView_DataGridViewMouseDownEvent);
         mDataGridView.DataGridViewMouseUpEvent += new OptimizedDataGridView.DataGridViewMouseUpHandler(mDataGridView_DataGridViewMouseUpEvent);
         mDataGridView.DGV_CellFormattingEvent += new OptimizedDataGridView.DGV_CellFormattingHandler(mDataGridView_DGV_CellFormattingEvent);

         // File drops are accepted; mDataGridView_DragEnter allows only the file-drop format.
         mDataGridView.AllowDrop = true;
         this.mDataGridView.DragDrop += new DragEventHandler(mDataGridView_DragDrop);
         this.mDataGridView.DragEnter += new DragEventHandler(mDataGridView_DragEnter);

         // Closes the bracket opened above.
         CustomDataGridView.AutomaticSizeChanged.End(isInAutosize);
      }

      //returns the app globals properties
      protected override Sylenix.Dental.Properties GetPropertyObject()
      {
         // Supplies the application-wide settings object to the base class.
         return Sylenix.Dental.AppGlobals.Instance();
      }

      /// <summary>
      /// Pixel size of the preview image column and minimum height of a row that shows a preview;
      /// comes from PreviewSize, which falls back to 150.
      /// </summary>
      private int mPreviewSize;

      /// <summary>
      /// Adds the checkbox column first and pins it, then adds the data columns through the base,
      /// each keyed by a settings name. It sets wrapping, raises GridUpdate, and finally restores
      /// the saved column order and sort. Later code checks Columns.Contains before it uses each
      /// data column, so it does not assume every AddColumn call produced one.
      /// </summary>
      private void BuildGridColumns()
      {
         bool isInAutosize = CustomDataGridView.AutomaticSizeChanged.Begin();

         //checkbox
         checkBoxColumn = new DataGridViewCheckBoxColumn();
         checkBoxColumn.Name = "calc_checked";
         checkBoxColumn.HeaderText = "";
         checkBoxColumn.FalseValue = false;
         checkBoxColumn.TrueValue = true;
         // Added directly rather than through base.AddColumn; AddColumnPreventReorder and
         // IncrementStartingFixedColumns then keep it as the leading fixed column.
         mDataGridView.Columns.Add(checkBoxColumn);
         // Set after the column joins the grid; DisplayedCells sizes it to the visible checkboxes.
         checkBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
         checkBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
         AddColumnPreventReorder(checkBoxColumn.Name);

         // Counts the checkbox as one more fixed leading column in the base.
         this.IncrementStartingFixedColumns();

         // The image column is sized from mPreviewSize, which the constructor sets before calling
         // this method.
         base.AddImageColumn("savedBlanks_DisplayedData_PreviewImage", "calc_previewImage", mPreviewSize, Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_BlankIDParams_Name", "calc_columnName", Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_BlankIDParams_ExtID", "calc_columnExtID", Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_BlankIDParams_Charge", "calc_columnCharge", Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_DisplayedData_BlankType", "calc_columnBlankType", Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_DisplayedData_Fixture", "calc_columnFixture", Sylenix.Dental.AppGlobals.Instance(), true);
         base.AddColumn("savedBlanks_DisplayedData_Machinetool", "calc_columnMachinetool", Sylenix.Dental.AppGlobals.Instance(), true);
         base.AddColumn("savedBlanks_DisplayedData_Material", "calc_columnMaterial", Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_DisplayedData_Height", "calc_columnHeight", Sylenix.Dental.AppGlobals.Instance());
         base.AddColumn("savedBlanks_FileInfo_TimeStamp", "calc_columnTimeStamp", Sylenix.Dental.AppGlobals.Instance());
         //update date column type so that sorting is done correctly         
         if (mDataGridView.Columns.Contains("calc_columnTimeStamp"))
         {
            // InsertCalculationInstance stores calcInstance.TimeStamp itself in this column, so
            // with this ValueType rows order by time rather than by the text shown.
            mDataGridView.Columns["calc_columnTimeStamp"].ValueType = typeof(DateTime);
         }
         base.AddColumn("savedBlanks_FileInfo_Path", "calc_columnPath", Sylenix.Dental.AppGlobals.Instance());

         // Have the cells in each column grow when their contents don't fit
         foreach (DataGridViewColumn col in mDataGridView.Columns)
         {
             // Lets multi-line values such as the joined blank names show on several lines in one
             // cell.
             if (col != null)
                col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
         }

         // Raises GridUpdateEvent now that all columns exist.
         GridUpdate();

         // Order is restored only after every column has been added, because the saved order
         // refers to column names.
         SortedDictionary<int, string> dictionaryOrder = base.GetDataGridViewColumnOrderDictionary(false);
         InitializeDataGridViewColumnOrderUserSettings(dictionaryOrder);

         //set sorting         
         if (mProperties != null)
         {
            // A missing setting becomes an empty string; a stored value that is not a string makes
            // the cast throw.
            string sortColumnName = mProperties.GetValue("calc_SortingColumnName") != null ? (string)mProperties.GetValue("calc_SortingColumnName") : string.Empty;
            string sortColumnType = mProperties.GetValue("calc_SortingColumnType") != null ? (string)mProperties.GetValue("calc_SortingColumnType") : string.Empty;
            // Applies the stored sort once at construction; SortUpdate repeats the same steps
            // later.
            InitializeDataGridViewSorting(sortColumnName, sortColumnType);
         }

         // Widths set while building stay unsaved because the bracket closes only here.
         CustomDataGridView.AutomaticSizeChanged.End(isInAutosize);
      }

      /// <summary>
      /// Appends one row for the instance, stores it in Tag and unchecks its checkbox. It shows the
      /// first non-null project image, and in each text column one line per non-null blank. The row
      /// height only grows, so the final height is the largest of the preview size and every
      /// column's line total. A null instance is ignored, and BlankSelectedEvent is suppressed
      /// while the row is filled.
      /// </summary>
      public void InsertCalculationInstance(fmCalculationInfo.CalculationInstance calcInstance)
      {
         if (calcInstance == null)
         {
            return;
         }

         bool isInAutosize = CustomDataGridView.AutomaticSizeChanged.Begin();
         //disable selectionChanged event
         mAllowSelectionChangedEvent = false;

         // Rows.Add returns the new row's index, which all cell writes below use.
         int index = mDataGridView.Rows.Add(); // Index of the newly created Row         

         //insert object
         mDataGridView.Rows[index].Tag = calcInstance;

         //checkbox
         landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_checked", index, false, base.addWidthContent, base.maxWidthContent, false);

         //images
         if (mDataGridView.Columns.Contains("calc_previewImage"))
         {
            // The loop stops after the first non-null image, so a row shows at most one preview.
            foreach (Image img in calcInstance.ProjectImages.Values)
            {
               if (img != null)
               {  
                  // Raises the row to the preview size only when it is smaller; an existing larger
                  // height is kept.
                  if (mPreviewSize > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
                  {
                     mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = mPreviewSize;
                  }
                  // An image that is not a Bitmap reaches the cell as null because of the as cast.
                  landaRex.ControlUtil.InsertDataCellImage(mDataGridView, "calc_previewImage", mDataGridView.Rows.Count - 1, img as Bitmap);
                  break;
               }
            }
         }

         //machinetool
         if (mDataGridView.Columns.Contains("calc_columnMachinetool"))
         {
            // An instance without a machinetool shows an empty cell.
            string machinetoolName = calcInstance.Machinetool != null ? calcInstance.Machinetool.Name : string.Empty;
            // The final argument is true only when GetSavedColumnWidth returns -1 for this column,
            // which ties content-based width adjustment to the absence of a stored width.
            landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnMachinetool", index, machinetoolName, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnMachinetool") == -1);
         }

         //fixture
         if (mDataGridView.Columns.Contains("calc_columnFixture"))
         {
            string fixtureName = calcInstance.Fixture != null ? calcInstance.Fixture.Name : string.Empty;
            landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnFixture", index, fixtureName, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnFixture") == -1);
         }

         //name
         if (mDataGridView.Columns.Contains("calc_columnName"))
         {
            // One line per non-null blank: a newline is added only before the second and later
            // entries, and lineCount counts the lines. For blanks A, null, B the cell gets "A", a
            // newline, then "B", with lineCount 2.
            int lineCount = 0;
            StringBuilder sb = new StringBuilder();
            if (calcInstance.Blanks != null)
            {
               foreach (fmCalculationInfo.BlankCalcInfo blankInfo in calcInstance.Blanks)
               {
                  if (blankInfo != null)
                  {
                     if (sb.Length > 0)
                     {
                        sb.AppendLine();
                     }
                     sb.Append(blankInfo.Name);
                     lineCount++;
                  }
               }
            }
            string nameString = sb.ToString();
            //update height of row
            Size stringSize = TextRenderer.MeasureText("H", this.mDataGridView.Font);
            int height = ((stringSize.Height + 1) * lineCount);
            // Grows only, so a taller preview or an earlier column's height is not reduced.
            if (height > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
            {
               mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = height;
            }

            landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnName", index, nameString, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnName") == -1);
         }

         //extID
         if (mDataGridView.Columns.Contains("calc_columnExtID"))
         {
            // Same line-per-blank joining and row-height rule as the name column, using each
            // blank's ExternalID.
            int lineCount = 0;
            StringBuilder sb = new StringBuilder();
            if (calcInstance.Blanks != null)
            {
               foreach (fmCalculationInfo.BlankCalcInfo blankInfo in calcInstance.Blanks)
               {
                  if (blankInfo != null)
                  {
                     if (sb.Length > 0)
                     {
                        sb.AppendLine();
                     }
                     sb.Append(blankInfo.ExternalID);
                     lineCount++;
                  }
               }
            }
            {
               string valueString = sb.ToString();
               //update height of row
               Size stringSize = TextRenderer.MeasureText("H", this.mDataGridView.Font);
               int height = ((stringSize.Height + 1) * lineCount);
               if (height > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
               {
                  mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = height;
               }

               landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnExtID", index, valueString, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnExtID") == -1);
            }
         }

         //charge
         if (mDataGridView.Columns.Contains("calc_columnCharge"))
         {
            // Same joining and height rule, using each blank's Charge.
            int lineCount = 0;
            StringBuilder sb = new StringBuilder();
            if (calcInstance.Blanks != null)
            {
               foreach (fmCalculationInfo.BlankCalcInfo blankInfo in calcInstance.Blanks)
               {
                  if (blankInfo != null)
                  {
                     if (sb.Length > 0)
                     {
                        sb.AppendLine();
                     }
                     sb.Append(blankInfo.Charge);
                     lineCount++;
                  }
               }
            }
            {
               string valueString = sb.ToString();
               //update height of row
               Size stringSize = TextRenderer.MeasureText("H", this.mDataGridView.Font);
               int height = ((stringSize.Height + 1) * lineCount);
               if (height > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
               {
                  mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = height;
               }

               landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnCharge", index, valueString, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnCharge") == -1);
            }
         }

         //blank type
         if (mDataGridView.Columns.Contains("calc_columnBlankType"))
         {
            // Same joining and height rule, using each blank's TypeName.
            int lineCount = 0;
            StringBuilder sb = new StringBuilder();
            if (calcInstance.Blanks != null)
            {
               foreach (fmCalculationInfo.BlankCalcInfo blankInfo in calcInstance.Blanks)
               {
                  if (blankInfo != null)
                  {
                     if (sb.Length > 0)
                     {
                        sb.AppendLine();
                     }
                     sb.Append(blankInfo.TypeName);
                     lineCount++;
                  }
               }
            }
            {
               string valueString = sb.ToString();
               //update height of row
               Size stringSize = TextRenderer.MeasureText("H", this.mDataGridView.Font);
               int height = ((stringSize.Height + 1) * lineCount);
               if (height > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
               {
                  mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = height;
               }

               landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnBlankType", index, valueString, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnBlankType") == -1);
            }
         }

         //material
         if (mDataGridView.Columns.Contains("calc_columnMaterial"))
         {
            // Same joining and height rule, using each blank's MaterialName.
            int lineCount = 0;
            StringBuilder sb = new StringBuilder();
            if (calcInstance.Blanks != null)
            {
               foreach (fmCalculationInfo.BlankCalcInfo blankInfo in calcInstance.Blanks)
               {
                  if (blankInfo != null)
                  {
                     if (sb.Length > 0)
                     {
                        sb.AppendLine();
                     }
                     sb.Append(blankInfo.MaterialName);
                     lineCount++;
                  }
               }
            }
            {
               string valueString = sb.ToString();
               //update height of row
               Size stringSize = TextRenderer.MeasureText("H", this.mDataGridView.Font);
               int height = ((stringSize.Height + 1) * lineCount);
               if (height > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
               {
                  mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = height;
               }

               landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnMaterial", index, valueString, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnMaterial") == -1);
            }
         }

         //height
         if (mDataGridView.Columns.Contains("calc_columnHeight"))
         {
            // Same joining and height rule. Each height is formatted by MultiLanguageUtil with the
            // decimal count from Globals.NrDecimalDigits.
            int lineCount = 0;
            StringBuilder sb = new StringBuilder();
            if (calcInstance.Blanks != null)
            {
               foreach (fmCalculationInfo.BlankCalcInfo blankInfo in calcInstance.Blanks)
               {
                  if (blankInfo != null)
                  {
                     if (sb.Length > 0)
                     {
                        sb.AppendLine();
                     }
                     // The formatting goes through MultiLanguageUtil, so the digit count comes
                     // from Globals.NrDecimalDigits and not from the value itself.
                     sb.Append(fmInterfaceBase.AppLogic.MultiLanguageUtil.FormatDecimalNumber(blankInfo.Height, Globals.NrDecimalDigits()));
                     lineCount++;
                  }
               }
            }
            {
               string valueString = sb.ToString();
               //update height of row
               Size stringSize = TextRenderer.MeasureText("H", this.mDataGridView.Font);
               int height = ((stringSize.Height + 1) * lineCount);
               if (height > mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height)
               {
                  mDataGridView.Rows[mDataGridView.Rows.Count - 1].Height = height;
               }

               landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnHeight", index, valueString, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnHeight") == -1);
            }
         }

         //timeStamp
         if (mDataGridView.Columns.Contains("calc_columnTimeStamp"))
         {
            //value is DateTime type
            landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnTimeStamp", index, calcInstance.TimeStamp, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnTimeStamp") == -1);
         }

         //path
         if (mDataGridView.Columns.Contains("calc_columnPath"))
         {
            //value is string
            landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_columnPath", index, calcInstance.DateDirectory, base.addWidthContent, base.maxWidthContent, base.GetSavedColumnWidth("calc_columnPath") == -1);
         }

         // Closing the bracket only after every cell is written keeps the width adjustments above
         // from being saved as user widths.
         CustomDataGridView.AutomaticSizeChanged.End(isInAutosize);

         //enable selection changed event
         mAllowSelectionChangedEvent = true;
      }


      /// <summary>
      /// Removes the first row whose instance has the same DateDirectory as calcInstance; rows are
      /// matched by that value, not by reference. Nothing happens on a null instance, an empty grid
      /// or when no row matches.
      /// </summary>
      public void RemoveCalculationInstance(fmCalculationInfo.CalculationInstance calcInstance)
      {
         if (calcInstance == null || mDataGridView == null || mDataGridView.Rows == null || mDataGridView.Rows.Count == 0)
         {
            return;
         }

         bool isInAutosize = CustomDataGridView.AutomaticSizeChanged.Begin();
         //disable selectionChanged event
         mAllowSelectionChangedEvent = false;

         // The finally block ends the size bracket and turns selection events back on for both the
         // early return and any exception.
         try
         {
            foreach (DataGridViewRow row in mDataGridView.Rows)
            {
               if (row == null || row.Tag == null)
               {
                  continue;
               }
               fmCalculationInfo.CalculationInstance tmpCalcFile = row.Tag as fmCalculationInfo.CalculationInstance;
               if (tmpCalcFile != null && tmpCalcFile.DateDirectory.Equals(calcInstance.DateDirectory))
               {
                  // Returning right after Remove means the foreach never continues over the
                  // changed collection.
                  mDataGridView.Rows.Remove(row);
                  return;
               }
            }            
         }
         finally 
         {
            CustomDataGridView.AutomaticSizeChanged.End(isInAutosize);
            mAllowSelectionChangedEvent = true;
         }
      }

      /// <summary>
      /// Only file drops show the Copy cursor; any other data gets None and cannot be dropped.
      /// </summary>
      private void mDataGridView_DragEnter(object sender, DragEventArgs e)
      {
         if (e.Data.GetDataPresent(DataFormats.FileDrop))
         {
            e.Effect = DragDropEffects.Copy;
         }
         else
         {
            e.Effect = DragDropEffects.None;
         }
      }

      /// <summary>
      /// Brings the application form to the front and passes each non-empty dropped path to
      /// ProjectLogic.AddProjectListData. No row is inserted here. Because the catch sits outside
      /// the loop, an exception on one path skips the paths after it without notice.
      /// </summary>
      private void mDataGridView_DragDrop(object sender, DragEventArgs e)
      {
         if (e.Data.GetDataPresent(DataFormats.FileDrop))
         {
            object fileListObj = e.Data.GetData(DataFormats.FileDrop);
            if (fileListObj == null)
            {
               return;
            }
            // File-drop data is read again, this time as a string array; another type, or an empty
            // array, ends the drop.
            string[] fileList = e.Data.GetData(DataFormats.FileDrop) as string[]; // drag data is an array of strings
            if (fileList == null || fileList.Length == 0)
            {
               return;
            }

            try
            {
               if (Globals.GetApplicationForm() != null)
               {
                  Globals.GetApplicationForm().Activate();
               }

               foreach (string path in fileList)
               {
                  if (path != null && !path.Equals(string.Empty))
                  {
                     ProjectLogic.AddProjectListData(path);
                  }
               }
            }
            catch (Exception)
            {
            }
         }
      }

      /// <summary>
      /// Forwards every grid selection change to BlankSelectedEvent unless a bulk insert or removal
      /// has switched mAllowSelectionChangedEvent off.
      /// </summary>
      protected void mDataGridView_SelectionChanged(object obj, EventArgs args)
      {
         if(!mAllowSelectionChangedEvent)
         {
            return;
         }

         if (this.BlankSelectedEvent != null)
         {
            this.BlankSelectedEvent(this.SelectedObjects);
         }
      }

      /// <summary>
      /// Runs when mDataGridView_MouseUp detects two left-ups on one row. It hit-tests again from
      /// the cursor position converted to this control's client coordinates. Any non-header hit on
      /// a real row is reported through DataRowChecked, just as a checkbox click is.
      /// </summary>
      private void mDataGridView_OwnDoubleClick(object obj, EventArgs args)
      {
         Point position = this.PointToClient(Cursor.Position);
         DataGridView.HitTestInfo info = mDataGridView.HitTest(position.X, position.Y);

         // Rejects header hits and a RowIndex of -1 or past the end, such as two clicks on empty
         // space below the rows.
         if (info.Type != DataGridViewHitTestType.ColumnHeader && mDataGridView.Rows.Count > 0 && info.RowIndex >= 0 && info.RowIndex < mDataGridView.Rows.Count)
         {
            DataRowChecked(mDataGridView.Rows[info.RowIndex]);
         }
      }

      /// <summary>
      /// A right press on a row that is not selected replaces the selection with that row alone and
      /// announces it. A press on a row that is already selected keeps any multi-row selection it
      /// belongs to. The grid's own SelectionChanged also fires, so handlers can receive the
      /// selection more than once.
      /// </summary>
      private void mDataGridView_MouseDown(object sender, MouseEventArgs args)
      {
         if (args.Button == MouseButtons.Right)
         {
            DataGridView.HitTestInfo info = mDataGridView.HitTest(args.X, args.Y);

            if (info.RowIndex >= 0)
            {
               if (!mDataGridView.Rows[info.RowIndex].Selected)
               {
                  mDataGridView.ClearSelection();
                  mDataGridView.Rows[info.RowIndex].Selected = true;

                  if (this.BlankSelectedEvent != null)
                  {
                     this.BlankSelectedEvent(this.SelectedObjects);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Moves every item of ContextMenuCalcGrid into the base menu. A ToolStripItem can belong to
      /// only one strip, so the items are first copied to a list and the source cleared, which
      /// avoids changing the collection while it is enumerated. After this call ContextMenuCalcGrid
      /// is empty, so a later build moves nothing unless items are added to it again.
      /// </summary>
      protected override void OnContextMenuBuild(ContextMenuStrip baseCMenu)
      {
         if (baseCMenu != null && this.ContextMenuCalcGrid != null)
         {
            List<ToolStripItem> menuItems = new List<ToolStripItem>();
            if (this.ContextMenuCalcGrid.Items != null && this.ContextMenuCalcGrid.Items.Count > 0)
            {
               foreach (ToolStripItem item in this.ContextMenuCalcGrid.Items)
               {
                  if (item != null)
                  {
                     menuItems.Add(item);
                  }
               }
            }

            this.ContextMenuCalcGrid.Items.Clear();

            if (menuItems != null && menuItems.Count > 0)
            {
               foreach (ToolStripItem item in menuItems)
               {
                  if (item != null)
                  {
                     baseCMenu.Items.Add(item);
                  }
               }
            }            
         }
      }

      /// <summary>
      /// Before display, the application's UIToolBuilder updates the menu for the current command
      /// context; this is skipped when there is no application form or tool builder.
      /// </summary>
      protected override void OnContextMenuShown(ContextMenuStrip baseCMenu)
      {
         if (Globals.GetApplicationForm() != null && Globals.GetApplicationForm().UIToolBuilder != null &&
            baseCMenu != null)
         {
            Globals.GetApplicationForm().UIToolBuilder.UpdateContextMenu(fmInterfaceBase.Globals.GetCommandContext(), baseCMenu, null);
         }
      }

      /// <summary>
      /// Every cell hit is passed to the checkbox path. Left-button ups are also timed to emulate a
      /// double click.
      /// </summary>
      private void mDataGridView_MouseUp(object sender, MouseEventArgs e)
      {
         DataGridView.HitTestInfo info = mDataGridView.HitTest(e.X, e.Y);

         // Hits on headers or empty space skip the checkbox path.
         if (info.Type == DataGridViewHitTestType.Cell)
         {
            mDataGridView_CellContentClick(sender, info);
         }

         // emulate own double click
         if (e.Button == MouseButtons.Left)
         {
            if (this.stopwatchDoubleClick == null)
            {
               this.stopwatchDoubleClick = new Stopwatch();
            }

            // The first up starts the watch. A second up on the same row within
            // SystemInformation.DoubleClickTime counts as a double click and stops the watch, so a
            // third click starts a new pair. For a limit of 500 ms, ups at 0 and 300 ms on row 2
            // count as a double click; at 0 and 700 ms the watch simply restarts.
            if (this.stopwatchDoubleClick.IsRunning)
            {
               // On a checkbox cell the second up of a pair reaches DataRowChecked twice, once
               // through the cell-click path above and once through mDataGridView_OwnDoubleClick.
               // Two ups with RowIndex -1 also match here, but OwnDoubleClick rejects that row
               // index.
               if (this.stopwatchDoubleClick.ElapsedMilliseconds <= SystemInformation.DoubleClickTime && this.lastHitTestInfo != null && this.lastHitTestInfo.RowIndex == info.RowIndex)
               {
                  mDataGridView_OwnDoubleClick(this.mDataGridView, e);
                  this.stopwatchDoubleClick.Stop();
                  this.stopwatchDoubleClick.Reset();
               }
               else
               {
                  this.stopwatchDoubleClick.Reset();
                  this.stopwatchDoubleClick.Start();
               }
            }
            else
            {
               this.stopwatchDoubleClick.Reset();
               this.stopwatchDoubleClick.Start();
            }

            // Stored after every left up, whether or not a double click was detected.
            this.lastHitTestInfo = info;
         }
      }

      /// <summary>
      /// Its result goes back to OptimizedDataGridView. False is returned only for a press on the
      /// checkbox cell of a row that is already selected; every other press returns true.
      /// </summary>
      private bool mDataGridView_DataGridViewMouseDownEvent(MouseEventArgs e)
      {
         DataGridView.HitTestInfo info = mDataGridView.HitTest(e.X, e.Y);
         if (info.Type == DataGridViewHitTestType.Cell && 
            info.RowIndex >= 0 && info.RowIndex < mDataGridView.Rows.Count && 
            info.ColumnIndex == mDataGridView.Columns.IndexOf(checkBoxColumn) && 
            mDataGridView.SelectedRows != null && mDataGridView.SelectedRows.Contains(mDataGridView.Rows[info.RowIndex]))
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Always true; right mouse-ups need no special handling here.
      /// </summary>
      private bool mDataGridView_DataGridViewMouseUpEvent(MouseEventArgs e)
      {
         
         return true;
      }

      /// <summary>
      /// Out parameters must be set on every path, so both colours start as Transparent before the
      /// null check. Without a DGV_RowFormattingEvent handler the result is false with those
      /// colours.
      /// </summary>
      private bool mDataGridView_DGV_CellFormattingEvent(DataGridViewRow row, out Color backColor, out Color selectionBackColor)
      {
         backColor = Color.Transparent;
         selectionBackColor = Color.Transparent;
         if (row == null)
         {
            return false;
         }
         if (DGV_RowFormattingEvent != null)
         {
            return DGV_RowFormattingEvent(row, out backColor, out selectionBackColor);
         }
         return false;
      }

      
      /// <summary>
      /// Stores the sorted column name and the order in lower case, so Ascending becomes
      /// "ascending". SortUpdate and BuildGridColumns read these keys back.
      /// </summary>
      private void mDataGridView_Sorted(object sender, EventArgs args)
      {
         base.Save_DataGridView_Sorting("calc_SortingColumnName", mDataGridView.SortedColumn.Name, "calc_SortingColumnType", mDataGridView.SortOrder.ToString().ToLowerInvariant());
      }

      /// <summary>
      /// Handler for the first column header menu item.
      /// </summary>
      private void MenuSubItemResetColumnWidth(object sender, EventArgs e)
      {
         base.ResetColumnWidthToDefault();
      }

      /// <summary>
      /// Handler for the second column header menu item; calls the override below, not the base
      /// method directly.
      /// </summary>
      private void MenuSubItemResetColumnOrder(object sender, EventArgs e)
      {
         ResetColumnOrderToDefault();
      }

      /// <summary>
      /// A right click on a header builds a new two-item menu each time. e.X is measured from the
      /// clicked header cell, so the offset from GetColumnHeaderMousePosition is added to place the
      /// menu at the pointer within this control.
      /// </summary>
      private void mDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {            
            ContextMenuStrip myColumnHeaderMenu = new ContextMenuStrip();
            myColumnHeaderMenu.RenderMode = ToolStripRenderMode.Professional;
            myColumnHeaderMenu.Renderer = new fmInterfaceBase.Toolbars.MenuRenderer();

            // Each label is translated by string ID, with the English text passed in as the
            // fallback.
            myColumnHeaderMenu.Items.Add(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadBlank_ResetColumnWidth", "Reset width of columns to autosize"), null, new EventHandler(this.MenuSubItemResetColumnWidth));
            myColumnHeaderMenu.Items.Add(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_LoadBlank_ResetColumnOrder", "Reset order of columns to default"), null, new EventHandler(this.MenuSubItemResetColumnOrder));

            int pixelDiff = base.GetColumnHeaderMousePosition(e.ColumnIndex);

            //show menu at mouse position
            myColumnHeaderMenu.Show(this, new Point(e.X + pixelDiff, e.Y));
         }
      }

      /// <summary>
      /// Only width changes made outside an AutomaticSizeChanged bracket, which in practice means
      /// user drags, are saved.
      /// </summary>
      private void mDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
      {
         if (!CustomDataGridView.AutomaticSizeChanged.IsInAutosize())
         {
            base.SaveColumnWidth(e.Column.Name, e.Column.Width);
         }
      }

      /// <summary>
      /// Raises GridUpdateEvent whenever GridUpdate is called on this control.
      /// </summary>
      protected override void GridUpdate()
      {
         if (GridUpdateEvent != null)
         {
            GridUpdateEvent();
         }
      }

      /// <summary>
      /// Re-applies the stored sort from the property object, then raises BlankSelectedEvent with
      /// the selection in its new order. It does nothing when there is no property object.
      /// </summary>
      public void SortUpdate()
      {
         if (mProperties != null)
         {
            string sortColumnName = mProperties.GetValue("calc_SortingColumnName") != null ? (string)mProperties.GetValue("calc_SortingColumnName") : string.Empty;
            string sortColumnType = mProperties.GetValue("calc_SortingColumnType") != null ? (string)mProperties.GetValue("calc_SortingColumnType") : string.Empty;
            InitializeDataGridViewSorting(sortColumnName, sortColumnType);

            if (this.BlankSelectedEvent != null)
            {
               this.BlankSelectedEvent(this.SelectedObjects);
            }
         }
      }


      /// <summary>
      /// Hands ResetColumnOrderToDefault_Custom the names of the data columns; the checkbox column
      /// is left out of the list and stays pinned first.
      /// </summary>
      private void ResetColumnOrderToDefault()
      {
         ArrayList columnsNotVisible = new ArrayList();
         columnsNotVisible.Add("calc_previewImage");

         columnsNotVisible.Add("calc_columnName");
         columnsNotVisible.Add("calc_columnExtID");
         columnsNotVisible.Add("calc_columnCharge");
         columnsNotVisible.Add("calc_columnBlankType");
         columnsNotVisible.Add("calc_columnMaterial");
         columnsNotVisible.Add("calc_columnColor");
         columnsNotVisible.Add("calc_columnHeight");
         columnsNotVisible.Add("calc_columnFixture");
         columnsNotVisible.Add("calc_columnMachinetool");

         columnsNotVisible.Add("calc_columnTimeStamp");
         columnsNotVisible.Add("calc_columnPath");
         
         base.ResetColumnOrderToDefault_Custom(columnsNotVisible);
      }

      /// <summary>
      /// Returns the Tag of the row at index, or null for an out-of-range index or once the grid
      /// has been disposed.
      /// </summary>
      public object GetModelObject(int index)
      {
         object tagObject = null;
         if (mDataGridView != null && index >= 0 && index < mDataGridView.Rows.Count)
         {
            tagObject = mDataGridView.Rows[index].Tag;
         }
         return tagObject;
      }

      /// <summary>
      /// Instances of all rows in their current display order. A row without a Tag is skipped,
      /// while a Tag of another type is added as null because of the as cast.
      /// </summary>
      public List<fmCalculationInfo.CalculationInstance> Objects
      {
         get 
         {
            List<fmCalculationInfo.CalculationInstance> list = new List<fmCalculationInfo.CalculationInstance>();
            if (mDataGridView != null && mDataGridView.Rows != null && mDataGridView.Rows.Count > 0)
            {
               foreach (DataGridViewRow row in mDataGridView.Rows)
               {
                  if (row == null)
                  {
                     continue;
                  }
                  object tag = row.Tag;
                  if (tag != null)
                  {
                     list.Add(tag as fmCalculationInfo.CalculationInstance);
                  }
               }
            }
            return list;
         }
      }

      /// <summary>
      /// Instances of rows whose checkbox is true. The value is cast to bool, so a row whose
      /// checkbox cell holds null throws here.
      /// </summary>
      public List<fmCalculationInfo.CalculationInstance> CheckedObjects
      {
         get 
         {
            List<fmCalculationInfo.CalculationInstance> list = new List<fmCalculationInfo.CalculationInstance>();
            if (mDataGridView != null && mDataGridView.Rows != null && mDataGridView.Rows.Count > 0)
            {
               foreach (DataGridViewRow row in mDataGridView.Rows)
               {
                  if (row == null)
                  {
                     continue;
                  }
                  object tag = row.Tag;
                  if ((bool)row.Cells[mDataGridView.Columns.IndexOf(checkBoxColumn)].Value &&
                     tag != null)
                  {
                     list.Add(tag as fmCalculationInfo.CalculationInstance);
                  }
               }
            }
            return list;
         }
      }

      /// <summary>
      /// Returns false right away when no row is checked, otherwise reads the row's checkbox
      /// directly. Any exception, such as the one from a negative rowIndex, is caught and gives
      /// false.
      /// </summary>
      public bool IsObjectChecked(int rowIndex)
      {
         try
         {
            List<fmCalculationInfo.CalculationInstance> list = this.CheckedObjects;
            if (list == null || list.Count == 0)
            {
               return false;
            }
            if (mDataGridView != null && mDataGridView.Rows.Count > 0 && rowIndex < mDataGridView.Rows.Count &&
               (bool)mDataGridView.Rows[rowIndex].Cells[mDataGridView.Columns.IndexOf(checkBoxColumn)].Value)
            {
               return true;
            }
         }
         catch
         {
            return false;
         }
         return false;
      }

      /// <summary>
      /// Gives access to selected objects
      /// </summary>
      public List<fmCalculationInfo.CalculationInstance> SelectedObjects
      {
         // Built from the SelectedRows collection, so the order follows that collection rather
         // than the rows on screen. An empty selection gives an empty list, never null.
         get 
         {
            List<fmCalculationInfo.CalculationInstance> list = new List<fmCalculationInfo.CalculationInstance>();
            if (mDataGridView != null && mDataGridView.Rows != null && mDataGridView.Rows.Count > 0 && mDataGridView.SelectedRows != null && mDataGridView.SelectedRows.Count > 0)
            {
               foreach (DataGridViewRow row in mDataGridView.SelectedRows)
               {
                  if (row == null)
                  {
                     continue;
                  }
                  object tag = row.Tag;
                  if(tag != null)
                  {
                     list.Add(tag as fmCalculationInfo.CalculationInstance);
                  }
               }
            }
            return list;
         }
      }

      /// <summary>
      /// Clears the selection and selects row 0, then announces it. On an empty grid the selection
      /// is cleared and no event is raised from here.
      /// </summary>
      public void SelectFirstEntry()
      {
         if (mDataGridView != null)
         {
            mDataGridView.ClearSelection();

            if (mDataGridView.Rows != null && mDataGridView.Rows.Count > 0)
            {
               mDataGridView.Rows[0].Selected = true;

               if (this.BlankSelectedEvent != null)
               {
                  this.BlankSelectedEvent(this.SelectedObjects);
               }
            }
         }
      }

      /// <summary>
      /// Clears the selection in the grid view control
      /// </summary>
      public void ClearSelection()
      {
         // Handlers always hear about the cleared selection, receiving an empty list.
         if (mDataGridView != null)
         {
            mDataGridView.ClearSelection();

            if (this.BlankSelectedEvent != null)
            {
               this.BlankSelectedEvent(this.SelectedObjects);
            }
         }
      }

      /// <summary>
      /// Unchecks every row whose Tag is a CalculationInstance; rows with other tags keep their
      /// state. DGV_DataRowCheckedEvent is not raised.
      /// </summary>
      public void ClearCheckedDataRows()
      {
         if (mDataGridView != null && mDataGridView.Rows.Count > 0)
         {
            for (int i = 0; i < mDataGridView.Rows.Count; i++)
            {
               object calcObj = this.GetModelObject(i);
               if (calcObj == null || !(calcObj is fmCalculationInfo.CalculationInstance))
               {
                  continue;
               }
               this.CheckDataRow(i, false);
            }
         }
      }

      /// <summary>
      /// Writes the checkbox cell through the same utility InsertCalculationInstance uses, with its
      /// final argument false. Indexes out of range are ignored, and no checked event is raised.
      /// </summary>
      public void CheckDataRow(int rowIndex, bool check)
      {
         if (mDataGridView != null && rowIndex >= 0 && rowIndex < mDataGridView.Rows.Count)
         {
            landaRex.ControlUtil.InsertDataCellAdjustColumnWidth(mDataGridView, "calc_checked", rowIndex, check, base.addWidthContent, base.maxWidthContent, false);
         }
      }
      
      /// <summary>
      /// Forwards row.Index to the index overload, so its range check also applies here.
      /// </summary>
      public void CheckDataRow(DataGridViewRow row, bool check)
      {
         if(row != null)
         {
            this.CheckDataRow(row.Index, check);
         }
      }

      /// <summary>
      /// Matches the instance with ==, whereas RemoveCalculationInstance and SelectDataRow compare
      /// DateDirectory. Only the first match is changed.
      /// </summary>
      public void CheckDataRow(fmCalculationInfo.CalculationInstance calcInstance, bool check)
      {
         if (mDataGridView != null && mDataGridView.Rows.Count > 0)
         {
            for (int i = 0; i < mDataGridView.Rows.Count; i++)
            {
               object calcObj = this.GetModelObject(i);
               if (calcObj == null)
               {
                  continue;
               }
               fmCalculationInfo.CalculationInstance tmpCalcObj = calcObj as fmCalculationInfo.CalculationInstance;
               if (tmpCalcObj != null && tmpCalcObj == calcInstance)
               {
                  this.CheckDataRow(i, check);
                  break;
               }               
            }
         }
      }

      /// <summary>
      /// Adds the first row whose DateDirectory matches to the selection without clearing rows
      /// already selected, then announces the selection.
      /// </summary>
      public void SelectDataRow(fmCalculationInfo.CalculationInstance calcInstance, bool select)
      {
         if (mDataGridView != null && mDataGridView.Rows.Count > 0)
         {
            for (int i = 0; i < mDataGridView.Rows.Count; i++)
            {
               object calcObj = this.GetModelObject(i);
               if (calcObj == null)
               {
                  continue;
               }
               fmCalculationInfo.CalculationInstance tmpCalcObj = calcObj as fmCalculationInfo.CalculationInstance;
               if (tmpCalcObj != null && tmpCalcObj.DateDirectory.Equals(calcInstance.DateDirectory))
               {
                  mDataGridView.Rows[i].Selected = true;
                  if (this.BlankSelectedEvent != null)
                  {
                     this.BlankSelectedEvent(this.SelectedObjects);
                  }
                  break;
               }
            }
         }
      }


      /// <summary>
      /// Only repaints; no row data is rebuilt from the instances.
      /// </summary>
      public void RefreshList()
      {
         if (mDataGridView == null)
         {
            return;
         }

         mDataGridView.Refresh();
      }

      /// <summary>
      /// Reads the preview size setting. It returns 150 when AppGlobals has no instance, and also
      /// when reading or casting the value throws.
      /// </summary>
      private static int PreviewSize
      {
         get
         {
            try
            {
               Sylenix.Dental.AppGlobals appGlobal = Sylenix.Dental.AppGlobals.Instance();
               if (appGlobal != null)
               {
                  return (int)appGlobal.GetValue("savedBlanks_DisplayedData_PreviewImageSize");
               }
            }
            catch
            {
               return 150;
            }
            return 150;
         }
      }

      #region IDisposable Members
      /// <summary>
      /// Runs its body only once, guarded by mHasBeenDisposed. When disposing, it detaches every
      /// handler from this control's own events and from the grid, disposes the grid and then calls
      /// the base. Removing with new delegate instances works because delegate removal compares
      /// target and method.
      /// </summary>
      protected override void Dispose(bool disposing)
       {
          // Check to see if the Dispose method has already been called.
          if(!this.mHasBeenDisposed)
          {
             // If disposing equals true, dispose all managed
             // and unmanaged resources.
             if(disposing)
             {
                // Dispose managed resources.
                if (components != null)
                {
                   components.Dispose();
                }

                if (this.BlankSelectedEvent != null)
                {
                   // GetInvocationList returns a snapshot array, so handlers can be removed while
                   // looping over it.
                   foreach(BlankSelectedEventHandler handler in BlankSelectedEvent.GetInvocationList())
                   {
                      BlankSelectedEvent -= handler;
                   }                  
                }
                if (this.BlankDblClickedEvent != null)
                {
                   foreach(BlankDblClickedEventHandler handler in BlankDblClickedEvent.GetInvocationList())
                   {
                      BlankDblClickedEvent -= handler;
                   }                  
                }
                if (mDataGridView != null)
                {
                   mDataGridView.SelectionChanged -= new EventHandler(mDataGridView_SelectionChanged);
                   mDataGridView.SizeChanged -= new EventHandler(mDataGridView_SizeChanged);
                   mDataGridView.MouseDown -= new MouseEventHandler(mDataGridView_MouseDown);
                   mDataGridView.MouseUp -= new MouseEventHandler(mDataGridView_MouseUp);
                   mDataGridView.Sorted -= new EventHandler(mDataGridView_Sorted);
                   mDataGridView.ColumnWidthChanged -= new DataGridViewColumnEventHandler(mDataGridView_ColumnWidthChanged);
                   mDataGridView.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(mDataGridView_ColumnHeaderMouseClick);

                   mDataGridView.DataGridViewMouseDownEvent -= new OptimizedDataGridView.DataGridViewMouseDownHandler(mDataGridView_DataGridViewMouseDownEvent);
                   mDataGridView.DataGridViewMouseUpEvent -= new OptimizedDataGridView.DataGridViewMouseUpHandler(mDataGridView_DataGridViewMouseUpEvent);
                   mDataGridView.DGV_CellFormattingEvent -= new OptimizedDataGridView.DGV_CellFormattingHandler(mDataGridView_DGV_CellFormattingEvent);

                   mDataGridView.DragDrop -= new DragEventHandler(mDataGridView_DragDrop);
                   mDataGridView.DragEnter -= new DragEventHandler(mDataGridView_DragEnter);

                   // Setting the field to null makes the many mDataGridView != null guards in
                   // public members return early after disposal.
                   mDataGridView.Dispose();
                   mDataGridView = null;
                }
             }
            
             // Note disposing has been done.
             mHasBeenDisposed = true;

             // Reached only on the first call, so the base is disposed once.
             base.Dispose(disposing);
          }
       }
      #endregion


      #region Component Designer generated code
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         // 
         // PartDataGridView
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "PartDataGridView";
         this.Size = new System.Drawing.Size(152, 152);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
