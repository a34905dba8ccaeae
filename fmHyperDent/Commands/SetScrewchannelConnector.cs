/*
 * Runs a command that lets the connector suggestion kernel set connectors for the selected parts
 * that have screw channels and allow connectors. The parts are gathered once in PreExecute.
 * Execute and every later property change run SetConnectors, each in its own undo transaction.
 * That transaction is committed on success and rolled back with an error box on failure. The
 * command stays active until it is ended from outside or, when mEndOnReturn is set, by Enter.
 */
using System.Collections.Generic;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Connects the selected parts at their screw channels: the kernel's connector suggestion runs
    /// for the selected parts that have screw channels, the wall thickness as the connector size.
    /// The values may be changed while the command runs; each change sets the connectors again.
    /// </summary>
    public sealed class SetScrewchannelConnector : Command
    {
        private static LocString mLabel;
        private readonly bool mEndOnReturn;
        /// <summary>
        /// Shared by the constructor and the property setters; every SetAllConnectors call reads
        /// the values held here at that moment.
        /// </summary>
        private readonly SuggestConnectorsParams mParams = new SuggestConnectorsParams();
        private NestedPart[] mParts;

        public SetScrewchannelConnector(bool commandEndOnReturn, double wallThickness, uint angle, int cutDepthPercentage, double cutSafetyDistToPart)
        {
            mEndOnReturn = commandEndOnReturn;
            mParams.Diameter = wallThickness;
            mParams.Angle = angle;
            mParams.CutDepthPercentage = cutDepthPercentage;
            mParams.CutSafetyDistToPart = cutSafetyDistToPart;
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetScrewchannelConnectors", "Set screw channel connectors");
            }
            return mLabel;
        }

        private static NestedPart[] PartsWithScrewChannels(CommandContext cc)
        {
            List<NestedPart> parts = new List<NestedPart>();
            List<NestedPart> selected = cc?.AtLeastOneFreeObjectSelected<NestedPart>();
            if (selected != null)
            {
                foreach (NestedPart part in selected)
                {
                    // A part is kept only if it has a Part, at least one screw channel and
                    // permission for connectors; null entries are skipped.
                    if (part?.Part != null && part.Part.CountScrewChannels() > 0 && part.SetConnectorsAllowed)
                        parts.Add(part);
                }
            }
            return parts.ToArray();
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc?.GetBlankModelFromContext() != null && PartsWithScrewChannels(cc).Length > 0;
        }

        /// <summary>
        /// Each setter stores the value and sets the connectors again at once; before PreExecute,
        /// SetConnectors returns early and only the value is kept.
        /// </summary>
        public double WallThickness { set { mParams.Diameter = value; SetConnectors(); } }
        public uint Angle { set { mParams.Angle = value; SetConnectors(); } }
        public int CutDepthPercentage { set { mParams.CutDepthPercentage = value; SetConnectors(); } }
        public double CutSafetyDistToPart { set { mParams.CutSafetyDistToPart = value; SetConnectors(); } }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            mCc = cc;
            // Fixed for the command's run, so later selection changes do not change which parts
            // get connectors.
            mParts = PartsWithScrewChannels(cc);
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            SetConnectors();
            return true;
        }

        private void SetConnectors()
        {
            if (mCc == null || mParts == null || mParts.Length == 0)
                return;
            mCc.Model?.GetUndoManager()?.StartTransaction();
            bool done;
            // A new SuggestConnectors object is created for each run and disposed before the
            // transaction is closed; the profile list passed is always empty.
            using (var suggest = new Sylenix.Dental.SuggestConnectors())
            {
                done = suggest.SetAllConnectors(mCc.GetBlankModelFromContext(), mParts, mParams, new List<ConnectorGenerationProfile>());
            }
            if (done)
            {
                mCc.Model?.GetUndoManager()?.CommitTransaction();
                return;
            }
            mCc.Model?.GetUndoManager()?.RollbackTransaction();
            LocString message = new LocString("Msg_SetScrewchannelConnectors_Failed", "No screw channel connectors could be set for the parts.");
            Globals.ShowMessageBox(message.GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Enter ends the command here only when mEndOnReturn is set; otherwise the key goes to
            // the base handling.
            if (key == Keys.Enter && mEndOnReturn)
            {
                FireCommandEnded();
                return true;
            }
            return base.KeyStroke(key, modifiers);
        }
    }
}
