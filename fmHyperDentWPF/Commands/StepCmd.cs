using System;
using System.Collections.Generic;
using System.Linq;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF.Commands
{
    /// <summary>
    /// Base of the wizard's loading commands: they take the parts on the tray into the project's
    /// blank and nest them there; LoadStep tells how far they got.
    /// </summary>
    public abstract class StepCmd_LoadBase : Command
    {
        protected StepCmd_LoadBase()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = true;
        }

        /// <summary>
        /// The command has ended (also when it ended inside CommandExe).
        /// </summary>
        public bool CommandHasEnded { get { return IsEnded; } }

        /// <summary>
        /// Moves the parts from the tray into the blank and nests them there; the parts that
        /// the blank took, or null when they could not be nested (the user is told).
        /// </summary>
        protected static List<NestedPart> LoadIntoBlank(BlankModel blank, List<NestedPart> trayParts)
        {
            List<NestedPart> loaded = new List<NestedPart>();
            if (blank == null || trayParts == null)
                return loaded;
            DomainModel tray = ModelViewHandler.Instance.TraySceneView?.Model;
            foreach (NestedPart trayPart in trayParts.Where(p => p?.Part != null))
            {
                NestedPart part = blank.AddPart(trayPart.Part);
                if (part != null)
                    loaded.Add(part);
                tray?.DeleteNestedPart(trayPart);
            }
            if (loaded.Count > 0 && !NestParts(blank, loaded))
                return null;
            return loaded;
        }

        /// <summary>
        /// Nests the parts in the blank around the parts already there; false, after the nesting
        /// error is shown, when they could not all be placed.
        /// </summary>
        protected static bool NestParts(BlankModel blank, List<NestedPart> parts)
        {
            if (fmHyperDent.AppLogic.AutoNester.NestPartsInBlank(blank, parts, NestingLocation.Default, true, true))
                return true;
            ShowError(new LocString("Command_NestPartsInBlank_ErrorMessage", "Error while nesting Part(s).").GetString());
            return false;
        }

        protected static void ShowError(Exception x)
        {
            ShowError(x.Message);
        }

        protected static void ShowError(string text)
        {
            LocString header = new LocString("Msg_Title_Error", "Error");
            InfoBox.CustomMessageBox.ShowMessageBox(text, header.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        }
    }

    /// <summary>
    /// Chooses a new blank for the project (the blank dialog of the main program) and loads the
    /// focused parts into it.
    /// </summary>
    public class StepCmd_BlankLoad : StepCmd_LoadBase
    {
        public enum BlankLoadStep
        {
            None,
            BlankLoadComplete
        }

        private readonly List<NestedPart> mParts;

        public StepCmd_BlankLoad(List<NestedPart> parts)
        {
            mParts = parts ?? new List<NestedPart>();
        }

        public BlankLoadStep LoadStep { get; private set; } = BlankLoadStep.None;

        /// <summary>
        /// The pages of the blank choice that may be shown; null for all.
        /// </summary>
        public List<string> AllowedPageIDs { get; set; }

        public delegate List<NestedPart> UpdateFromPartsHandler();

        /// <summary>
        /// Asks the wizard for the parts anew (after the tray changed).
        /// </summary>
        public event UpdateFromPartsHandler UpdateFromParts;

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc?.Model != null && cc.Model.LoadBlankAllowed();
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The dialog's OK puts the chosen blank into the current blank model.
                BlankModel blankModel = fmHyperDent.NewBlankDialogNoBlankAdmin.TargetBlankModel();
                Blank before = blankModel?.GetBlank();
                using (var dlg = new fmHyperDent.OpenBlankDialog(fmHyperDent.OpenBlankDialog.LoadMode.LoadBlank))
                {
                    if (blankModel != null && DialogUtil.ShowModalDialog(dlg) == System.Windows.Forms.DialogResult.OK
                        && blankModel.GetBlank() != before)
                    {
                        if (LoadIntoBlank(blankModel, mParts) != null)
                            LoadStep = BlankLoadStep.BlankLoadComplete;
                    }
                }
            }
            catch (Exception x)
            {
                ShowError(x);
            }
            FireCommandEnded();
            // The command has ended here and told its caller's CommandEnded handler; it answers
            // false, so a caller that subscribes later still ends its step with LoadStep.
            return false;
        }

        /// <summary>
        /// The tray changed while the command runs: the parts are taken anew.
        /// </summary>
        public void UpdateNeeded()
        {
            List<NestedPart> parts = UpdateFromParts?.Invoke();
            if (parts != null)
            {
                mParts.Clear();
                mParts.AddRange(parts);
            }
        }
    }

    /// <summary>
    /// Loads the parts on the tray into the project's current blank.
    /// </summary>
    public class StepCmd_LoadPartsIntoBlank : StepCmd_LoadBase
    {
        public enum LoadIntoBlankStep
        {
            None,
            LoadComplete
        }

        public LoadIntoBlankStep LoadStep { get; private set; } = LoadIntoBlankStep.None;

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc?.Model != null && cc.Model.CountBlankmodels() > 0;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                DomainModel model = cc?.Model;
                NestedPart[] trayParts = ModelViewHandler.Instance.TraySceneView?.Model?.GetParts();
                if (model != null && model.CountBlankmodels() > 0 && trayParts != null
                    && LoadIntoBlank(model.GetBlankmodelAt(0), trayParts.ToList())?.Count > 0)
                {
                    LoadStep = LoadIntoBlankStep.LoadComplete;
                }
            }
            catch (Exception x)
            {
                ShowError(x);
            }
            FireCommandEnded();
            return true;
        }
    }

    /// <summary>
    /// Chooses another blank for the project (the blank dialog of the main program) and moves
    /// the parts of the project's blank into it.
    /// </summary>
    public class StepCmd_BlankChange : StepCmd_LoadBase
    {
        public enum BlankChangeStep
        {
            None,
            BlankChangeComplete
        }

        public BlankChangeStep LoadStep { get; private set; } = BlankChangeStep.None;

        /// <summary>
        /// The pages of the blank choice that may be shown; null for all.
        /// </summary>
        public List<string> AllowedPageIDs { get; set; }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc?.Model != null && cc.Model.CountBlankmodels() > 0 && cc.Model.LoadBlankAllowed();
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The dialog's OK puts the chosen blank into the current blank model; a saved
                // blank brings its own parts, and the parts of the blank before are taken over.
                BlankModel blankModel = fmHyperDent.NewBlankDialogNoBlankAdmin.TargetBlankModel();
                if (blankModel != null)
                {
                    Blank before = blankModel.GetBlank();
                    List<NestedPart> parts = blankModel.GetParts().Where(p => p?.Part != null).ToList();
                    using (var dlg = new fmHyperDent.OpenBlankDialog(fmHyperDent.OpenBlankDialog.LoadMode.LoadBlank))
                    {
                        if (DialogUtil.ShowModalDialog(dlg) == System.Windows.Forms.DialogResult.OK && blankModel.GetBlank() != before)
                        {
                            foreach (NestedPart part in parts)
                                blankModel.AddNestedPart(part);
                            if (parts.Count == 0 || NestParts(blankModel, parts))
                                LoadStep = BlankChangeStep.BlankChangeComplete;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                ShowError(x);
            }
            FireCommandEnded();
            // The command has ended here and told its caller's CommandEnded handler; it answers
            // false, so a caller that subscribes later still ends its step with LoadStep.
            return false;
        }
    }
}
