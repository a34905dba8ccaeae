/*
 * Starts the working-surface editor to draw a user-defined nesting area on one selected part from
 * inside an operation panel. Whether the button is shown comes from an application setting that is
 * read once and cached for the process. Enabling needs ExactlyOneFreeObjectSelected to yield a
 * part. Execute runs an EditWorkingSurface through the command handler and ends itself only when
 * that command does not start.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using fmInterfaceBase.Commands;

namespace fmHyperDent.Commands
{
    public sealed class ShowOperationUserDefAreaPanel : Command
    {
        private static Sylenix.Utils.LocString mLabel;

        /// <summary>
        /// Null until CanBeShown first runs. After that the cached value is used, so later changes
        /// to the setting are not read again.
        /// </summary>
        static bool? mShow_Userdefarea = null;

        public ShowOperationUserDefAreaPanel()
        {
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
        }

        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Command_FindPrepLine_Surface_Label","Draw user-defined area");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            NestedPart part = cc.ExactlyOneFreeObjectSelected<NestedPart>();

            if (part == null)
                return false;


            return true;
        }


        public static bool CanBeShown(CommandContext cc)
        {
            if (!mShow_Userdefarea.HasValue)
            {
                object Obj = Sylenix.AppBase.Application.Instance?.AppSettings?.GetValue("opButtonDrawUserDefAreaVisible");
                // A missing value, or a missing application or settings object, means the button
                // is shown. A value that is present is cast to bool.
                mShow_Userdefarea = Obj == null ? true : (bool)Obj;
            }

            return mShow_Userdefarea.Value;
        }

        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> List = base.GetValidCommandsInContext(cc);
            List.Add(typeof(EditWorkingSurface));
            return List;
        }

        public override bool Execute(CommandContext cc)
        {
            fmInterfaceBase.Commands.CommandHandler commandHandler = fmInterfaceBase.Commands.CommandHandler.GetInstance();

            if (commandHandler != null)
            {
                EditWorkingSurface surEdit = new EditWorkingSurface
                {
                    Part = cc.ExactlyOneFreeObjectSelected<Sylenix.Dental.NestedPart>(),
                    Integration = EditWorkingSurface.IntegrationMode.OperationPanel,
                    IsNestingArea = true
                };

                // On success this command returns without calling FireCommandEnded. If there is no
                // handler or CommandExe fails, it fires the end event and returns false.
                bool retVal = commandHandler.CommandExe(surEdit);
                if (retVal)
                {
                    return true;
                }
            }

            FireCommandEnded();
            return false;
        }
    }
}
