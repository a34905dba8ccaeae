/*
 * Suggests connectors for a fixed set of parts and reruns the suggestion whenever a value changes.
 * PreExecute captures the parts once: the selected NestedParts, or every part of the blank model
 * when none is selected. Execute runs the first suggestion. Each property setter writes mParams or
 * mProfiles and runs Suggest again at once. Each run is its own undo transaction, rolled back with
 * an error box on failure. Execute never ends the command; Enter ends it when mEndOnReturn is set.
 */
using System.Collections.Generic;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Suggests the connectors of the selected parts (of all parts of the blank when none is
    /// selected) with the kernel's connector suggestion. The command stays while the panel shows
    /// its values: each change of a value suggests them again, in one undo transaction each.
    /// </summary>
    public class SuggestConnectors : Command
    {
        private static LocString mLabel;
        private readonly bool mEndOnReturn;
        /// <summary>
        /// The reference is fixed and never null, but the setters change its members.
        /// </summary>
        private readonly SuggestConnectorsParams mParams;
        /// <summary>
        /// Never null: the constructor and the ConnectorGenerationProfiles setter replace null with
        /// an empty list.
        /// </summary>
        private List<ConnectorGenerationProfile> mProfiles;
        /// <summary>
        /// Set once in PreExecute, so later selection changes do not alter which parts are
        /// suggested.
        /// </summary>
        private NestedPart[] mParts;

        public SuggestConnectors(bool commandEndOnReturn, SuggestConnectorsParams param, List<ConnectorGenerationProfile> profiles)
        {
            mEndOnReturn = commandEndOnReturn;
            mParams = param ?? new SuggestConnectorsParams();
            mProfiles = profiles ?? new List<ConnectorGenerationProfile>();
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SuggestConnectors", "Suggest connectors");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc?.GetBlankModelFromContext() != null;
        }

        /// <summary>
        /// Every setter triggers a full run, so setting three values gives three runs and three
        /// undo steps. Before PreExecute mCc is null and Suggest returns at once.
        /// </summary>
        public int ShapeType { set { mParams.ShapeType = value; Suggest(); } }
        public double Angle { set { mParams.Angle = value; Suggest(); } }
        public double Diameter { set { mParams.Diameter = value; Suggest(); } }
        public double Width { set { mParams.Width = value; Suggest(); } }
        public double DistToPrep { set { mParams.DistToPrep = value; Suggest(); } }
        public bool IgnoreEquator { set { mParams.IgnoreEquator = value; Suggest(); } }
        public uint GroupSize { set { mParams.GroupSize = value; Suggest(); } }
        public bool HonourPontics { set { mParams.HonourPontics = value; Suggest(); } }
        public int CutDepthPercentage { set { mParams.CutDepthPercentage = value; Suggest(); } }
        public double CutSafetyDistToPart { set { mParams.CutSafetyDistToPart = value; Suggest(); } }
        public List<ConnectorGenerationProfile> ConnectorGenerationProfiles { set { mProfiles = value ?? new List<ConnectorGenerationProfile>(); Suggest(); } }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            mCc = cc;
            List<NestedPart> selected = cc.AtLeastOneFreeObjectSelected<NestedPart>();
            // With no free NestedPart selected, all parts of the blank model are used.
            mParts = (selected != null && selected.Count > 0) ? selected.ToArray() : cc.GetBlankModelFromContext().GetParts();
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            Suggest();
            return true;
        }

        /// <summary>
        /// Runs the suggestion for the parts of the command; a failure is rolled back and shown.
        /// </summary>
        private void Suggest()
        {
            // Without a context or parts, the method returns before opening a transaction.
            if (mCc == null || mParts == null || mParts.Length == 0)
                return;
            mCc.Model?.GetUndoManager()?.StartTransaction();
            bool done = false;
            using (var suggest = new Sylenix.Dental.SuggestConnectors())
            {
                // The blank model is read again from the context on each run, not kept from
                // PreExecute.
                done = suggest.SetAllConnectors(mCc.GetBlankModelFromContext(), mParts, mParams, mProfiles);
            }
            if (done)
            {
                mCc.Model?.GetUndoManager()?.CommitTransaction();
                return;
            }
            // The failed run is rolled back before the message, so the model is back in its
            // earlier state while the box is shown.
            mCc.Model?.GetUndoManager()?.RollbackTransaction();
            LocString message = new LocString("Msg_SuggestConnectors_Failed", "No connectors could be suggested for the parts.");
            Globals.ShowMessageBox(message.GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Without mEndOnReturn, Enter goes on to base.KeyStroke.
            if (key == Keys.Enter && mEndOnReturn)
            {
                FireCommandEnded();
                return true;
            }
            return base.KeyStroke(key, modifiers);
        }
    }
}
