/*
 * Launches Calculation Merge with the selected parts that already have toolpaths. CanBeExecuted
 * and Execute both filter the selection through GetSelectedPartsWithToolpaths. Execute then
 * appends a quoted -preCheck argument listing the toolpath folders to mStartParameters, and the
 * base class starts the process with those parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Sylenix.Dental;
using Sylenix.IPC;
using Sylenix.Utils;

using fmCompute;
using fmGeo;
using fmInterfaceBase.Commands;
using fmInterfaceBase.PropertyGrid;
using fmInterfaceBase;

namespace fmHyperDent.Commands {
    public sealed class StartHDCalcMerge_PreSelection : StartHDCalcMerge {
        public StartHDCalcMerge_PreSelection() : base() { }

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc) {
            //menu label: Open in Calculation Merge ...
            if (mLabel == null) {
                mLabel = new LocString("CalcMerge_StartHDCalcMerge_PreSelection", "Open in Calculation Merge ...");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc) {
            List<NestedPart> selectedParts = GetSelectedPartsWithToolpaths(cc);
            // Enabled only when at least one selected part has toolpaths.
            return ((selectedParts != null) && (selectedParts.Count > 0)) ;
        }

        public override bool Execute(CommandContext cc) {
            List<NestedPart> selectedParts = GetSelectedPartsWithToolpaths(cc);
            if ((selectedParts == null) || (selectedParts.Count == 0))
                return false;

            // A space separates this argument from whatever mStartParameters already holds.
            if (mStartParameters.Length > 0)
                mStartParameters.Append(" ");
            // For folders A and B the appended text is "-preCheck:A;B;" in quotes: each folder,
            // the last included, is followed by a semicolon. Parts with a null or empty folder are
            // left out, so if none qualify the argument is just the quoted -preCheck: prefix.
            mStartParameters.Append("\"-preCheck:");
            char separator = ';';
            foreach (NestedPart p in selectedParts) {
                if (p == null)
                    continue;
                String path = p.ToolPathFolder;
                if ((path != null) && (!(path.Equals(String.Empty)))) {
                    mStartParameters.Append(path);
                    mStartParameters.Append(separator);
                }
            }

            mStartParameters.Append("\"");
            return base.Execute(cc);
        }

        static List<NestedPart> GetSelectedPartsWithToolpaths(CommandContext cc) {
            List<NestedPart> selectedParts = new List<NestedPart>();
            // A null or empty selection yields an empty list, not null; null entries and parts
            // without toolpaths are dropped, and selection order is kept.
            List<NestedPart> currentSelection = cc.AtLeastOneObjectSelected<NestedPart>();
            if ((currentSelection != null) && (currentSelection.Count > 0)) {
                foreach (NestedPart partSelected in currentSelection) {
                    if (partSelected == null)
                        continue;
                    if (partSelected.GetToolPathsExist())
                        selectedParts.Add(partSelected);
                }
            }

            return selectedParts;
        }
    }
}
