/*
 * Merges several finished calculations into one and builds the merged data lists.
 * MergeCalculations creates a blank folder holding a marker file, a timestamped run folder and a
 * random subfolder, and saves a merged preview image there. It then replaces the single static
 * Sylenix.Dental.CalculationMerger, feeds it each calculation's date directory and starts it, with
 * status and message events sent to the application's merge panel. The GetMerged* helpers give
 * parts and tools merge indices by first appearance of their names, and AssignMappedIdxs copies
 * those indices onto toolpaths. GetMergedToolPaths then orders toolpaths greedily across parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;
using System.Windows.Forms;
using Sylenix.Utils;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using landaRex;
using fmHyperDent.API;
using fmHyperDent.Commands;
using fmCalculationInfo;

namespace brasaRio.DataModels
{
    public class CalculationMerger
    {
        #region Variables
        /// <summary>
        /// The one merger shared by all calls. MergeCalculations and Release unhook its two
        /// handlers before disposing it, so a replaced merger no longer writes into the UI.
        /// </summary>
        private static Sylenix.Dental.CalculationMerger mCalcMerger;
        /// <summary>
        /// Set only by MergerStatusChanged: true on Running and false on Finished. Paused and
        /// Resuming leave it unchanged.
        /// </summary>
        private static bool mIsCalculationActive;

        public static bool IsCalculationActive
        {
            get { return CalculationMerger.mIsCalculationActive; }
        }

        #endregion

        #region Merging Calculations
        /// <summary>
        /// Returns false without starting anything when the list is null or empty, when there is no
        /// application form, or when a folder or the marker file cannot be made. The folder and
        /// file failures also show a localized error box. outDatePath stays empty on every failure
        /// before the run folder exists; after that it holds the run folder, even if the later
        /// subfolder step fails. True means the merge was started, not that it finished; the end is
        /// reported through MergerStatusChanged.
        /// </summary>
        public static bool MergeCalculations(List<CalculationInstance> calcsToMerge, string blankName, out string outDatePath)
        {
            outDatePath = string.Empty;
            if(calcsToMerge == null || calcsToMerge.Count == 0)
                return false;
            if (Globals.GetApplicationForm() == null)
                return false;
            var strSDir = string.Empty;
            var sDir = string.Empty;
            var dir = string.Empty;
            // Without a calculationpath setting, strSDir stays empty, so the existence check below
            // fails and the directory error is shown with an empty name.
            if (AppGlobals.Instance().GetValue("calculationpath") != null)
            {
                // A null or empty blank name is replaced by the decimal CRC-32 of a new GUID's
                // text, a number of up to ten digits. The merger later receives this generated
                // name.
                if (blankName == null || blankName.Equals(string.Empty))
                {
                    Guid providerId = Guid.NewGuid();
                    uint crc32Val = Crc32.Crc32FromString(providerId.ToString());
                    blankName = crc32Val.ToString();
                }
                strSDir = Path.Combine((String) AppGlobals.Instance().GetValue("calculationpath"), blankName);
                if (!Directory.Exists(strSDir))
                    Directory.CreateDirectory(strSDir);
            }
            if (!Directory.Exists(strSDir))
            {
                var strError = new LocString("Msg_ECreateDir", string.Format("Error creating directory '{0}'", strSDir));
                strError.InsertParameter("Dir", strSDir);
                var strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), strTitle.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // File.Create truncates an existing hdcalcfldr marker, and Dispose releases the handle
            // at once so the empty file is not left open.
            var flrIndicator = Path.Combine(strSDir, "hdcalcfldr");
            try
            {
                File.Create(flrIndicator).Dispose();
            }
            catch
            {
                var strError = new LocString("Msg_ECreateFile", "Error creating file '[File]'");
                strError.InsertParameter("File", flrIndicator);
                var strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), strTitle.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Builds the run folder name from the current time as year, month, day, underscore,
            // hour without a leading zero and two-digit minutes. A second merge in the same minute
            // gets _2, a third _3, and so on. DateTime.Now is read on every pass, so a minute
            // change during the loop pairs the new time with the current suffix.
            var cnt = 0;
            do
            {
                cnt++;
                var suffix = cnt > 1 ? "_" + cnt : string.Empty;
                dir = Path.Combine(strSDir, DateTime.Now.ToString("yyyyMMdd_Hmm") + suffix);
            } while (Directory.Exists(dir));
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                if (!Directory.Exists(dir))
                {
                    var strError = new LocString("Msg_ECreateDir", string.Format("Error creating directory '{0}'", dir));
                    strError.InsertParameter("Dir", dir);
                    var strTitle = new LocString("Msg_Title_Error", "Error");
                    fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), strTitle.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            outDatePath = dir;
            // The subfolder name is the CRC-32 of a fresh GUID and is redrawn until no folder of
            // that name exists in the run folder.
            do
            {
                Guid providerId = Guid.NewGuid();
                uint crc32Val = Crc32.Crc32FromString(providerId.ToString());
                string subfolder = crc32Val.ToString();

                sDir = Path.Combine(dir, subfolder);
            } while (Directory.Exists(sDir));

            Directory.CreateDirectory(sDir);

            if (!Directory.Exists(sDir))
            {
                var strError = new LocString("Msg_ECreateDir", string.Format("Error creating directory '{0}'", sDir));
                strError.InsertParameter("Dir", sDir);
                var strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), strTitle.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //save merged image
            var mergedImage = GetMergedImage(calcsToMerge);
            // Nothing is saved when the merged image is null. The same image is also saved as a
            // screen file only when the screenshotbeforecalc setting is present and true, with the
            // extension taken from CreateProjectScreenshotFile.GetImageFormat.
            if (mergedImage != null)
            {
                mergedImage.Save(Path.Combine(dir,CreateProjectSketchFile.FileName));
                var saveScreenShot = false;
                var appGlobals = AppGlobals.Instance();
                if (appGlobals != null && appGlobals.GetValue("screenshotbeforecalc") != null)
                    saveScreenShot = (bool)appGlobals.GetValue("screenshotbeforecalc");
                if (saveScreenShot)
                    mergedImage.Save(Path.Combine(dir, "screen" + CreateProjectScreenshotFile.GetImageFormat(appGlobals)));
            }
            // Any merger from an earlier call is detached and disposed before the new one is
            // built, so only one exists at a time.
            if (mCalcMerger != null)
            {
                mCalcMerger.MergerStatusChanged -= MergerStatusChanged;
                mCalcMerger.MessageOutput -= MessageOutput;
                mCalcMerger.Dispose();
            }
            // The merger gets the possibly generated blank name and the run folder, then the date
            // directory of each non-null calculation in list order.
            mCalcMerger = new Sylenix.Dental.CalculationMerger(blankName, dir);
            foreach (var calcInst in calcsToMerge)
            {
                if (calcInst != null)
                {
                    mCalcMerger.AddCalculation(calcInst.DateDirectory);
                }
            }
            // Handlers are attached after the calculations are added and before the merge is
            // started, so status changes raised by the run reach MergerStatusChanged.
            mCalcMerger.MergerStatusChanged += MergerStatusChanged;
            mCalcMerger.MessageOutput += MessageOutput;
            mCalcMerger.MergeCalculations();
            return true;
        }

        /// <summary>
        /// Takes at most one image per calculation: the first non-null value in its ProjectImages,
        /// skipping calculations that are null or have no images. For example, calculations with
        /// images [null, P, Q], [] and [R] give [P, R]. The list, which may be empty, goes to
        /// GraphicsUtil.MergeImages as it is, and MergeCalculations checks the result for null.
        /// </summary>
        public static Image GetMergedImage(List<CalculationInstance> calcsToMerge)
        {
            var allImages = new List<Image>();
            if (calcsToMerge != null && calcsToMerge.Count > 0)
            {
                foreach (var calcInst in calcsToMerge)
                {
                    if(calcInst == null || calcInst.ProjectImages == null || calcInst.ProjectImages.Count == 0)
                        continue;
                    foreach (var image in calcInst.ProjectImages.Values)
                    {
                        if (image != null)
                        {
                            allImages.Add(image);
                            break;
                        }
                    }
                }
            }
            return GraphicsUtil.MergeImages(allImages);
        }
        /// <summary>
        /// Keeps only successfully calculated parts and drops later parts whose Name equals,
        /// case-sensitively, one already kept. IndexMerge is set on the kept input objects,
        /// numbered 0, 1, 2 … in order of first appearance. For example, calc A with X, Y and calc
        /// B with Y, Z gives X=0, Y=1, Z=2. B's own Y is given the kept Y's index 1.
        /// </summary>
        public static List<PartCalcInfo> GetMergedParts(List<CalculationInstance> calcsToMerge)
        {
            var mergedPartCalcInfos = new List<PartCalcInfo>();
            if (calcsToMerge != null && calcsToMerge.Count > 0)
            {
                // One counter spans all calculations, so merge indices are unique across the whole
                // merge rather than per calculation, and tools do the same below.
                var index = 0;
                foreach (var calcInst in calcsToMerge)
                {
                    if(calcInst == null)
                        continue;
                    var partCalcInfos = calcInst.Parts;
                    if (partCalcInfos != null && partCalcInfos.Count > 0)
                    {
                        foreach (var possMergePart in partCalcInfos)
                        {
                            if (possMergePart == null || !possMergePart.CalcSuccess)
                                continue;
                            var alreadyExists = false;
                            foreach (var mergedPart in mergedPartCalcInfos)
                            {
                                if (mergedPart == null || !mergedPart.CalcSuccess)
                                    continue;
                                if (mergedPart.Name.Equals(possMergePart.Name))
                                {
                                    possMergePart.IndexMerge = mergedPart.IndexMerge;
                                    alreadyExists = true;
                                    break;
                                }
                            }
                            if (!alreadyExists)
                            {
                                possMergePart.IndexMerge = index;
                                index++;
                                mergedPartCalcInfos.Add(possMergePart);
                            }
                        }
                    }
                }
            }
            return mergedPartCalcInfos;
        }
        /// <summary>
        /// Works per calculation. It first collects the Index of each successful part, then the
        /// ToolIndex of each toolpath on one of those parts. A tool whose Name matches an already
        /// merged tool takes that tool's IndexMerge, even if none of its own toolpaths is on a
        /// successful part. A new name is added with the next index only if the tool is in the
        /// associated set. For example, calc A's T1 cutting a successful part gets 0, and calc B's
        /// T1 also gets 0. A tool that in A only cuts failed parts is dropped and its IndexMerge is
        /// not touched.
        /// </summary>
        public static List<ToolCalcInfo> GetMergedTools(List<CalculationInstance> calcsToMerge)
        {
            var mergedToolCalcInfos = new List<ToolCalcInfo>();
            if (calcsToMerge != null && calcsToMerge.Count > 0)
            {
                var index = 0;
                foreach (var calcInst in calcsToMerge)
                {
                    if (calcInst == null)
                        continue;
                    var calcSuccess = new List<int>();
                    if (calcInst.Parts != null)
                    {
                        foreach (var partCalcInfo in calcInst.Parts)
                        {
                            if (partCalcInfo != null && partCalcInfo.CalcSuccess)
                                calcSuccess.Add(partCalcInfo.Index);
                        }
                    }
                    var associatedTools = new List<int>();
                    if (calcInst.Toolpaths != null)
                    {
                        foreach (var tpCalcInfo in calcInst.Toolpaths)
                        {
                            if(tpCalcInfo == null)
                                continue;
                            var toolIdx = tpCalcInfo.ToolIndex;
                            if (!associatedTools.Contains(toolIdx) && calcSuccess.Contains(tpCalcInfo.PartIndex))
                                associatedTools.Add(toolIdx);
                        }
                    }
                    var tools = calcInst.Tools;
                    if (tools != null && tools.Count > 0)
                    {
                        foreach (var possMergeTool in tools)
                        {
                            if (possMergeTool == null)
                                continue;
                            var alreadyExists = false;
                            foreach (var mergedTool in mergedToolCalcInfos)
                            {
                                if (mergedTool == null)
                                    continue;
                                if (mergedTool.Name.Equals(possMergeTool.Name))
                                {
                                    possMergeTool.IndexMerge = mergedTool.IndexMerge;
                                    alreadyExists = true;
                                    break;
                                }
                            }
                            if (!alreadyExists)
                            {
                                if (associatedTools.Contains(possMergeTool.Index))
                                {
                                    possMergeTool.IndexMerge = index;
                                    index++;
                                    mergedToolCalcInfos.Add(possMergeTool);
                                }
                            }
                        }
                    }
                }
            }
            return mergedToolCalcInfos;
        }
        /// <summary>
        /// Only calculations whose fixture is a multi-slot holder contribute. A slot blank is kept
        /// when no kept entry has the same BlankName and SlotName, compared as ordinal strings, and
        /// when a successful part in the same calculation has BlankIndex equal to its
        /// BlankCalcInfo.Index. A slot blank without BlankCalcInfo is never kept. Unlike parts and
        /// tools, no merge index is set.
        /// </summary>
        public static List<SlotBlankCalcInfo> GetMergedSlotBlanks(List<CalculationInstance> calcsToMerge)
        {
            var mergedSlotBlankCalcInfos = new List<SlotBlankCalcInfo>();
            if (calcsToMerge != null && calcsToMerge.Count > 0)
            {
                foreach (var calcInst in calcsToMerge)
                {
                    if (calcInst == null || !IsMultiHolder(calcInst.Fixture) || calcInst.SlotBlanks == null)
                        continue;
                    foreach (var possMergeSlotBlank in calcInst.SlotBlanks)
                    {
                        if (possMergeSlotBlank == null)
                            continue;
                        var alreadyExists = false;
                        foreach (var mergedSlotBlank in mergedSlotBlankCalcInfos)
                        {
                            if (mergedSlotBlank == null)
                                continue;
                            if (mergedSlotBlank.BlankName == possMergeSlotBlank.BlankName && mergedSlotBlank.SlotName == possMergeSlotBlank.SlotName)
                            {
                                alreadyExists = true;
                                break;
                            }
                        }
                        var associatedBlankExists = false;
                        if (possMergeSlotBlank.BlankCalcInfo != null && calcInst.Parts != null)
                        {
                            foreach (var partCalcInfo in calcInst.Parts)
                            {
                                if (partCalcInfo != null && partCalcInfo.CalcSuccess && partCalcInfo.BlankIndex == possMergeSlotBlank.BlankCalcInfo.Index)
                                {
                                    associatedBlankExists = true;
                                    break;
                                }
                            }
                        }
                        if (!alreadyExists && associatedBlankExists)
                            mergedSlotBlankCalcInfos.Add(possMergeSlotBlank);
                    }
                }
            }
            return mergedSlotBlankCalcInfos;
        }

        /// <summary>
        /// Filled from FixtureTypeSet.GetAll on first use and shared by later calls. If that call
        /// gives null, it is tried again on the next call.
        /// </summary>
        private static FixtureType[] fixtureTypes;
        /// <summary>
        /// A fixture is a multi-holder when the first fixture type with the same Name has more than
        /// one slot. A null fixture or an unknown name gives false.
        /// </summary>
        private static bool IsMultiHolder(FixtureCalcInfo fixtureCalcInfo)
        {
            if (fixtureTypes == null)
                fixtureTypes = FixtureTypeSet.GetAll();
            if (fixtureTypes != null && fixtureCalcInfo != null)
            {
                foreach (var fixtureType in fixtureTypes)
                {
                    if (fixtureType != null && fixtureType.Name == fixtureCalcInfo.Name)
                        return fixtureType.NrOfSlots > 1;
                }
            }
            return false;
        }

        /// <summary>
        /// Must run after GetMergedParts and GetMergedTools, which set the IndexMerge values copied
        /// here. Each toolpath takes the IndexMerge of the first part in its own calculation whose
        /// Index equals its PartIndex, and likewise for its tool. With no match, the toolpath keeps
        /// its earlier merge index. A part or tool that was dropped passes on whatever IndexMerge
        /// it still holds.
        /// </summary>
        public static void AssignMappedIdxs(List<CalculationInstance> calcsToMerge)
        {
            if (calcsToMerge != null && calcsToMerge.Count > 0)
            {
                foreach (var calcInst in calcsToMerge)
                {
                    if (calcInst == null)
                        continue;
                    foreach (var tp in calcInst.Toolpaths)
                    {
                        if(tp == null)
                            continue;
                        foreach (var part in calcInst.Parts)
                        {
                            if (part != null && tp.PartIndex == part.Index)
                            {
                                tp.PartMergeIndex = part.IndexMerge;
                                break;
                            }
                        }
                        foreach (var tool in calcInst.Tools)
                        {
                            if (tool != null && tp.ToolIndex == tool.Index)
                            {
                                tp.ToolMergeIndex = tool.IndexMerge;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups toolpaths into one stack per PartMergeIndex, with keys in ascending order.
        /// Walking the list backwards and pushing leaves each part's earliest toolpath on top, so
        /// pops return them in their original order. For example, [a(part 0), b(part 1), c(part 0)]
        /// gives part 0 a stack with a above c, and part 1 a stack with b. Null entries are
        /// skipped.
        /// </summary>
        public static SortedDictionary<int, Stack<ToolpathCalcInfo>> SplitToolpathCalcInfoToPartIDs(List<ToolpathCalcInfo> toolpathsToSplit)
        {
            var tpMap = new SortedDictionary<int, Stack<ToolpathCalcInfo>>();
            if (toolpathsToSplit != null && toolpathsToSplit.Count > 0)
            {
                for (var i = toolpathsToSplit.Count - 1; i >= 0; i--)
                {
                    var tp = toolpathsToSplit[i];
                    if (tp == null)
                        continue;
                    if (!tpMap.ContainsKey(tp.PartMergeIndex))
                        tpMap.Add(tp.PartMergeIndex,new Stack<ToolpathCalcInfo>());
                    if(tpMap.TryGetValue(tp.PartMergeIndex, out Stack<ToolpathCalcInfo> tmp)) 
                        tmp.Push(tp);
                }                
            }
            return tpMap;
        }

        /// <summary>
        /// Each round, the candidates are the current top toolpath of every part. After the first
        /// pick, candidates are tried in the order from GetSortedTopToolPaths for the same
        /// ToolMergeIndex as the last pick, then the same FrameID, then the same PartMergeIndex. If
        /// none matches, or on the first round, the first candidate is taken. Each pick is popped
        /// with RemoveJobFromMap, and the loop runs until every stack is empty.
        /// </summary>
        public static List<ToolpathCalcInfo> GetMergedToolPaths(List<ToolpathCalcInfo> toolpathsToSort)
        {
            var sortedToolpaths = new List<ToolpathCalcInfo>();
            var tpMap = SplitToolpathCalcInfoToPartIDs(toolpathsToSort);
            if (tpMap != null && tpMap.Keys != null && tpMap.Values != null)
            {
                ToolpathCalcInfo lastTp = null;
                //pop tops of stacks
                while (HasValidValues(tpMap))
                {
                    // The rotation starts at the last pick's part. On the first round, -1 keeps
                    // plain ascending order, so the lowest part index goes first.
                    var sortedTopTps = GetSortedTopToolPaths(tpMap, lastTp == null ? -1 : lastTp.PartMergeIndex);
                    if (sortedTopTps != null && sortedTopTps.Count > 0)
                    {
                        var sameAlreadySet = false;
                        if (lastTp != null)
                        {
                            //check if same tool
                            foreach (var tp in sortedTopTps)
                            {
                                if (tp == null)
                                    continue;
                                // Example: part 0 holds A (tool 1) then B (tool 2), and part 1
                                // holds C (tool 1). A is taken first. The next candidates are B
                                // and C, and C wins on the tool match, so the order is A, C, B and
                                // tool 1 is used twice in a row.
                                if (tp.ToolMergeIndex == lastTp.ToolMergeIndex)
                                {
                                    sortedToolpaths.Add(tp);
                                    lastTp = tp;
                                    RemoveJobFromMap(tpMap, tp);
                                    sameAlreadySet = true;
                                    break;
                                }
                            }
                            if (sameAlreadySet)
                                continue;
                            //check if same frame
                            foreach (var tp in sortedTopTps)
                            {
                                if (tp == null)
                                    continue;
                                if (tp.FrameID == lastTp.FrameID)
                                {
                                    sortedToolpaths.Add(tp);
                                    lastTp = tp;
                                    RemoveJobFromMap(tpMap, tp);
                                    sameAlreadySet = true;
                                    break;
                                }
                            }
                            if (sameAlreadySet)
                                continue;
                            //check if same part
                            foreach (var tp in sortedTopTps)
                            {
                                if (tp == null)
                                    continue;
                                if (tp.PartMergeIndex == lastTp.PartMergeIndex)
                                {
                                    sortedToolpaths.Add(tp);
                                    lastTp = tp;
                                    RemoveJobFromMap(tpMap, tp);
                                    sameAlreadySet = true;
                                    break;
                                }
                            }
                            if (sameAlreadySet)
                                continue;
                        }
                        //...else choose first next tp
                        foreach (var tp in sortedTopTps)
                        {
                            if (tp == null)
                                continue;
                            sortedToolpaths.Add(tp);
                            lastTp = tp;
                            RemoveJobFromMap(tpMap, tp);
                            break;
                        }
                    }
                }
            }
            return sortedToolpaths;
        }
        /// <summary>
        /// True while at least one stack still holds an entry. A null map, or one with every stack
        /// empty, gives false and ends the loop in GetMergedToolPaths.
        /// </summary>
        public static bool HasValidValues(SortedDictionary<int, Stack<ToolpathCalcInfo>> tpMap)
        {
            if(tpMap == null || tpMap.Keys == null || tpMap.Values == null)
                return false;
            foreach (var key in tpMap.Keys)
            {
                if (tpMap.TryGetValue(key, out Stack<ToolpathCalcInfo> tmp) && tmp != null && tmp.Count > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Collects the top of each non-empty stack in ascending key order. When lastKeyValue is
        /// zero or more, the list is rotated: tops with PartMergeIndex at or above it come first,
        /// then the rest, and each group stays ascending. For example, keys 0, 2 and 5 with
        /// lastKeyValue 2 give 2, 5, 0. Since each preference pass in GetMergedToolPaths takes the
        /// first match, this order settles ties in favour of the current part and those after it.
        /// </summary>
        public static List<ToolpathCalcInfo> GetSortedTopToolPaths(SortedDictionary<int, Stack<ToolpathCalcInfo>> tpMap, int lastKeyValue)
        {            
            var sortedTopTps = new List<ToolpathCalcInfo>();
            if(tpMap == null || tpMap.Keys == null || tpMap.Values == null)
                return sortedTopTps;
            foreach (var key in tpMap.Keys)
            {
                if(tpMap.TryGetValue(key, out Stack<ToolpathCalcInfo> tmp) && tmp != null && tmp.Count > 0)
                    sortedTopTps.Add(tmp.Peek());
            }
            if (lastKeyValue >= 0)
            {
                var rotatedTopTps = new List<ToolpathCalcInfo>();
                if (sortedTopTps != null && sortedTopTps.Count > 0)
                {
                    foreach (var tp in sortedTopTps)
                    {
                        if (tp != null && tp.PartMergeIndex >= lastKeyValue)
                            rotatedTopTps.Add(tp);
                    }
                }
                if (sortedTopTps != null && sortedTopTps.Count > 0)
                {
                    foreach (var tp in sortedTopTps)
                    {
                        if(tp != null && !rotatedTopTps.Contains(tp))
                            rotatedTopTps.Add(tp);
                    }
                }
                sortedTopTps = rotatedTopTps;
            }
            return sortedTopTps;
        }
        /// <summary>
        /// Scans stacks in ascending key order and pops the first top whose Value equals
        /// jobToRemove's Value, then stops. A null top met on the way is popped, and the scan goes
        /// on to the next key. Matching is by Value, so if two tops share a Value, the one with the
        /// lower key is removed.
        /// </summary>
        public static void RemoveJobFromMap(SortedDictionary<int, Stack<ToolpathCalcInfo>> tpMap, ToolpathCalcInfo jobToRemove)
        {
            if(tpMap == null || tpMap.Keys == null || tpMap.Values == null || jobToRemove == null)
                return;
            foreach (var key in tpMap.Keys)
            {
                if (tpMap.TryGetValue(key, out Stack<ToolpathCalcInfo> list) && list != null && list.Count > 0)
                {
                    var jobAtTop = list.Peek();
                    if (jobAtTop == null)
                    {
                        list.Pop();
                    }
                    else if (jobAtTop.Value.Equals(jobToRemove.Value))
                    {
                        list.Pop();
                        return;
                    }
                }
            }
        }

        #endregion

        #region Private Stuff
        /// <summary>
        /// Setting the field to null makes the next MergeCalculations skip its own cleanup, and a
        /// second Release does nothing.
        /// </summary>
        public static void Release()
        {
            if (mCalcMerger != null)
            {
                mCalcMerger.MergerStatusChanged -= MergerStatusChanged;
                mCalcMerger.MessageOutput -= MessageOutput;
                mCalcMerger.Dispose();
                mCalcMerger = null;
            }
        }
        /// <summary>
        /// Forwards merger text to the application's MergeInteraction panel, always at
        /// MsgLevel.Error, with Error severity when serious is set and Normal otherwise. The text
        /// is dropped when there is no form or panel.
        /// </summary>
        private static void MessageOutput(object pSender, string message, bool overwrite, bool serious)
        {
            brasaRio.UserControls.CalcMergeInteraction outWin = Globals.GetApplicationForm() != null ? Globals.GetApplicationForm().MergeInteraction : null;
            if (outWin == null)
                return;
            outWin.MessageOutput(pSender, message, overwrite, MsgLevel.Error, serious ? MsgSeverity.Error : MsgSeverity.Normal);
        }
        /// <summary>
        /// Running sets the active flag and clears the panel before writing. Finished resets the
        /// flag and calls OnCalculationEnded on the form. Resuming and Paused only write a
        /// translated message. Without a panel, messages are skipped but flag changes and
        /// OnCalculationEnded still happen. UIBuilderUpdate runs after every status, including ones
        /// not listed here.
        /// </summary>
        private static void MergerStatusChanged(object pSender, MergerStatus mStatus)
        {
            brasaRio.UserControls.CalcMergeInteraction outWin= Globals.GetApplicationForm() != null ? Globals.GetApplicationForm().MergeInteraction : null;

            switch (mStatus)
            {
                case MergerStatus.Finished:
                    mIsCalculationActive = false;
                    if (outWin != null)
                        outWin.MessageOutput(pSender, MultiLanguageUtil.TranslateStringID("Form_Output_CalcToolPaths_CalcDone", "Calculation done."), false, MsgLevel.Error, MsgSeverity.Normal);
                    var app = Globals.GetApplicationForm();
                    if(app != null)
                        app.OnCalculationEnded();
                    break;
                case MergerStatus.Resuming:
                    if (outWin != null)
                        outWin.MessageOutput(pSender, MultiLanguageUtil.TranslateStringID("Form_Output_CalcToolPaths_CalcResumed", "Calculation resumed..."), false, MsgLevel.Error, MsgSeverity.Normal);
                    break;
                case MergerStatus.Running:
                    mIsCalculationActive = true;
                    if (outWin != null)
                    {
                        outWin.ClearMessageOutput();
                        outWin.MessageOutput(pSender, MultiLanguageUtil.TranslateStringID("Form_Output_CalcToolPaths_CalcStarted", "Calculation started..."), false, MsgLevel.Error, MsgSeverity.Normal);
                    }
                    break;
                case MergerStatus.Paused:
                    if (outWin != null)
                        outWin.MessageOutput(pSender, MultiLanguageUtil.TranslateStringID("Form_Output_CalcToolPaths_CalcPaused", "Calculation paused..."), false, MsgLevel.Error, MsgSeverity.Normal);
                    break;
            }
            fmInterfaceBase.Globals.UIBuilderUpdate();
        }
        #endregion
    }
}
