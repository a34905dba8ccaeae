using System;
using System.IO;
using fmInterfaceBase;
using Sylenix.Dental;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Commands;
using Sylenix.Geo;
using CustomControls.Controls;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Utils;
using landaRex;

namespace fmHyperDent.Commands
{
    /// <summary>Exchange part in current model.</summary>
    public sealed class ExchangePart
        : Command
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExchangePart"/> class.
        /// </summary>
        public ExchangePart()
        {
            // The success text has no placeholder; only the message type changes with the outcome.
            commandMessage.UpdateImmediately = false;
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID(
                "Command_ExchangePart_ErrorMessage",
                "Could not exchange part.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID(
                "Command_ExchangePart_MainMessage",
                "Part exchanged.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
        }
        #endregion constructors

        #region Public

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <param name="cc">A <see cref="fmInterfaceBase.Commands.CommandContext" />.</param>
        /// <returns>A <see cref="LocString" />.</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_Exchange", "Exchange part");
            }

            return mLabel;
        }

        /// <summary>
        /// Determines whether this instance can be executed.
        /// </summary>
        /// <param name="cc">A <see cref="fmInterfaceBase.Commands.CommandContext"/>.</param>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // needs exactly one free object select
            if (!cc.IsExactlyOneFreeObjectSelected<NestedPart>()) return false;

            return true;
        }

        /// <summary>
        /// Performs tasks prior to command execution.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext"/>.</param>
        /// <returns>True if the post execution should continue, false if the command
        /// should not be executed.</returns>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) return false;

            return true;
        }

        /// <summary>
        /// Performs tasks subsequent to command execution.
        /// </summary>
        /// <param name="cc">A <see cref="CommandContext"/>.</param>
        public override void PostExecute(CommandContext cc)
        {

        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                NestedPart nestedPart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
                // Returning here skips FireCommandEnded, which every other exit reaches.
                if (nestedPart == null || nestedPart.Part == null) return false;

                using (var fileDialog = new OpenFilePreviewDialog())
                {
                    using (var icon = GraphicsUtil.ImageToIcon(Globals.GetOverlayBitmap("ExchangePart.png", true)))
                    {
                        fileDialog.Icon = icon;

                        // The picker starts in the folder of the current model file; an empty or
                        // missing folder leaves the dialog's default.
                        string initialDir = !string.IsNullOrEmpty(nestedPart.Part.ModelPath)
                            ? Path.GetDirectoryName(nestedPart.Part.ModelPath)
                            : string.Empty;
                        if (Directory.Exists(initialDir))
                        {
                            fileDialog.OpenDialog.InitialDirectory = initialDir;
                        }
                        fileDialog.OpenDialog.Title = MultiLanguageUtil.TranslateStringID(
                            "Command_ExchangePart_DialogTitle",
                            "Choose file to exchange.");
                        fileDialog.OpenDialog.Filter = Globals.PartFileFilter(true);
                        // The stored filter index is cast to int directly, so a value of any other
                        // type throws and lands in the error handler.
                        if (AppGlobals.Instance().GetValue("lastUsedPartFilter") != null)
                            fileDialog.OpenDialog.FilterIndex = (int)AppGlobals.Instance().GetValue("lastUsedPartFilter");
                        else fileDialog.OpenDialog.FilterIndex = 1; // indexing of filters starts at 1; it is interpreted as the first filter in the filter list.
                        DialogUtil.ShowModalDialog(fileDialog, Globals.GetApplicationForm());
                        if (fileDialog.FileOK)
                        {
                            using (WaitCursor.Show())
                            {
                                // load model and process for create nested parts
                                NestedPart newNestedPart = Globals.GetCommandContext().ModelView.LoadObject(fileDialog.OpenDialog.FileName, null);
                                if (newNestedPart != null && newNestedPart.Part != null)
                                {
                                    // Properties are copied while the old part still exists,
                                    // because connector and pin positions are read from its
                                    // transformations.
                                    AssignPartRelatedProperties(nestedPart, newNestedPart);
                                    // change selection to new part
                                    cc.Controller.SelectObject(newNestedPart);
                                    // remove old part
                                    nestedPart.SetDeleted();
                                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Info;
                                }
                                else
                                {
                                    // A file that loads as something other than a part with a
                                    // model is reported as an error, and nothing is replaced.
                                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LocString msg = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, msg.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            }

            FireCommandEnded();

            return true;
        }
        #endregion members
        #region Private

        /// <summary>
        /// Transfer properties which are defined not for nested part model, but to part/model, from one part to another part.
        /// After call this method the new part should have these properties like the old one.
        /// </summary>
        /// <param name="partFrom">Old part</param>
        /// <param name="partTo">New part</param>
        private void AssignPartRelatedProperties(NestedPart partFrom, NestedPart partTo)
        {
            // If either side lacks a part, nothing is copied and the call returns without error.
            if (partFrom == null || partFrom.Part == null || partTo == null || partTo.Part == null) return;
            partTo.Part.IntendedMaterial = partFrom.Part.IntendedMaterial;
            partTo.Part.IntendedColor = partFrom.Part.IntendedColor;
            partTo.Part.BaseTransformation = partFrom.Part.BaseTransformation;
            partTo.TiltTransformation = partFrom.TiltTransformation;
            partTo.NestingTransformation = partFrom.NestingTransformation;
            // Copy connectors
            Connector[] connectors = partFrom.GetConnectors();
            if (connectors != null && connectors.Length > 0)
            {
                foreach (var c in connectors)
                {
                    if (c == null || c.IsDeleted()) continue;
                    // Blank dependent connectors are not recreated on the new part.
                    if (c.BlankDependent) continue;
                    // Anchor and end are turned into world coordinates with the old part's
                    // transformation, so each connector keeps its world position on the new model.
                    Connector newConnector = partTo.CreateSingleConnector(Globals.GetCommandContext().Model.GetBlankmodelAt(0), partFrom.NestedPartToWorldTransformation * c.AnchorPos, partFrom.NestedPartToWorldTransformation * c.EndPos, true, c.Diameter, c.Angle, 0.3, c.MillingCutPercentage, c.MillingCutObjectDist, false);
                    if (newConnector != null)
                    {
                        // The link to the connected partner moves to the new connector and is
                        // cleared on the old one, so the partner is not linked to both.
                        if (c.ConnectedWith != null)
                        {
                            Connector tmp = c.ConnectedWith;
                            c.ConnectedWith = null;
                            newConnector.ConnectedWith = tmp;
                        }
                    }
                }
            }

            // Copy sinter pins
            SinterPin[] sinterPins = partFrom.GetSinterPins();
            if (sinterPins != null && sinterPins.Length > 0)
            {
                foreach (var sp in sinterPins)
                {
                    if (sp == null || sp.IsDeleted()) continue;
                    // Each pin position is turned into world coordinates with that pin's own
                    // transformation before it is recreated.
                    Matrix3d m = sp.PinToWorldTrafo;
                    Point3d ps = m * sp.Position;
                    partTo.CreateSinterPin(ps, sp.Diameter, sp.Angle);
                }
            }

            // Copy sinter frame
            SinterFrame sFrame = partFrom.SFrame;
            if (sFrame != null && !sFrame.IsDeleted())
            {
                // do not create new sinter frame if no prep line available
                if (partTo.Part.CountElementPrepLines() > 0)
                {
                    // This index is passed by reference as the call requires; its value afterwards
                    // is not used.
                    int debugSegmentationIndex = 0;
                    // The frame is rebuilt from the old frame's wall and base values, with the
                    // side argument always None.
                    partTo.CreateSinterFrame(
                        Sylenix.Dental.SinterFrameSide.None,
                        sFrame.WallHeight,
                        sFrame.WallTopAlignPart,
                        sFrame.WallTopOffset,
                        sFrame.WallCenterOffset,
                        sFrame.WallThickness,
                        sFrame.BaseThickness,
                        sFrame.BaseExtendedWidth,
                        sFrame.SupportPlateThickness,
                        sFrame.AddBaseConnectors,
                        ref debugSegmentationIndex);
                }
            }
        }

        #endregion Private    
        static LocString mLabel;
    }
}
