/*
 * Menu command that ends the application: Execute fetches the application form, calls its exit
 * routine only when that form is an fmInterfaceBaseForm, and reports the command as ended either
 * way.
 */
using System.Windows.Forms;

using Sylenix.Utils;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands {
    public sealed class ExitMainForm : InstantCommand {
        public ExitMainForm() : base() { }

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc) {
            //menu label: Exit
            if (mLabel == null) {
                mLabel = new LocString("Menu_File_Exit", "Exit");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc) {
            return true;
        }

        public override bool Execute(CommandContext cc) {
            Form foundForm= Globals.GetApplicationForm() ;
            if (foundForm != null) {
                if (foundForm is fmInterfaceBaseForm)
                    (foundForm as fmInterfaceBaseForm).DoExitMainForm() ;
            }
            // Fired even when no form was found or the form has another type, so the command still
            // finishes and returns true.
            FireCommandEnded();
            return true;
        }
    }
}
