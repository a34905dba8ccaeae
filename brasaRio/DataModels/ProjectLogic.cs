/*
 * Holds the static state behind the calculation list grid, and the operations that fill, select,
 * check and filter its rows. UpdateProjectListData rebuilds the grid from the configured
 * calculation folder plus folders added by hand, then restores the selection and the checks.
 * AddProjectListData inserts a single folder and records it so later rebuilds keep it.
 * FilterProjectListData fills mCalcInstancesValidInContext with the rows that are compatible with
 * the first checked calculation. IsProjectValidInCollection answers for each row index from that
 * list, so the filter must run again whenever rows or checks change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using InfoBox;
using System.IO;

using fmCalculationInfo;
using Sylenix.Dental;

using brasaRio.UserControls;

using Sylenix.Utils;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;

namespace brasaRio.DataModels
{
    /// <summary>
    /// All members are static and work on the single grid returned by Globals.GetCalcProjectView,
    /// so every caller shares one list state.
    /// </summary>
    public class ProjectLogic
    {
        #region attributes

        /// <summary>
        /// Folders to check and select during the first grid fill only; later updates ignore this
        /// list.
        /// </summary>
        private static List<string> mPreCheckFolders = null;
        /// <summary>
        /// Rows compatible with the first checked calculation, rebuilt by FilterProjectListData. An
        /// empty list makes every row count as valid in IsProjectValidInCollection.
        /// </summary>
        private static List<CalculationInstance> mCalcInstancesValidInContext = null;
        /// <summary>
        /// Folders added through AddProjectListData. UpdateProjectListData reads each of them again
        /// on every rebuild, so they survive a refresh.
        /// </summary>
        private static List<string> mManualAddedFolders = null;
        /// <summary>
        /// True until the first UpdateProjectListData finishes; while true, that method takes the
        /// one-time column setup and pre-check path.
        /// </summary>
        private static bool mIsFirstUpdate = true;
        #endregion

        #region properties
        #region PreCheckFolders

        /// <summary>
        /// Gets or sets the PreCheckFolders which are checked on startup.
        /// </summary>
        public static List<string> PreCheckFolders
        {
            get
            {
                return mPreCheckFolders;
            }
            set
            {
                mPreCheckFolders = value;
            }
        }
        #endregion

        #region ManualAddedFolders

        /// <summary>
        /// Gets the manual added folders.
        /// </summary>
        public static List<string> ManualAddedFolders
        {
            get
            {
                // The list is created on first access, so callers always get a list and may add to
                // it directly.
                if (mManualAddedFolders == null) mManualAddedFolders = new List<string>();
                return mManualAddedFolders;
            }
        }
        #endregion

        #endregion

        #region methods


        #region UpdateProjectListData

        /// <summary>
        /// Updates the project list data.
        /// </summary>
        public static void UpdateProjectListData()
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            // Without the grid there is nothing to fill, and the finally block is not reached in
            // that case.
            if (dg == null) return;

            try
            {
                // Suppresses repainting of the grid while it is cleared and refilled. The
                // IntPtr.Zero call in finally lifts this even when an exception escapes.
                Globals.LockWindowUpdate(dg.Handle);

                //save selected and checked items
                List<CalculationInstance> selectItems = dg.SelectedObjects;
                // Captured before ClearGridData, because clearing drops the rows and their
                // selection and check marks with them. They are restored later by DateDirectory,
                // because the rebuilt rows are newly read objects.
                List<CalculationInstance> checkedItems = GetCheckedProjectListObjects();

                //remove calculation instances valid in context
                if (mCalcInstancesValidInContext == null) mCalcInstancesValidInContext = new List<CalculationInstance>();
                mCalcInstancesValidInContext.Clear();

                //refresh grid
                dg.ClearGridData();

                //first update -> fill column with and sort
                if (mIsFirstUpdate)
                {
                    dg.InitializeColumnSize();
                }

                //read data from calc folder
                bool IsFilterDate = true;
                // This days value is replaced by the "calcdatafiltertimespan" setting when
                // present. When the "calcdatafilter" setting is false, 0 is passed instead.
                int days = 96;
                if (AppGlobals.Instance() != null)
                {
                    if (AppGlobals.Instance().GetValue("calcdatafilter") != null)
                    {
                        // Both settings are cast directly, so a value of another type throws an
                        // InvalidCastException; the finally block still unlocks the grid.
                        IsFilterDate = (bool)AppGlobals.Instance().GetValue("calcdatafilter");
                    }
                    if (AppGlobals.Instance().GetValue("calcdatafiltertimespan") != null)
                    {
                        days = (int)AppGlobals.Instance().GetValue("calcdatafiltertimespan");
                    }
                }
                if (!IsFilterDate) days = 0;

                string calcPath = string.Empty;
                if ((AppGlobals.Instance() != null) && (AppGlobals.Instance().GetValue("calculationpath") != null))
                {
                    calcPath = AppGlobals.Instance().GetValue("calculationpath") as string;
                }
                // An empty calcPath is passed on when the setting is missing, and null entries in
                // the result are skipped.
                List<CalculationInstance> calcinst = CalculationReader.ReadCalculations(calcPath, days);
                if (calcinst != null)
                {
                    foreach (CalculationInstance ci in calcinst)
                    {
                        if (ci != null) dg.InsertCalculationInstance(ci);
                    }
                }

                //read manual added folders
                if ((ManualAddedFolders != null) && (ManualAddedFolders.Count > 0))
                {
                    foreach (string folder in ManualAddedFolders)
                    {
                        if ((folder != null) && (!folder.Equals(string.Empty)))
                        {
                            // Folders added by hand are read with the flag false, whereas
                            // AddProjectListData reads with true. Unlike AddProjectListData, no
                            // duplicate check is made here.
                            CalculationInstance ci = CalculationReader.ReadCalculationFromDateDirectory(folder, false);
                            if (ci != null) dg.InsertCalculationInstance(ci);
                        }
                    }
                }

                //FilterProjectListData
                FilterProjectListData();

                //if first update -> save last column width
                if (mIsFirstUpdate)
                {
                    // One-time layout on the first fill: column widths are saved and the right
                    // column is sized once the rows exist.
                    dg.SaveLastColumnWidth();
                    dg.InitializeRightColumnWidth();

                    //no selection
                    dg.ClearSelection();

                    // Pre-checked folders are matched without regard to case and are also
                    // selected. CheckCalculationItems runs the filter again. The filter had just
                    // run with nothing checked, and so had counted every row with a machine tool
                    // as valid.
                    if (PreCheckFolders != null && PreCheckFolders.Count > 0)
                    {
                        //check calcs to stay in context
                        CheckCalculationItems(PreCheckFolders, true);
                    }
                }
                else
                {
                    //select old items
                    SelectCalculationItems(selectItems);
                    //check old items
                    CheckCalculationItems(checkedItems);
                }
            }
            finally
            {
                //update merge panel
                if (Globals.GetApplicationForm() != null) Globals.GetApplicationForm().UpdateDataFromCheckedItems();

                // These steps run even after an exception, in this order: the merge panel is
                // refreshed from the checks, the grid is re-sorted, the first-update flag is
                // cleared and repainting resumes.
                dg.SortUpdate();
                mIsFirstUpdate = false;
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }
        #endregion


        #region AddProjectListData

        /// <summary>
        /// add calculation from specified folder to project list.
        /// </summary>
        /// <param name="calcInfoFilePath">calcInfoFilePath.</param>
        public static void AddProjectListData(string calcInfoFilePath)
        {
            // A null or empty path, a missing grid, or a path without a directory part adds
            // nothing and shows nothing.
            if ((calcInfoFilePath == null) || (calcInfoFilePath.Equals(string.Empty))) return;

            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            //get folder from path
            string folder = Path.GetDirectoryName(calcInfoFilePath);
            if ((folder == null) || (folder.Equals(string.Empty))) return;

            //check if already in list
            List<CalculationInstance> calcList = GetProjectListObjects();
            // Duplicates are found by a case-sensitive comparison of DateDirectory with the
            // folder. For example, picking C:\calc\A\calcinfo.xml while a row for C:\calc\A exists
            // selects that row and warns instead of adding it.
            if ((calcList != null) && (calcList.Count > 0))
            {
                foreach (CalculationInstance ci in calcList)
                {
                    if ((ci != null) && (ci.DateDirectory != null) && (ci.DateDirectory.Equals(folder)))
                    {
                        SelectCalculationItem(ci);

                        Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("CalcMerge_Reader_CalcExists", "Calculation is already available in list."),
                            Globals.TranslatedAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
            }

            // On a null result nothing is added. Otherwise the instance's own DateDirectory is
            // recorded, so the next UpdateProjectListData reads it again. The new row is then
            // selected and the filter rebuilt, because the set of rows changed.
            CalculationInstance calcInst = CalculationReader.ReadCalculationFromDateDirectory(folder, true);
            if (calcInst != null)
            {
                //add to manual added folders
                ManualAddedFolders.Add(calcInst.DateDirectory);

                //insert calc in control
                dg.InsertCalculationInstance(calcInst);

                //select calc
                SelectCalculationItem(calcInst);

                //filter
                FilterProjectListData();
            }
        }
        #endregion

        #region AddProjectListData

        /// <summary>
        /// Add calculation from specified folder list to project list.
        /// </summary>
        /// <param name="calcInfoFilePaths">List of file name (calcinfo.xml).</param>
        public static void AddProjectListData(List<string> calcInfoFilePaths)
        {
            // Each non-empty path goes through the single-path overload. Each duplicate therefore
            // gets its own warning, and the filter is rebuilt once per added file.
            if ((calcInfoFilePaths == null) || (calcInfoFilePaths.Count == 0)) return;
            foreach (string path in calcInfoFilePaths)
            {
                if ((path != null) && (!path.Equals(string.Empty))) ProjectLogic.AddProjectListData(path);
            }
        }
        #endregion


        #region FilterProjectListData
        /// <summary>
        /// Filters the project list data.
        /// </summary>
        public static void FilterProjectListData()
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            //remove calculation instances valid in context
            if (mCalcInstancesValidInContext == null) mCalcInstancesValidInContext = new List<CalculationInstance>();
            // Rebuilt from scratch on each call. Rows without a machine tool are never added, so
            // they count as invalid whenever the list is non-empty.
            mCalcInstancesValidInContext.Clear();

            List<CalculationInstance> checkedItems = GetCheckedProjectListObjects();
            List<CalculationInstance> calcList = GetProjectListObjects();
            if (calcList != null)
            {
                foreach (CalculationInstance ci in calcList)
                {
                    if ((ci != null) && (ci.Machinetool != null))
                    {
                        bool isValid = true;
                        // With nothing checked, every row that has a machine tool is valid;
                        // otherwise the row is compared with the checked calculations.
                        if ((checkedItems != null) && (checkedItems.Count > 0))
                        {
                            #region check calculation in context
                            isValid = false;
                            foreach (CalculationInstance cci in checkedItems)
                            {
                                if (cci != null)
                                {
                                    bool checkIsValid = true;
                                    // A machine tool is compatible when Name or Value is equal.
                                    // For example, the same Name with a different Value still
                                    // passes.
                                    checkIsValid = checkIsValid && ((cci.Machinetool != null && ci.Machinetool != null) ? (cci.Machinetool.Name.Equals(ci.Machinetool.Name) || cci.Machinetool.Value.Equals(ci.Machinetool.Value)) : false);
                                    NCSCalcInfo checkedNcss = ((cci.NCSS != null) && (cci.NCSS.Count > 0)) ? cci.NCSS[0] : null;
                                    NCSCalcInfo ncss = ((ci.NCSS != null) && (ci.NCSS.Count > 0)) ? ci.NCSS[0] : null;
                                    // Both first NCS entries must exist and be equal by Equals, so
                                    // a calculation without NCS entries never matches.
                                    checkIsValid = checkIsValid && ((checkedNcss != null && ncss != null) ? checkedNcss.Equals(ncss) : false);

                                    // Blank consistency is tested on every pair of blanks across
                                    // the two calculations. Each pair is compared by blank name,
                                    // and by the name of the fixture slot whose Index equals the
                                    // blank's FixtureSlotIndex.
                                    if (checkIsValid && (ci.Blanks != null))
                                    {
                                        foreach (BlankCalcInfo blank in ci.Blanks)
                                        {
                                            if (blank != null)
                                            {
                                                if (cci.Blanks != null)
                                                {
                                                    foreach (BlankCalcInfo blankc in cci.Blanks)
                                                    {
                                                        if (blankc != null)
                                                        {
                                                            bool nameEqual = (blank.Name == blankc.Name);

                                                            // An unmatched slot index leaves the fixture name
                                                            // empty. Two blanks with unmatched slots therefore
                                                            // count as being on the same fixture.
                                                            string fixtureNameInCurrent = string.Empty;
                                                            if (ci.FixtureSlots != null)
                                                            {
                                                                foreach (FixtureSlotCalcInfo fixtureCurrent in ci.FixtureSlots)
                                                                {
                                                                    if ((fixtureCurrent != null) && (blank.FixtureSlotIndex == fixtureCurrent.Index))
                                                                    {
                                                                        fixtureNameInCurrent = fixtureCurrent.Name;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            string fixtureNameInChecked = string.Empty;
                                                            if (cci.FixtureSlots != null)
                                                            {
                                                                foreach (FixtureSlotCalcInfo fixtureInChecked in cci.FixtureSlots)
                                                                {
                                                                    if ((fixtureInChecked != null) && (blankc.FixtureSlotIndex == fixtureInChecked.Index))
                                                                    {
                                                                        fixtureNameInChecked = fixtureInChecked.Name;
                                                                        break;
                                                                    }
                                                                }
                                                            }

                                                            // A pair fails when it agrees on exactly one of the
                                                            // fixture name and the blank name. Blank A on F1
                                                            // against A on F1 passes, and B on F2 against A on
                                                            // F1 passes. A on F1 against B on F1 fails, and so
                                                            // does A on F1 against A on F2.
                                                            if (fixtureNameInCurrent == fixtureNameInChecked)
                                                            {
                                                                //fixture names equal
                                                                if (nameEqual) continue;
                                                                else
                                                                {
                                                                    checkIsValid = false;
                                                                    break;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (nameEqual)
                                                                {
                                                                    //fixture names not equal but blank name
                                                                    checkIsValid = false;
                                                                    break;
                                                                }
                                                                else
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // Stops scanning further blanks once one pair has
                                                // failed.
                                                if (!checkIsValid) break;
                                            }
                                        }
                                    }
                                    isValid = checkIsValid;
                                    // Only the first non-null checked calculation is compared. The
                                    // break leaves the loop after it, so its verdict decides the
                                    // row.
                                    break;
                                }
                            }
                            #endregion
                        }
                        if (isValid) mCalcInstancesValidInContext.Add(ci);
                    }
                }
            }
        }
        #endregion

        #region IsProjectValidInCollection

        /// <summary>
        /// Determines whether [is project valid in collection] [the specified item index].
        /// </summary>
        /// <param name="itemIndex">Index of the item.</param>
        /// <returns>
        ///   <c>true</c> if [is project valid in collection] [the specified item index]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsProjectValidInCollection(int itemIndex)
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            // With no filter data every row counts as valid, which also covers the state before
            // FilterProjectListData has run.
            if ((mCalcInstancesValidInContext == null) || (mCalcInstancesValidInContext.Count == 0)) return true;
            // An index outside the grid's object list, or a row that is not a CalculationInstance,
            // counts as invalid.
            if ((dg != null) && (itemIndex >= 0) && (itemIndex < dg.Objects.Count))
            {
                Object obj = dg.GetModelObject(itemIndex);
                if (obj != null)
                {
                    CalculationInstance ci = obj as CalculationInstance;
                    if (ci != null)
                    {
                        foreach (CalculationInstance cci in mCalcInstancesValidInContext)
                        {
                            // Membership is tested with the == operator on the instances, not by
                            // DateDirectory.
                            if ((cci != null) && (cci == ci))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region GetProjectListObjects

        /// <summary>
        /// Gets the objects in project list.
        /// </summary>
        public static List<CalculationInstance> GetProjectListObjects()
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            List<CalculationInstance> calculations = new List<CalculationInstance>();
            // A new empty list is returned when there is no grid or no object list, so callers can
            // iterate without a null check. Otherwise the grid's Objects value is returned.
            if ((dg != null) && (dg.Objects != null))
            {
                calculations = dg.Objects;
            }
            return calculations;
        }
        #endregion


        #region SelectCalculationItem

        /// <summary>
        /// Selects the calculation item.
        /// </summary>
        /// <param name="calcInst">The calc inst.</param>
        public static void SelectCalculationItem(CalculationInstance calcInst)
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            // A null instance selects the grid's first entry instead. Otherwise the selection is
            // cleared, and every row with the same DateDirectory (case-sensitive) is selected.
            if (calcInst != null)
            {
                dg.ClearSelection();
                List<CalculationInstance> calcList = GetProjectListObjects();
                foreach (CalculationInstance ci in calcList)
                {
                    if ((ci != null) && (calcInst.DateDirectory.Equals(ci.DateDirectory)))
                    {
                        dg.SelectDataRow(ci, true);
                    }
                }
            }
            else
            {
                dg.SelectFirstEntry();
            }
        }
        #endregion

        #region SelectCalculationItems

        /// <summary>
        /// Selects the calculation items.
        /// </summary>
        /// <param name="calcList">The calc list.</param>
        public static void SelectCalculationItems(List<CalculationInstance> calcList)
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            // A null or empty list selects the first entry instead. After a rebuild with nothing
            // selected before, the top row therefore ends up selected.
            if ((calcList != null) && (calcList.Count>0))
            {
                dg.ClearSelection();
                List<CalculationInstance> list = GetProjectListObjects();
                foreach (CalculationInstance calcInst in calcList)
                {
                    if ((calcInst != null) && (list != null) && (list.Count > 0))
                    {
                        foreach (CalculationInstance ci in list)
                        {
                            // Matching by DateDirectory maps the saved old instances onto the
                            // newly read rows.
                            if ((ci != null) && (ci.DateDirectory.Equals(calcInst.DateDirectory)))
                            {
                                dg.SelectDataRow(ci, true);
                            }
                        }
                    }
                }
            }
            else
            {
                dg.SelectFirstEntry();
            }
        }
        #endregion

        #region GetCheckedProjectListObjects

        /// <summary>
        /// Gets the checked objects in project list.
        /// </summary>
        public static List<CalculationInstance> GetCheckedProjectListObjects()
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            List<CalculationInstance> calculations = new List<CalculationInstance>();
            // Never returns null: without a grid or checked list an empty list is returned.
            if ((dg != null) && (dg.CheckedObjects != null))
            {
                calculations = dg.CheckedObjects;
            }
            return calculations;
        }
        #endregion

        #region GetSelectedProjectListObjects

        /// <summary>
        /// Gets the selected project list objects.
        /// </summary>
        /// <returns></returns>
        public static List<CalculationInstance> GetSelectedProjectListObjects()
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            // A new empty list is returned unless the grid exists and its CheckedObjects is
            // non-null. Otherwise the grid's SelectedObjects is returned.
            List<CalculationInstance> calculations = new List<CalculationInstance>();
            if ((dg != null) && (dg.CheckedObjects != null))
            {
                calculations = dg.SelectedObjects;
            }
            return calculations;
        }
        #endregion

        #region CheckCalculationItem

        /// <summary>
        /// Checks the calculation items.
        /// </summary>
        /// <param name="calcList">The calculation list.</param>
        public static void CheckCalculationItems(List<CalculationInstance> calcList)
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            // Every row whose DateDirectory equals an entry's DateDirectory (case-sensitive) is
            // checked. This method does not clear existing checks first.
            if ((calcList != null))
            {
                List<CalculationInstance> projectList = GetProjectListObjects();
                foreach (CalculationInstance calcInst in calcList)
                {
                    if ((calcInst != null) && (projectList != null) && (projectList.Count > 0))
                    {
                        foreach (CalculationInstance ci in projectList)
                        {
                            if ((ci != null) && (ci.DateDirectory.Equals(calcInst.DateDirectory)))
                            {
                                dg.CheckDataRow(ci, true);
                            }
                        }
                    }
                }
            }
            // This runs even for a null list, so the filter and the merge panel reflect the
            // current checks after every call.
            FilterProjectListData();

            //update merge panel
            if (Globals.GetApplicationForm() != null) Globals.GetApplicationForm().UpdateDataFromCheckedItems();
        }

        /// <summary>
        /// Checks the calculation items.
        /// </summary>
        /// <param name="folderList">The folder list.</param>
        /// <param name="select">if set to <c>true</c> [select].</param>
        public static void CheckCalculationItems(List<string> folderList, bool select)
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            if ((folderList != null))
            {
                List<CalculationInstance> projectList = GetProjectListObjects();
                foreach (string path in folderList)
                {
                    if ((path != null) && (!path.Equals(string.Empty)) && (projectList != null) && (projectList.Count > 0))
                    {
                        foreach (CalculationInstance ci in projectList)
                        {
                            // Unlike the instance overload, paths match without regard to case.
                            // Only the first matching row per path is checked, and it is selected
                            // when the flag is set.
                            if ((ci != null) && (landaRex.StringUtil.EqualsNonCaseSensitive(ci.DateDirectory, path)))
                            {
                                dg.CheckDataRow(ci,true);
                                if (select)
                                {
                                    dg.SelectDataRow(ci, true);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            FilterProjectListData();

            //update merge panel
            if (Globals.GetApplicationForm() != null) Globals.GetApplicationForm().UpdateDataFromCheckedItems();
        }

        /// <summary>
        /// Clears the checked rows.
        /// </summary>
        public static void ClearCheckedCalculationItems()
        {
            CalcDataGridView dg = Globals.GetCalcProjectView();
            if (dg == null) return;

            // Unlike CheckCalculationItems, this does not run FilterProjectListData or refresh the
            // merge panel. mCalcInstancesValidInContext therefore keeps the old result until the
            // filter runs again.
            dg.ClearCheckedDataRows();
        }
        #endregion
        #endregion
    }
}
