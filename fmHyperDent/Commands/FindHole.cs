using System;
using System.Collections.Generic;

using Sylenix.Dental;

using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Events;

using fmCompute;
using fmInterfaceBase.PropertyGrid;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;
using Sylenix.Geo;
using fmInterfaceBase.Tools;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Command for picking a hole as the interface geometry of a screw channel on a part.
    /// </summary>
    public class FindHole : FindInterfaceGeo {
        public FindHole(NestedPart part,ScrewChannel screwChannel) : base(part,screwChannel,ScrewChannelType.Hole) { }

        #region FindFeatureBase specifics
        public override List<System.Type> GetValidCommandsInContext(CommandContext cc) {
            return base.GetValidCommandsInContext(cc);
		}
        #endregion

        public static bool CanBeExecuted(CommandContext cc) {
            // Available only when the licence enables screw channels.
            if(!hyperDENT.cl("screwchannels"))
                return false;
            return true;
        }

        #region command partition (called by Start/CreateImmediateTask)
		public override bool PreExecute(CommandContext cc) {
			// Checks the licence again, since the command can be started without going through the
			// menu check.
			if(!CanBeExecuted(cc)) return false;
			
			mCc= cc;
			
			//push command's own mouse move handler onto the handler stack
			mMouseMoveHandler = new MouseEventHandler(MouseMove);
			// Handlers are pushed onto the navigation stack so this command takes mouse and key
			// input until they are removed again.
			cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
			
            //push command's own left mouse down handler onto the handler stack
			mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
			cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

			//push command's own key down handler onto the handler stack
			mKeyDownHandler = new KeyEventHandler(KeyDown);
			cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            //turn off selection changes while creating
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            mCc.Selection.EnableSelectionChangedEvent= false;
            mCc.Selection.DisableChanges= true;

			return true;
		}       
		#endregion
    }
}
