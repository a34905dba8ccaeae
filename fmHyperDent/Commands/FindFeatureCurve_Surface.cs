/*
 * Drawing-mode command for outlining a user-defined area on a part, built on FindFeatureCurve. The
 * constructor sets the prompt shown to the user, and the menu label is created once and reused.
 * Mouse moves go straight to the context's controller, while presses, releases, setup and teardown
 * are left to the base class.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using Sylenix.Utils;

using fmCalculationInfo;
using fmGeo;
using fmGraphics;
using fmGraphics.Models;
using fmGraphics.Objects;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Improvements;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands {
    /// <summary>
    /// marks an area within a part to be manipulated during subsequent computations (instead of the entire part)
    /// </summary>
    public sealed class FindFeatureCurve_Surface : FindFeatureCurve {
        public FindFeatureCurve_Surface() : base() {
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_FindPrepLine_Surface_MainMessage", "Click on button to start drawing mode.");
        }

        /// <summary>
        /// Built on the first GetLabel call and shared by every instance afterwards; the command
        /// context is not consulted.
        /// </summary>
        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc) {
            //menu label: Draw user-defined area
            if(mLabel== null) {
                mLabel= new LocString("Command_FindPrepLine_Surface_Label", "Draw user-defined area");
            }
            return mLabel;
        }
        
        public override List<System.Type> GetValidCommandsInContext(CommandContext cc) {
            List<System.Type> validTypesInContext= base.GetValidCommandsInContext(cc);
            // Extends the list the base class allows, so MoveFeatureCurve may also be started
            // while this command is active.
            validTypesInContext.Add(typeof(MoveFeatureCurve));
            return validTypesInContext;
        }
        
        public override bool PreExecute(CommandContext cc) {
            return base.PreExecute(cc);
        }

        public override void PostExecute(CommandContext cc) {
            base.PostExecute(cc);
        }

        public override void MouseMove(object sender, MouseEventArgs e) {
            // Unlike the press and release handlers, moves bypass the base handler; nothing
            // happens when mCc has no Controller.
            if(mCc.Controller != null)
                mCc.Controller.MouseMoveInfo(sender, e);
        }

        public override void MouseDown(object sender, MouseButtonEventArgs e) {
            base.MouseDown(sender, e);
        }
        
        public override void MouseUp(object sender, MouseButtonEventArgs e) {
            base.MouseUp(sender, e);
        }
    }
}
