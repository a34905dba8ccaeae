/*
 * Rotates the single selected nested part to improve its orientation, as a command built on
 * PartTrafo. The constructor fixes the axis and angle limit and sets the lock, error and success
 * texts. Execute runs one optimization inside an undo transaction. On failure it rolls the
 * transaction back and rethrows, so the outer handler shows the error and reports FAILURE.
 */
using System;

using InfoBox;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using Sylenix.Dental;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Views;
using Sylenix.FI;
using Sylenix.FI.Logging;

namespace fmHyperDent.Commands
{
    public sealed class AxisRotationOptimization : PartTrafo
    {
        /// <summary>
        /// Shared by all instances and created on the first GetLabel call; the command context is
        /// not used.
        /// </summary>
        private static LocString mLabel;

        private ERotAxis mRotAxis = ERotAxis.AxisX;
        /// <summary>
        /// Used only when the axis is neither X nor Y; the constructor always overwrites the
        /// default of 20.
        /// </summary>
        private double mAngleLimits = 20;

        public AxisRotationOptimization(double angleLimits, ERotAxis rotAxis) : base()
        {
            mAngleLimits = angleLimits;
            mRotAxis = rotAxis;

            commandMessage.UpdateImmediately = false;
            commandMessage.LockMessage = MultiLanguageUtil.TranslateStringID("Command_General_Locked", "Part is locked - please unlock.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_AxisRotationOptimization_ErrorMessage", "Part axis rotation could not be optimized.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_AxisRotationOptimization_MainMessage", "Part axis rotation optimized.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_TiltPart_RotatePart", "Rotate part");
            }
            return mLabel;
        }

        

        public override bool Execute(CommandContext cc)
        {
            try
            {
                using (WaitCursor.Show())
                {
                    cc.Model.GetUndoManager().StartTransaction();
                    try
                    {
                        // AxisX passes the unit vector (1,0,0) and AxisY passes (0,1,0); any other
                        // axis value goes to MinimizeAnglesWithRotationZ. For example,
                        // constructing with (15, ERotAxis.AxisY) optimizes inclinations for
                        // (0,1,0) and never uses the 15.
                        if (mRotAxis == ERotAxis.AxisX)
                            mPart.OptimizeInclinationsFor(new Vector3d(1, 0, 0));
                        else if (mRotAxis == ERotAxis.AxisY)
                            mPart.OptimizeInclinationsFor(new Vector3d(0, 1, 0));
                        else
                            mPart.MinimizeAnglesWithRotationZ(mAngleLimits);
                    }
                    catch
                    {
                        // The rollback comes before the rethrow, so the outer catch handles an
                        // exception with no transaction left open.
                        cc.Model.GetUndoManager().RollbackTransaction();
                        throw;
                    }
                    cc.Model.GetUndoManager().CommitTransaction();
                }

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.SUCCESS;
                FireCommandEnded();
            }
            catch (Exception ex)
            {
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FAILURE;
                FireCommandEnded();
            }
            // Returns true on both success and failure; the outcome is carried by
            // commandMessage.MessageType.
            return true;
        }
    }
}
