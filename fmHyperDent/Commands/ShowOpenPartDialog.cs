using System;
using System.Windows.Forms;
using System.Collections.Generic;

using InfoBox;
using fmGraphics;
using landaRex;

using fmInterfaceBase.Windows;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Slots;
using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Commands
{
    using fmIPC;
    using Sylenix.Utils;
    using Sylenix.Dental;
    using Sylenix.Growl.Dental;
    using Sylenix.AppBase;

    /// <summary>
    /// Accessible command to show a dialog for loading parts
    /// </summary>
    public sealed class ShowOpenPartDialog : Command
    {
        #region member variables

        /// <summary>
        /// label used in menus and buttons
        /// </summary>
        private static LocString mLabel;

        #endregion

        #region public instatiation
        /// <summary>
        /// public instantiation
        /// </summary>
        public ShowOpenPartDialog()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        #endregion

        #region static members

        /// <summary>
        /// Get the text notation that is to appear on buttons etc.
        /// Since this function is also used when translation the command into
        /// a button, this function should be robust even when the
        /// CommandContext is null.
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>the text notation</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(
                    "Form_Dialog_LoadPart", "Add object");
            }
            return mLabel;
        }

        /// <summary>
        /// Is it allowed to exeute the command
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if all conditions for execution are met</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        #endregion

        #region virtual functions


        /// <summary>
        /// Get commands that are valid in conjunction
        /// with this comamnd in the current context
        /// </summary>
        /// <param name="cc">the Context that may contain commands</param>
        /// <returns>A list of types, null if none</returns>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> list = base.GetValidCommandsInContext(cc);
            list.Add(typeof(MovePart));
            list.Add(typeof(NestPartsInBlank));
            return list;
        }

        /// <summary>
        /// override this function for functionality in your command
        /// If this function returns false, the caller does not know about
        /// this circuimstance and continues as if
        /// the function returned true
        /// </summary>
        /// <param name="cc">current context for command (if applicable)</param>
        /// <returns>true if the command was executed</returns>
        public override bool Execute(CommandContext cc)
        {
            // Without a context or model view nothing is loaded, but the command still ends
            // normally below.
            if (cc != null && cc.ModelView != null)
            {
                fmHyperDentForm form = Globals.GetApplicationForm(
                    );

                bool dbOk = true;
                PartStatusManager psm = new PartStatusManager();
                // The queue-based part dialog takes precedence; the free file dialog is used only
                // when the queue is off and the "disallowFreeModelFiles" setting is not true. A
                // missing setting counts as false.
                if (psm.PartInQueueEnabled && dbOk)
                {
                    using (OpenPartDialog dlg = new OpenPartDialog(cc.ModelView))
                    {
                        using (fmInterfaceBase.Globals.SetFormIcon(dlg, "partAdd"))
                        {
                            DialogUtil.InitDialogPositionAndSize(
                                "loadPartDialog", dlg,
                                -1, -1, 1000, 800);

                            DialogUtil.ShowModalDialog(dlg, form);

                            DialogUtil.SaveDialogPositionAndSize(
                                "loadPartDialog", dlg);
                        }
                    }
                }
                else if (
                    !(AppGlobals.Instance().GetValue("disallowFreeModelFiles") as bool? ?? false))
                {
                    Blank blank = cc.GetBlankFromContext();

                    // Material and colour come from the current blank, if any, so the dialog can
                    // preselect matching intended properties.
                    Material material = blank != null ? blank.Mat : null;

                    ColorDefinition colors = null;
                    if(blank != null && blank.Type != null)
                    {
                        if (blank.Type.ColorScheme != null)
                        {
                            colors = new ColorDefinition(blank.Type.ColorScheme);
                        }
                    }

                    using (OpenFileDialogObject dlg =
                        new OpenFileDialogObject(null, material, colors))
                    {
                        using (Globals.SetFormIcon(dlg, "partAdd"))
                        {
                            dlg.StartLocation = CustomControls.Controls.AddonWindowLocation.Right;
                            dlg.DefaultViewMode = CustomControls.OS.FolderViewMode.Details;
                            dlg.OpenDialog.Multiselect = true;

                            string foldername = AppGlobals.Instance().GetValue("lastUsedPartFolder") as string;
                            // The last folder is reused only if it still exists; otherwise the
                            // dialog starts in a folder relative to the executable path.
                            if (foldername != null && System.IO.Directory.Exists(foldername))
                                dlg.OpenDialog.InitialDirectory = foldername;
                            else
                                dlg.OpenDialog.InitialDirectory = landaRex.PathUtil.GetCombinedPath(
                                    System.Windows.Forms.Application.ExecutablePath,
                                    @"..\..\testData\Objects");

                            dlg.OpenDialog.AddExtension = true;
                            dlg.OpenDialog.Filter = Globals.PartFileFilter(true);
                            // The stored filter index is cast to int directly, so the setting must
                            // hold an int. Filter indices start at 1, which is the default.
                            if (AppGlobals.Instance().GetValue("lastUsedPartFilter") != null)
                                dlg.OpenDialog.FilterIndex = (int)AppGlobals.Instance().GetValue("lastUsedPartFilter");
                            else
                                dlg.OpenDialog.FilterIndex = 1;

                            DialogUtil.ShowModalDialog(dlg, form);

                            // The folder and filter are remembered only when the user confirmed a
                            // file, not on cancel.
                            if (dlg.FileOK)
                            {
                                AppGlobals.Instance().SetValue("lastUsedPartFolder", System.IO.Path.GetDirectoryName(dlg.OpenDialog.FileName));
                                AppGlobals.Instance().SetValue("lastUsedPartFilter", dlg.OpenDialog.FilterIndex);

                                // dlg is never null inside its using block, so the slot always
                                // comes from the dialog.
                                int slot = (dlg != null ? dlg.SelectedSlotIdx : 0);

                                // Falls back to the single FileName when FileNames is null, so the
                                // loop always runs at least once.
                                string[] fileNames =
                                    dlg.OpenDialog.FileNames != null
                                    ? dlg.OpenDialog.FileNames
                                    : new string[] { dlg.OpenDialog.FileName };

                                List<NestedPart> parts = new List<NestedPart>();

                                // With several files the chosen type is applied only to parts
                                // without prep lines or screw channels, so types found in those
                                // files are kept. With one file the type is always applied.
                                bool alreadyDoneInfo = fileNames.Length > 1;                                // do not overwrite the type for multiselection!
                                foreach (string filename in fileNames)
                                {
                                    // A load that yields no part is skipped silently; only
                                    // successfully loaded parts are passed on.
                                    NestedPart nestedPart = cc.ModelView.LoadObject(filename, null, (uint)slot);
                                    if (nestedPart != null && nestedPart.Part != null)
                                    {
                                        if (dlg.PartType != null)
                                        {
                                            if (!alreadyDoneInfo || (nestedPart.Part.CountPrepLines() == 0 && nestedPart.Part.CountScrewChannels() == 0))
                                                nestedPart.Part.Type = dlg.PartType;
                                        }

                                        // commit any setting from the "make part unknown"
                                        if (dlg.Material == null && nestedPart.Part.IntendedMaterial != null)
                                            nestedPart.Part.IntendedMaterial = null;

                                        // do not write in case the material was not found
                                        if (dlg.Material != null && dlg.Material != nestedPart.Part.IntendedMaterial)
                                            nestedPart.Part.IntendedMaterial = dlg.Material;

                                        // A null colour clears an existing intended colour;
                                        // otherwise the colour name is written only when it
                                        // differs from the current one.
                                        if (dlg.Color == null && !string.IsNullOrEmpty(nestedPart.Part.IntendedColor))
                                        {
                                            nestedPart.Part.IntendedColor = null;
                                        }
                                        else if (dlg.Color != null && dlg.Color.Name != nestedPart.Part.IntendedColor)
                                        {
                                            nestedPart.Part.IntendedColor = dlg.Color.Name;
                                        }

                                        parts.Add(nestedPart);
                                    }
                                }

                                // Called even when no file loaded, in which case the list is
                                // empty.
                                form.ObjectsDropped(parts);
                            }
                        }
                    }
                }
            }

            // Always raised, whichever branch ran, including when nothing was shown.
            FireCommandEnded();
            return true;
        }
        #endregion
    }
}
