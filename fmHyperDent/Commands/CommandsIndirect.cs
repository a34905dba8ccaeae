using System;
using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.Commands;

using Sylenix.Utils;
using Sylenix.Dental;


namespace fmHyperDent.Commands
{
    /// <summary>
    /// Implementation of the GenerateRegions command
    /// </summary>
    public class GenerateRegions : Command
    {
        /// <summary>
        /// constructor
        /// </summary>
        public GenerateRegions()
        {
            // The command can be interrupted, and an interruption does not cancel it.
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        #region Description functions

        static LocString mLabel;

        /// <summary>
        /// Returns the label of the command.
        /// </summary>
        /// <param name="cc"></param>
        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                // Shared label for every GenerateRegions subclass, since the static field sits in
                // this base class.
                mLabel = new Sylenix.Utils.LocString(@"...", "Set bite splint parameters");
            }
            return mLabel;
        }

        /// <summary>
        /// Returns whether a command can be executed at the moment.
        /// </summary>
        /// <param name="cc"></param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null)
                return false;
            // At least one free NestedPart must be selected.
            if (!cc.IsAtLeastOneFreeObjectSelected<NestedPart>())
                return false;
            return true;
        }

        /// <summary>
        /// Perform preexecute tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            // Stores the context for use later in the command's life cycle.
            mCc = cc;

            return true;
        }

        /// <summary>
        /// Perform command tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override bool Execute(CommandContext cc)
        {
            // Holds the result of the last part processed; earlier results are overwritten.
            bool result = false;
            try
            {
                // Null or empty means nothing is generated and false is returned.
                List<NestedPart> atLeastOneFreeObjectSelected = cc.AtLeastOneFreeObjectSelected<NestedPart>();
                if (atLeastOneFreeObjectSelected != null)
                {
                    // NestedPart selected (can only be one object at a time with Gizmos!)
                    foreach (NestedPart nPart in atLeastOneFreeObjectSelected)
                    {
                        // Null parts or parts without geometry are skipped without changing the
                        // result.
                        if (nPart == null || nPart.Part == null)
                        {
                            continue;
                        }
                        // check, whether a PrepLine is preselected
                        PrepLine preparationLine = null;
                        // The PrepLine selection is read again for every part, because each part
                        // has its own prep line objects.
                        List<PrepLine> atLeastOneFreePrepLineSelected = cc.AtLeastOneFreeObjectSelected<PrepLine>();
                        if (atLeastOneFreePrepLineSelected != null)
                        {
                            // selected prep line 
                            foreach (PrepLine preSelectedPrepLine in atLeastOneFreePrepLineSelected)
                            {
                                if (preSelectedPrepLine == null)
                                {
                                    continue;
                                }

                                // find prep line again in current NestedPart
                                List<PrepLine> coNestedPartPrepLines = new List<PrepLine>(nPart.Part.GetPrepLines());
                                // A new List is never null; a null source collection would throw
                                // in the constructor before reaching this check.
                                if (coNestedPartPrepLines != null)
                                {
                                    foreach (PrepLine coNestedPartPrepLine in coNestedPartPrepLines)
                                    {
                                        if (coNestedPartPrepLine == null)
                                        {
                                            continue;
                                        }
                                        // The first ID match wins; later duplicates with the same
                                        // ID are ignored.
                                        if (coNestedPartPrepLine.ID == preSelectedPrepLine.ID)
                                        {
                                            preparationLine = coNestedPartPrepLine;
                                            break;
                                        }
                                    }
                                }
                                // Stop at the first selected line that has a match in this part;
                                // if none match, null is passed on.
                                if (preparationLine != null)
                                {
                                    break;
                                }
                            }
                        }
                        // Called once per part; with several parts only the last result is
                        // returned.
                        result = GenerateData(nPart, preparationLine);
                    }
                }
            }
            catch (Exception e)
            {
                Sylenix.Utils.LocString caption = new Sylenix.Utils.LocString("Msg_Title_Error", "Error");
                // Errors are shown but not rethrown, so the command-ended event still fires and
                // false is returned unless an earlier part succeeded.
                fmInterfaceBase.Globals.ShowMessageBox(e.Message, caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            FireCommandEnded();
            return result;
        }

        /// <summary>
        /// Perform postexecute tasks.
        /// </summary>
        /// <param name="cc"></param>
        public override void PostExecute(CommandContext cc)
        {
        }

        #endregion

        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="selprep"> </param>
        protected virtual bool GenerateData(NestedPart nPart, PrepLine selprep)
        {
            // The base class generates nothing; subclasses choose the generator type by
            // overriding.
            return false;
        }
    }

    /// <summary>
    /// Implementation of the GenerateBiteSplintRegions command
    /// </summary>
    public sealed class GenerateBiteSplintRegions : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // A new parameter object is created per call; the string picks the bite splint mode.
            GenerateBiteSplintParameters gBSpl = new GenerateBiteSplintParameters();
            return gBSpl.Generate(nPart, preSelectedPrep, "BiteSplint");
        }
    }

    /// <summary>
    /// Implementation of the GenerateBiteSplintToothGapsRegions command
    /// </summary>
    public sealed class GenerateBiteSplintToothGapsRegions : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // Same generator, bite splint variant that takes tooth gaps into account.
            GenerateBiteSplintParameters gBSpl = new GenerateBiteSplintParameters();
            return gBSpl.Generate(nPart, preSelectedPrep, "BiteSplintToothGaps");
        }
    }

    /// <summary>
    /// Implementation of the GenerateFullDentureRegions command
    /// </summary>
    public sealed class GenerateFullDentureRegions : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // Full dentures also go through the bite splint parameter generator, selected by the
            // type string.
            GenerateBiteSplintParameters gFD = new GenerateBiteSplintParameters();
            return gFD.Generate(nPart, preSelectedPrep, "FullDenture");
        }
    }

    /// <summary>
    /// Implementation of the CClipXYRegionFromMesh command
    /// </summary>
    public sealed class CClipXYRegionFromMesh : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects XY region clipping from the mesh in the shared generator.
            GenerateBiteSplintParameters cCRXYm = new GenerateBiteSplintParameters();
            return cCRXYm.Generate(nPart, preSelectedPrep, "CClipXYRegionFromMesh");
        }
    }

    /// <summary>
    /// Implementation of the CEquatorlinesFromMesh command
    /// </summary>
    public sealed class CEquatorlinesFromMesh : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects equator line creation from the mesh.
            GenerateBiteSplintParameters cEFM = new GenerateBiteSplintParameters();
            return cEFM.Generate(nPart, preSelectedPrep, "CEquatorlinesFromMesh");
        }
    }

    /// <summary>
    /// Implementation of the COffset2dPolyline command
    /// </summary>
    public sealed class COffset2dPolyline : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects the 2D polyline offset.
            GenerateBiteSplintParameters cO2dP = new GenerateBiteSplintParameters();
            return cO2dP.Generate(nPart, preSelectedPrep, "COffset2dPolyline");
        }
    }

    /// <summary>
    /// Implementation of the CManifold2dPolyline command
    /// </summary>
    public sealed class CManifold2dPolyline : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects the 2D polyline manifold operation.
            GenerateBiteSplintParameters cM2dP = new GenerateBiteSplintParameters();
            return cM2dP.Generate(nPart, preSelectedPrep, "CManifold2dPolyline");
        }
    }

    /// <summary>
    /// Implementation of the CSLMPinGenerator command
    /// </summary>
    public sealed class CSLMPinGenerator : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects pin generation.
            GenerateBiteSplintParameters cSLMPin = new GenerateBiteSplintParameters();
            return cSLMPin.Generate(nPart, preSelectedPrep, "CSLMPinGenerator");
        }
    }

    /// <summary>
    /// Implementation of the COffset3dCavities command
    /// </summary>
    public sealed class COffset3dCavities : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects the 3D cavity offset.
            GenerateBiteSplintParameters cO3dC = new GenerateBiteSplintParameters();
            return cO3dC.Generate(nPart, preSelectedPrep, "COffset3dCavities");
        }
    }

    /// <summary>
    /// Implementation of the COffset3dEmergenz command
    /// </summary>
    public sealed class COffset3dEmergenz : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // The type string must match the generator's key exactly, including the spelling
            // Emergenz.
            GenerateBiteSplintParameters cO3dE = new GenerateBiteSplintParameters();
            return cO3dE.Generate(nPart, preSelectedPrep, "COffset3dEmergenz");
        }
    }

    /// <summary>
    /// Implementation of the COffset3dPartial command
    /// </summary>
    public sealed class COffset3dPartial : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects the partial 3D offset.
            GenerateBiteSplintParameters cO3dP = new GenerateBiteSplintParameters();
            return cO3dP.Generate(nPart, preSelectedPrep, "COffset3dPartial");
        }
    }

    /// <summary>
    /// Implementation of the CMillMacroAbutment command
    /// </summary>
    public sealed class CMillMacroAbutment : GenerateRegions
    {
        /// <summary>
        /// Start to generate data after clicking Apply button in PropertiesPanel
        /// </summary>
        /// <param name="nPart"> </param>
        /// <param name="preSelectedPrep"> </param>
        protected override bool GenerateData(NestedPart nPart, PrepLine preSelectedPrep)
        {
            // This type string selects the abutment mill macro.
            GenerateBiteSplintParameters cMMA = new GenerateBiteSplintParameters();
            return cMMA.Generate(nPart, preSelectedPrep, "CMillMacroAbutment");
        }
    }
}
