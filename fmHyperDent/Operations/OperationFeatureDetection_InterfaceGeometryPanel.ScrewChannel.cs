/*
 * Refreshes the screw-channel section of the interface geometry panel whenever the selection of
 * screw channels changes, in three modes: nothing selected, exactly one channel, or several
 * channels. The method first detaches the controls' change handlers and resets every control to a
 * neutral, disabled state, then fills the controls from the selection and finally reattaches the
 * handlers in a finally block. For one channel it shows that channel's diameters, deflection,
 * thread, angle, category and name hints. For several channels it shows the first non-null
 * channel's values and sets an italic font or an indeterminate check state where later channels
 * differ. It also moves the ObjectAdded/ObjectRemoved subscriptions to the newly selected single
 * channel and picks explicit or external geometry mode.
 */
using fmHyperDent.AppLogic;
using fmInterfaceBase.Components;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Sylenix.Dental;
using Sylenix.Geo;
using System.Runtime.CompilerServices;
using fmHyperDentAPI;
using Sylenix.Graphics;
using DockPosition = fmHyperDent.AppLogic.DockPosition;
using fmAppBase;
using fmHyperDent.Infrastructure;
using Sylenix.IPC;
using Sylenix.Utils;
using System.Threading;

namespace fmHyperDent.Operations
{
    public partial class OperationFeatureDetection_InterfaceGeometryPanel : Panel
    {
        /// <summary>
        /// Takes the new selection, which may be null, empty, one channel or several. The whole
        /// body runs inside try/finally so that the handlers detached at the start are reattached
        /// and isInBuildMode is cleared even if filling the controls throws.
        /// </summary>
        private void UpdateFromSelectedScrewChannel(List<ScrewChannel> screwChannels)
        {
            try
            {
                // Stays true while the controls are rebuilt below; the finally block resets it to
                // false.
                isInBuildMode = true;

                // The handlers are detached first so that the many programmatic Value, Checked and
                // SelectedIndex assignments below do not run them as if the user had edited the
                // values.
                customUpDownScrewChannelCategory.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(OnCategoryValueChanged);
                comboBoxScrewChannelCategory.SelectedValueChanged -=
                    new EventHandler(OnScrewChannelCategory_SelectedValueChanged);
                comboBoxThread.SelectedValueChanged -= new EventHandler(comboBoxThread_SelectedValueChanged);
                checkBoxThread.CheckedChanged -= new EventHandler(checkBoxThread_CheckedChanged);
                customNumericUpDownControlThreadOffsetBegin.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(ThreadOffsetBegin_ValueChangedEvent);
                customNumericUpDownControlThreadOffsetEnd.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(ThreadOffsetEnd_ValueChangedEvent);
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(OnMaxDiameterNominalValueChangedEvent);
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(OnMinDiameterNominalValueChangedEvent);
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
                checkboxMinimizedHole.CheckedChanged -=
                    new EventHandler(checkboxMinimizedHole_CheckedChanged);

                // Clears the cache of the current command, but only when a command handler exists,
                // it has a current command, and that command is a FindInterfaceGeo; any other
                // command type is left alone.
                if (fmInterfaceBase.Commands.CommandHandler.GetInstance() != null && fmInterfaceBase.Commands.CommandHandler.GetInstance().CurrentCommand != null)
                {
                    fmHyperDent.Commands.FindInterfaceGeo findInterfaceGeo = fmInterfaceBase.Commands.CommandHandler.GetInstance().CurrentCommand as fmHyperDent.Commands.FindInterfaceGeo;
                    if (findInterfaceGeo != null)
                        findInterfaceGeo.ClearCache();
                }

                // A single channel is used only when the list holds exactly one element. A
                // one-element list whose element is null therefore also takes the no-selection
                // path further down.
                ScrewChannel singleScrewChannel = (screwChannels != null && screwChannels.Count == 1) ? screwChannels[0] : null;
                // Interface geometry controls are enabled only for a single, non-null channel;
                // both multi-selection and no selection pass false.
                EnableInterfaceGeometryControls(singleScrewChannel != null);

                // The whole list is stored, including a one-element or empty list, so later code
                // can test mSelectedScrewChannels.Count to recognise a multi-selection.
                mSelectedScrewChannels = screwChannels;

                // The previous single channel is unsubscribed before the field is overwritten, so
                // it stops reporting added and removed objects to this panel. If the same channel
                // is selected again, the -= followed by += leaves exactly one subscription.
                if (mSelectedScrewChannel != null)
                {
                    mSelectedScrewChannel.ObjectAdded -= new ObjectAddedHandler(mSelectedScrewChannel_ObjectAdded);
                    mSelectedScrewChannel.ObjectRemoved -= new ObjectRemovedHandler(mSelectedScrewChannel_ObjectRemoved);
                }

                mSelectedScrewChannel = singleScrewChannel;

                // Only a single selected channel is subscribed; with several channels or none,
                // mSelectedScrewChannel is null and no channel reports to this panel.
                if (mSelectedScrewChannel != null)
                {
                    mSelectedScrewChannel.ObjectAdded += new ObjectAddedHandler(mSelectedScrewChannel_ObjectAdded);
                    mSelectedScrewChannel.ObjectRemoved += new ObjectRemovedHandler(mSelectedScrewChannel_ObjectRemoved);
                }

                // From here to the selection branches every control is reset to an empty,
                // regular-font, disabled default, so values from the previous selection never
                // remain visible in a mode that does not overwrite them.
                labelPlanesCount.Text = "0";
                labelCornersCount.Text = "0";

                labelContentChannelsSelected.Text = "";

                labelContentMaxDiameterDetected.Text = "";
                // Maximum is widened before Minimum and Value are set, so the reset value of 0 is
                // not limited by whatever range the previous selection left, such as 0..15.
                customNumericUpDownMaxDiameterNominal.Maximum = decimal.MaxValue;
                customNumericUpDownMaxDiameterNominal.Minimum = 0;
                customNumericUpDownMaxDiameterNominal.Value = customNumericUpDownMaxDiameterNominal.Minimum;
                customNumericUpDownMaxDiameterNominal.Enabled = false;
                labelContentMaxDiameterScaled.Text = "";
                labelContentMinDiameterDetected.Text = "";
                customNumericUpDownMinDiameterNominal.Maximum = decimal.MaxValue;
                customNumericUpDownMinDiameterNominal.Minimum = 0;
                customNumericUpDownMinDiameterNominal.Value = customNumericUpDownMinDiameterNominal.Minimum;
                customNumericUpDownMinDiameterNominal.Enabled = false;
                labelContentMinDiameterScaled.Text = "";

                // Italic fonts set by an earlier multi-selection to mark differing values are
                // reverted to regular here; the multi branch sets italic again only where values
                // actually differ.
                labelContentMaxDiameterDetected.Font = RegularFont;
                labelContentMaxDiameterScaled.Font = RegularFont;
                customNumericUpDownMaxDiameterNominal.Font = RegularFont;
                labelContentMinDiameterDetected.Font = RegularFont;
                labelContentMinDiameterScaled.Font = RegularFont;
                customNumericUpDownMinDiameterNominal.Font = RegularFont;

                customUpDownScrewChannelCategory.Font = RegularFont;
                comboBoxScrewChannelCategory.Font = RegularFont;

                customNumericUpDownControlInnerDeflectionHeight.Font = RegularFont;
                customNumericUpDownControlOuterDeflectionHeight.Font = RegularFont;
                customNumericUpDownControlMaxDeflectionAngle.Font = RegularFont;

                labelScrewChannelNameHintValue.Text = "";

                // The thread controls start unchecked, unselected, zero and disabled; the
                // single-channel branch enables them again only as far as the channel's thread
                // data allows.
                checkBoxThread.Checked = false;
                checkBoxThread.Enabled = false;
                comboBoxThread.SelectedIndex = -1;
                comboBoxThread.Enabled = false;
                customNumericUpDownControlThreadOffsetBegin.Value = 0.0m;
                customNumericUpDownControlThreadOffsetBegin.Enabled = false;
                customNumericUpDownControlThreadOffsetEnd.Value = 0.0m;
                customNumericUpDownControlThreadOffsetEnd.Enabled = false;

                labelAngledScrewChannelAngle.Font = RegularFont;

                // The reset range for the inner and outer deflection heights starts at -10 and the
                // value is set to that minimum. The single branch narrows the range to 0..10 and
                // the multi branch uses -10..10.
                customNumericUpDownControlInnerDeflectionHeight.Maximum = decimal.MaxValue;
                customNumericUpDownControlInnerDeflectionHeight.Minimum = -10;
                customNumericUpDownControlInnerDeflectionHeight.Value = customNumericUpDownControlInnerDeflectionHeight.Minimum;
                customNumericUpDownControlInnerDeflectionHeight.Enabled = false;
                customNumericUpDownControlInnerDeflectionHeight.Font = RegularFont;

                customNumericUpDownControlOuterDeflectionHeight.Maximum = decimal.MaxValue;
                customNumericUpDownControlOuterDeflectionHeight.Minimum = -10;
                customNumericUpDownControlOuterDeflectionHeight.Value = customNumericUpDownControlOuterDeflectionHeight.Minimum;
                customNumericUpDownControlOuterDeflectionHeight.Enabled = false;
                customNumericUpDownControlOuterDeflectionHeight.Font = RegularFont;

                customNumericUpDownControlMaxDeflectionAngle.Maximum = decimal.MaxValue;
                customNumericUpDownControlMaxDeflectionAngle.Minimum = 0;
                customNumericUpDownControlMaxDeflectionAngle.Value = customNumericUpDownControlMaxDeflectionAngle.Minimum;
                customNumericUpDownControlMaxDeflectionAngle.Enabled = false;
                customNumericUpDownControlMaxDeflectionAngle.Font = RegularFont;

                checkboxMinimizedHole.Checked = false;
                checkboxMinimizedHole.Enabled = false;

                // Single-channel mode: every value shown comes from this one channel, or from its
                // external geometry where that applies.
                if (singleScrewChannel != null)
                {
                    // Deflection parameters are computed and shown only for a channel with at
                    // least one cylinder. Otherwise the deflection controls and the minimized-hole
                    // box keep their disabled reset values.
                    if (singleScrewChannel.CountCylinders > 0)
                    {
                        // Called before DeflectionHeightInner, DeflectionHeightOuter and
                        // DeflectionAngleMax are read, so the values read below are the ones this
                        // call produced.
                        mSelectedPart.CalcInitialDeflectionParams(singleScrewChannel);

                        decimal innerHeight = (decimal)singleScrewChannel.DeflectionHeightInner;
                        decimal outerHeight = (decimal)singleScrewChannel.DeflectionHeightOuter;
                        decimal maxAngle = (decimal)singleScrewChannel.DeflectionAngleMax;
                        bool minimizedHole = singleScrewChannel.MinimizedHole;

                        // If the channel has external geometry that holds exactly one screw
                        // channel, and that channel's inner and outer heights differ, its
                        // deflection values and minimized-hole flag replace the ones read from the
                        // selected channel. For example inner 1.5 and outer 0.5 are taken over,
                        // while 0.0 and 0.0 keep the selected channel's own values.
                        if (singleScrewChannel.ExternalGeometry != null)
                        {
                            ScrewChannel[] channels = singleScrewChannel.ExternalGeometry.GetAllScrewChannels();
                            if (channels != null && 1 == channels.Length)
                            {
                                if (channels[0].DeflectionHeightInner != channels[0].DeflectionHeightOuter)
                                {
                                    innerHeight = (decimal)channels[0].DeflectionHeightInner;
                                    outerHeight = (decimal)channels[0].DeflectionHeightOuter;
                                    maxAngle = (decimal)channels[0].DeflectionAngleMax;
                                    minimizedHole = channels[0].MinimizedHole;
                                }
                            }
                        }

                        // Negative heights are shown as 0 because the range is narrowed to 0..10
                        // here. An inner height of -2.5 therefore appears as 0, while 3.2 appears
                        // unchanged.
                        customNumericUpDownControlInnerDeflectionHeight.Maximum = 10;
                        customNumericUpDownControlInnerDeflectionHeight.Minimum = 0;
                        customNumericUpDownControlInnerDeflectionHeight.Value = Math.Max(0m, innerHeight);
                        // The deflection values are editable only when the channel has no external
                        // geometry; with external geometry they are displayed but the control
                        // stays disabled.
                        if (mSelectedScrewChannel.ExternalGeometry == null)
                            customNumericUpDownControlInnerDeflectionHeight.Enabled = true;

                        customNumericUpDownControlOuterDeflectionHeight.Maximum = 10;
                        customNumericUpDownControlOuterDeflectionHeight.Minimum = 0;
                        customNumericUpDownControlOuterDeflectionHeight.Value = Math.Max(0m, outerHeight);
                        if (mSelectedScrewChannel.ExternalGeometry == null)
                            customNumericUpDownControlOuterDeflectionHeight.Enabled = true;

                        customNumericUpDownControlMaxDeflectionAngle.Maximum = 89;
                        customNumericUpDownControlMaxDeflectionAngle.Minimum = 0;
                        customNumericUpDownControlMaxDeflectionAngle.Value = maxAngle;
                        if (mSelectedScrewChannel.ExternalGeometry == null)
                            customNumericUpDownControlMaxDeflectionAngle.Enabled = true;

                        // The checkbox is enabled only without external geometry, but its checked
                        // state always mirrors the chosen minimizedHole value, including the value
                        // taken from the external geometry's channel.
                        if (mSelectedScrewChannel.ExternalGeometry == null)
                            checkboxMinimizedHole.Enabled = true;
                        if (minimizedHole)
                        {
                            checkboxMinimizedHole.Checked = true;
                        }
                        else
                        {
                            checkboxMinimizedHole.Checked = false;
                        }
                    }

                    // The part-to-world transform is passed to the scaled-diameter getters, so the
                    // "scaled" labels show diameters after the part's transformation rather than
                    // the raw detected ones.
                    Matrix3d mat = mSelectedPart.PartToWorldTransformation;

                    ScrewChannelDataUIAccess scda = new ScrewChannelDataUIAccess(singleScrewChannel);

                    bool single_diameter = scda.IsSingleDiameterScrewChannel;

                    // Detected diameters are twice the stored radii; a MaxRadius of 1.2 gives 2.4.
                    // The nominal value is the user-modified nominal diameter only when its
                    // Modified flag is set, and otherwise falls back to the detected diameter.
                    decimal detectedMaxDiameter = (decimal)(scda.MaxRadius * 2.0);
                    decimal detectedMinDiameter = (decimal)(scda.MinRadius * 2.0);
                    decimal nominalMaxDiameter = scda.NominalMaxDiameterModified ? (decimal)scda.NominalMaxDiameter : detectedMaxDiameter;
                    decimal nominalMinDiameter = scda.NominalMinDiameterModified ? (decimal)scda.NominalMinDiameter : detectedMinDiameter;
                    decimal scaledMaxDiameter = (decimal)scda.GetScaledMaxDiameter(mat);
                    decimal scaledMinDiameter = (decimal)scda.GetScaledMinDiameter(mat);

                    SetTextFromNumVal(detectedMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterDetected);
                    SetTextFromNumVal(scaledMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterScaled);
                    // The nominal max diameter is limited to 0..15 and is always editable for a
                    // single channel.
                    customNumericUpDownMaxDiameterNominal.Maximum = 15;
                    customNumericUpDownMaxDiameterNominal.Minimum = 0;
                    customNumericUpDownMaxDiameterNominal.Value = nominalMaxDiameter;
                    customNumericUpDownMaxDiameterNominal.Enabled = true;

                    customNumericUpDownMinDiameterNominal.Maximum = 15;
                    customNumericUpDownMinDiameterNominal.Minimum = 0;
                    customNumericUpDownMinDiameterNominal.Value = nominalMinDiameter;
                    // For a single-diameter channel the min nominal diameter is shown but cannot
                    // be edited, since only the max value applies.
                    customNumericUpDownMinDiameterNominal.Enabled = (single_diameter ? false : true);

                    SetTextFromNumVal(detectedMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterDetected);
                    SetTextFromNumVal(scaledMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterScaled);

                    // update selected screw channel
                    ScrewChannel[] implantInterfaces = mSelectedPart.Part.GetImplantInterfaces();
                    if (implantInterfaces != null)
                    {
                        int index = 1;
                        foreach (ScrewChannel channel in implantInterfaces)
                        {
                            if (channel.ID == singleScrewChannel.ID)
                            {
                                labelContentChannelsSelected.Text = index.ToString();
                                break;
                            }
                            index++;
                        }
                    }

                    // update screw channel name hints
                    StringBuilder nameHintBuilder = new StringBuilder();
                    nameHintBuilder.Append(singleScrewChannel.NameHint);
                    string[] hints = singleScrewChannel.AdditionalNameHints;
                    if (hints != null)
                    {
                        foreach (string hint in hints)
                        {
                            if (!string.IsNullOrEmpty(hint))
                            {
                                if (nameHintBuilder.Length > 0)
                                    nameHintBuilder.Append("\n");
                                nameHintBuilder.Append(hint);
                            }
                        }
                    }
                    labelScrewChannelNameHintValue.Text = nameHintBuilder.ToString();

                    // The plane and corner navigation buttons are updated only for channels
                    // without external geometry, and are enabled when there is at least one plane
                    // or corner. With external geometry their current state is left unchanged.
                    if (singleScrewChannel.ExternalGeometry == null)
                    {
                        buttonPlanesPrev.Enabled = singleScrewChannel.PlaneCount > 0;
                        buttonPlanesNext.Enabled = singleScrewChannel.PlaneCount > 0;
                        buttonCornersPrev.Enabled = singleScrewChannel.CornerCount > 0;
                        buttonCornersNext.Enabled = singleScrewChannel.CornerCount > 0;
                    }

                    // Screw thread
                    checkBoxThread.Enabled = true;
                    ScrewChannelThread screwChannelThread = mSelectedScrewChannel.Thread;
                    if (screwChannelThread != null)
                    {
                        checkBoxThread.Checked = true;
                        comboBoxThread.Enabled = true;
                        // Selects the thread entry matching the channel's thread; the start and
                        // end offsets are then copied into the offset controls, which become
                        // editable.
                        SetThreadFromScrewChannel(screwChannelThread);
                        customNumericUpDownControlThreadOffsetBegin.Value = (decimal)mSelectedScrewChannel.ThreadStartOffset;
                        customNumericUpDownControlThreadOffsetBegin.Enabled = true;
                        customNumericUpDownControlThreadOffsetEnd.Value = (decimal)mSelectedScrewChannel.ThreadEndOffset;
                        customNumericUpDownControlThreadOffsetEnd.Enabled = true;
                    }

                    // disable angled screw channel
                    {
                        // enable angled screw channel without cavity cylinder
                        checkboxAngledScrewChannelWithoutCavityCylinder.Enabled = true;
                        // The without-cavity-cylinder checkbox is enabled and simply mirrors the
                        // channel's flag.
                        if (scda.IsAngledScrewChannelWithoutCavityCylinder)
                        {
                            checkboxAngledScrewChannelWithoutCavityCylinder.Checked = true;
                        }
                        else
                        {
                            checkboxAngledScrewChannelWithoutCavityCylinder.Checked = false;
                        }
                        // The angled-channel checkbox is never editable here; it only mirrors
                        // IsAngledScrewChannel. For an angled channel the label shows the angle
                        // between MainAxis and OccAxis, and otherwise the label is cleared.
                        if (scda.IsAngledScrewChannel)
                        {

                            checkboxAngledScrewChannel.Enabled = false;
                            checkboxAngledScrewChannel.Checked = true;
                            double angle = fmHyperDent.AppLogic.GeometricUtilities.CalculateAngleToAxis(singleScrewChannel.MainAxis, singleScrewChannel.OccAxis);
                            SetTextFromNumVal((decimal)angle, Globals.NrDecimalDigits(), labelAngledScrewChannelAngle);
                        }
                        else
                        {
                            checkboxAngledScrewChannel.Enabled = false;
                            checkboxAngledScrewChannel.Checked = false;
                            labelAngledScrewChannelAngle.Text = string.Empty;
                        }
                    }

                    customUpDownScrewChannelCategory.Enabled = true;
                    comboBoxScrewChannelCategory.Enabled = true;

                    // The category controls are enabled and set from this channel's category; the
                    // reset font stays regular because only one value exists.
                    SetCategoryValue(singleScrewChannel.Category);

                    // Mesh roughness can't be edited with a channel selected; it is enabled only
                    // in the no-selection branch.
                    trackBarMeshRoughness.Enabled = false;

                    checkboxAngledScrewChannelWithoutCavityCylinderParam.Enabled = false;
                }
                else if (screwChannels != null && screwChannels.Count > 1)
                {
                    // Multi-selection mode: the first non-null channel supplies the displayed
                    // values, and each value gets a flag that turns true when any later channel
                    // differs from it.
                    Matrix3d mat = mSelectedPart.PartToWorldTransformation;

                    bool single_diameter = true;
                    decimal firstDetectedMaxDiameter = 0;
                    decimal firstDetectedMinDiameter = 0;
                    decimal firstNominalMaxDiameter = 0;
                    decimal firstNominalMinDiameter = 0;
                    decimal firstScaledMaxDiameter = 0;
                    decimal firstScaledMinDiameter = 0;

                    bool isFirst = true;

                    bool detectedMaxDiameterIsDifferent = false;
                    bool detectedMinDiameterIsDifferent = false;
                    bool nominalMaxDiameterIsDifferent = false;
                    bool nominalMinDiameterIsDifferent = false;
                    bool scaledMaxDiameterIsDifferent = false;
                    bool scaledMinDiameterIsDifferent = false;

                    // Null entries are skipped in every loop of this branch. If all entries are
                    // null, the displayed diameters stay 0 and no value is flagged as different.
                    foreach (ScrewChannel channel in screwChannels)
                    {
                        if (channel == null)
                            continue;

                        ScrewChannelDataUIAccess scda = new ScrewChannelDataUIAccess(channel);

                        // The min nominal control is disabled only if every non-null channel is
                        // single-diameter; one multi-diameter channel is enough to enable it.
                        if (!scda.IsSingleDiameterScrewChannel)
                            single_diameter = false;

                        if (isFirst)
                        {
                            firstDetectedMaxDiameter = (decimal)(scda.MaxRadius * 2.0);
                            firstDetectedMinDiameter = (decimal)(scda.MinRadius * 2.0);
                            firstNominalMaxDiameter = scda.NominalMaxDiameterModified ? (decimal)scda.NominalMaxDiameter : firstDetectedMaxDiameter;
                            firstNominalMinDiameter = scda.NominalMinDiameterModified ? (decimal)scda.NominalMinDiameter : firstDetectedMinDiameter;
                            firstScaledMaxDiameter = (decimal)scda.GetScaledMaxDiameter(mat);
                            firstScaledMinDiameter = (decimal)scda.GetScaledMinDiameter(mat);

                            isFirst = false;
                        }
                        else
                        {
                            decimal detectedMaxDiameter = (decimal)(scda.MaxRadius * 2.0);
                            decimal detectedMinDiameter = (decimal)(scda.MinRadius * 2.0);
                            decimal nominalMaxDiameter = scda.NominalMaxDiameterModified ? (decimal)scda.NominalMaxDiameter : detectedMaxDiameter;
                            decimal nominalMinDiameter = scda.NominalMinDiameterModified ? (decimal)scda.NominalMinDiameter : detectedMinDiameter;
                            decimal scaledMaxDiameter = (decimal)scda.GetScaledMaxDiameter(mat);
                            decimal scaledMinDiameter = (decimal)scda.GetScaledMinDiameter(mat);

                            // Diameters are compared after rounding to three decimals, so 2.4001
                            // and 2.4004 both become 2.400 and count as equal, while 2.400 and
                            // 2.402 set the flag.
                            if (Math.Round(detectedMaxDiameter, 3) != Math.Round(firstDetectedMaxDiameter, 3))
                                detectedMaxDiameterIsDifferent = true;
                            if (Math.Round(nominalMaxDiameter, 3) != Math.Round(firstNominalMaxDiameter, 3))
                                nominalMaxDiameterIsDifferent = true;
                            if (Math.Round(scaledMaxDiameter, 3) != Math.Round(firstScaledMaxDiameter, 3))
                                scaledMaxDiameterIsDifferent = true;

                            if (Math.Round(detectedMinDiameter, 3) != Math.Round(firstDetectedMinDiameter, 3))
                                detectedMinDiameterIsDifferent = true;
                            if (Math.Round(nominalMinDiameter, 3) != Math.Round(firstNominalMinDiameter, 3))
                                nominalMinDiameterIsDifferent = true;
                            if (Math.Round(scaledMinDiameter, 3) != Math.Round(firstScaledMinDiameter, 3))
                                scaledMinDiameterIsDifferent = true;
                        }
                    }

                    // The controls show the first channel's values. Setting a nominal value
                    // applies it as shown here, so the italic fonts set below are what tell the
                    // user that the selected channels do not share that value.
                    SetTextFromNumVal(firstDetectedMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterDetected);
                    SetTextFromNumVal(firstScaledMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterScaled);
                    customNumericUpDownMaxDiameterNominal.Maximum = 15;
                    customNumericUpDownMaxDiameterNominal.Minimum = 0;
                    customNumericUpDownMaxDiameterNominal.Value = firstNominalMaxDiameter;
                    customNumericUpDownMaxDiameterNominal.Enabled = true;

                    customNumericUpDownMinDiameterNominal.Maximum = 15;
                    customNumericUpDownMinDiameterNominal.Minimum = 0;
                    customNumericUpDownMinDiameterNominal.Value = firstNominalMinDiameter;
                    customNumericUpDownMinDiameterNominal.Enabled = (single_diameter ? false : true);

                    SetTextFromNumVal(firstDetectedMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterDetected);
                    SetTextFromNumVal(firstScaledMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterScaled);

                    if (detectedMaxDiameterIsDifferent)
                        labelContentMaxDiameterDetected.Font = ItalFont;
                    if (scaledMaxDiameterIsDifferent)
                        labelContentMaxDiameterScaled.Font = ItalFont;
                    if (nominalMaxDiameterIsDifferent)
                        customNumericUpDownMaxDiameterNominal.Font = ItalFont;

                    if (detectedMinDiameterIsDifferent)
                        labelContentMinDiameterDetected.Font = ItalFont;
                    if (scaledMinDiameterIsDifferent)
                        labelContentMinDiameterScaled.Font = ItalFont;
                    if (nominalMinDiameterIsDifferent)
                        customNumericUpDownMinDiameterNominal.Font = ItalFont;

                    // Categories are compared exactly; if any non-null channel's category differs
                    // from the first one, both category controls are set to italic while the first
                    // channel's category is shown.
                    int category = 0;
                    bool first_category = true;
                    bool category_is_different = false;

                    customUpDownScrewChannelCategory.Enabled = true;
                    comboBoxScrewChannelCategory.Enabled = true;

                    foreach (ScrewChannel channel in screwChannels)
                    {
                        if (channel == null)
                            continue;

                        if (first_category)
                        {
                            category = channel.Category;
                            first_category = false;
                        }
                        else
                        {
                            if (category != channel.Category)
                            {
                                category_is_different = true;
                            }
                        }
                    }

                    SetCategoryValue(category);

                    if (category_is_different)
                    {
                        customUpDownScrewChannelCategory.Font = ItalFont;
                        comboBoxScrewChannelCategory.Font = ItalFont;
                    }

                    trackBarMeshRoughness.Enabled = false;

                    // The deflection and minimized-hole controls start enabled for a
                    // multi-selection; the loop below disables them if any channel takes its
                    // values from external geometry.
                    checkboxAngledScrewChannelWithoutCavityCylinder.Enabled = true;
                    checkboxAngledScrewChannelWithoutCavityCylinderParam.Enabled = true;

                    customNumericUpDownControlInnerDeflectionHeight.Enabled = true;
                    customNumericUpDownControlOuterDeflectionHeight.Enabled = true;
                    customNumericUpDownControlMaxDeflectionAngle.Enabled = true;
                    checkboxMinimizedHole.Enabled = true;

                    // The first non-null channel is the reference. Each firstX value has its
                    // xIsDifferent flag, set when a later channel differs from it. These compare
                    // exactly, without rounding.
                    bool firstWithoutCavityCylinder = false;
                    bool firstMinimizedHole = false;
                    double firstAngle = 0;
                    double firstInnerHeight = 0;
                    double firstOuterHeight = 0;
                    double firstMaxAngle = 0;
                    bool withoutCavityCylinderIsDifferent = false;
                    bool minimizedHoleIsDifferent = false;
                    bool angleIsDifferent = false;
                    bool innerHeightIsDifferent = false;
                    bool outerHeightIsDifferent = false;
                    bool maxAngleIsDifferent = false;
                    bool firstTime = true;

                    // Deflection parameters are computed for every non-null channel before its
                    // values are read, the same way the single-channel branch handles its channel.
                    foreach (ScrewChannel channel in screwChannels)
                    {
                        if (channel == null)
                            continue;

                        mSelectedPart.CalcInitialDeflectionParams(channel);

                        // Channels that are not angled count with an angle of 0, so a mix of
                        // angled and straight channels marks the angle label as different.
                        double angle = 0;
                        ScrewChannelDataUIAccess scda = new ScrewChannelDataUIAccess(channel);

                        if (scda.IsAngledScrewChannel)
                        {
                            angle = fmHyperDent.AppLogic.GeometricUtilities.CalculateAngleToAxis(channel.MainAxis, channel.OccAxis);
                        }

                        bool withoutCavityCylinder = channel.IsAngledScrewChannelWithoutCavityCylinder;
                        double innerHeight = channel.DeflectionHeightInner;
                        double outerHeight = channel.DeflectionHeightOuter;
                        double maxAngle = channel.DeflectionAngleMax;
                        bool minimizedHole = channel.MinimizedHole;

                        // As in the single branch, a lone external-geometry channel with unequal
                        // inner and outer heights overrides the values. Once any channel does
                        // this, the four controls stay disabled for the whole selection, because
                        // nothing in the loop re-enables them.
                        if (channel.ExternalGeometry != null)
                        {
                            ScrewChannel[] channels = channel.ExternalGeometry.GetAllScrewChannels();
                            if (channels != null && 1 == channels.Length)
                            {
                                if (channels[0].DeflectionHeightInner != channels[0].DeflectionHeightOuter)
                                {
                                    innerHeight = channels[0].DeflectionHeightInner;
                                    outerHeight = channels[0].DeflectionHeightOuter;
                                    maxAngle = channels[0].DeflectionAngleMax;
                                    minimizedHole = channels[0].MinimizedHole;

                                    // selections with a custom external geo can't be edited
                                    customNumericUpDownControlInnerDeflectionHeight.Enabled = false;
                                    customNumericUpDownControlOuterDeflectionHeight.Enabled = false;
                                    customNumericUpDownControlMaxDeflectionAngle.Enabled = false;
                                    checkboxMinimizedHole.Enabled = false;
                                }
                            }
                        }

                        if (firstTime)
                        {
                            firstTime = false;
                            firstAngle = angle;
                            firstWithoutCavityCylinder = withoutCavityCylinder;
                            firstInnerHeight = innerHeight;
                            firstOuterHeight = outerHeight;
                            firstMaxAngle = maxAngle;
                            firstMinimizedHole = minimizedHole;
                        }
                        else
                        {
                            if (firstAngle != angle)
                            {
                                angleIsDifferent = true;
                            }
                            if (firstWithoutCavityCylinder != withoutCavityCylinder)
                            {
                                withoutCavityCylinderIsDifferent = true;
                            }
                            if (firstInnerHeight != innerHeight)
                            {
                                innerHeightIsDifferent = true;
                            }
                            if (firstOuterHeight != outerHeight)
                            {
                                outerHeightIsDifferent = true;
                            }
                            if (firstMaxAngle != maxAngle)
                            {
                                maxAngleIsDifferent = true;
                            }
                            if (firstMinimizedHole != minimizedHole)
                            {
                                minimizedHoleIsDifferent = true;
                            }
                        }
                    }

                    // The first channel's angle is shown in italic if any channel's angle differs;
                    // unlike the diameters, these values are compared exactly.
                    SetTextFromNumVal((decimal)firstAngle, Globals.NrDecimalDigits(), labelAngledScrewChannelAngle);
                    labelAngledScrewChannelAngle.Font = (true == angleIsDifferent ? ItalFont : RegularFont);

                    // Checked is set from the first channel, then replaced by the indeterminate
                    // state when the channels disagree, so a mixed selection shows neither checked
                    // nor unchecked.
                    checkboxAngledScrewChannelWithoutCavityCylinder.Checked = firstWithoutCavityCylinder;
                    if (withoutCavityCylinderIsDifferent)
                    {
                        checkboxAngledScrewChannelWithoutCavityCylinder.CheckState = CheckState.Indeterminate;
                    }

                    // Here the height range is -10..10, so a negative first height is shown as it
                    // is rather than being raised to 0 as in the single branch.
                    customNumericUpDownControlInnerDeflectionHeight.Maximum = 10;
                    customNumericUpDownControlInnerDeflectionHeight.Minimum = -10;
                    customNumericUpDownControlInnerDeflectionHeight.Value = (decimal)firstInnerHeight;
                    customNumericUpDownControlInnerDeflectionHeight.Font = (true == innerHeightIsDifferent ? ItalFont : RegularFont);

                    customNumericUpDownControlOuterDeflectionHeight.Maximum = 10;
                    customNumericUpDownControlOuterDeflectionHeight.Minimum = -10;
                    customNumericUpDownControlOuterDeflectionHeight.Value = (decimal)firstOuterHeight;
                    customNumericUpDownControlOuterDeflectionHeight.Font = (true == outerHeightIsDifferent ? ItalFont : RegularFont);

                    customNumericUpDownControlMaxDeflectionAngle.Maximum = 89;
                    customNumericUpDownControlMaxDeflectionAngle.Minimum = 0;
                    customNumericUpDownControlMaxDeflectionAngle.Value = (decimal)firstMaxAngle;
                    customNumericUpDownControlMaxDeflectionAngle.Font = (true == maxAngleIsDifferent ? ItalFont : RegularFont);

                    // The minimized-hole box follows the same pattern: the first channel's flag is
                    // shown, or the indeterminate state when the channels disagree.
                    checkboxMinimizedHole.Checked = firstMinimizedHole;
                    if (minimizedHoleIsDifferent)
                    {
                        checkboxMinimizedHole.CheckState = CheckState.Indeterminate;
                    }
                }
                else
                {
                    // No-selection mode, also reached for a one-element list holding null:
                    // navigation, angled-channel and category controls are disabled, and the
                    // geometry-finding command is executed.
                    buttonPlanesPrev.Enabled = false;
                    buttonPlanesNext.Enabled = false;
                    buttonCornersPrev.Enabled = false;
                    buttonCornersNext.Enabled = false;

                    FindInterfaceGeo_ScrewChannel_CommandExe();

                    // disable angled screw channel
                    {
                        // disable angled screw channel without cavity cylinder
                        checkboxAngledScrewChannelWithoutCavityCylinder.Checked = false;
                        checkboxAngledScrewChannelWithoutCavityCylinder.Enabled = false;
                        checkboxAngledScrewChannel.Enabled = false;
                        checkboxAngledScrewChannel.Checked = false;
                        labelAngledScrewChannelAngle.Text = string.Empty;
                    }

                    customUpDownScrewChannelCategory.Enabled = false;
                    comboBoxScrewChannelCategory.Enabled = false;

                    // With no channel to read a category from, the category controls are reset
                    // through SetCategoryValueFirst and stay disabled.
                    SetCategoryValueFirst();

                    // Mesh roughness and the cavity-cylinder parameter checkbox are enabled only
                    // when no channel is selected.
                    trackBarMeshRoughness.Enabled = true;

                    checkboxAngledScrewChannelWithoutCavityCylinderParam.Enabled = true;
                }

                // Runs after every branch has set its control values, so the panel update sees the
                // final state of this selection.
                UpdatePanel();

                // The channel navigation buttons depend only on whether the part has any implant
                // interfaces, not on the current selection.
                bool implant_interfaces_available = false;
                if (mSelectedPart != null && mSelectedPart.Part != null)
                {
                    implant_interfaces_available = (mSelectedPart.Part.CountImplantInterfaces() > 0 ? true : false);
                }

                buttonChannelsPrev.Enabled = implant_interfaces_available;
                buttonChannelsNext.Enabled = implant_interfaces_available;
                buttonChannelsAll.Enabled = implant_interfaces_available;

                BuildChannelsAllItems();

                textBoxInterfaceGeometryExternalFile.Font = RegularFont;

                customUpDownExtGeoXYOffset.Font = RegularFont;

                navigationPanel.Enabled = true;

                // The geometry mode is chosen last. A single channel with external geometry
                // enables the external controls. A single channel without it enables the explicit
                // controls and switches to explicit mode if needed. A multi-selection is forced
                // into external mode.
                if (mSelectedScrewChannel != null)
                {
                    if (mSelectedScrewChannel.ExternalGeometry != null)
                    {
                        EnableExternalInterfaceGeometryControls(true, true);
                    }
                    else
                    {
                        EnableExternalInterfaceGeometryControls(true, false);

                        if (!radioButtonExplicit.Checked)
                            SelectExplicitMode();
                    }

                    // Called for every single-channel selection, whichever of the two modes was
                    // chosen above.
                    CallTabExplicitModeEvent();
                }
                else if (mSelectedScrewChannels != null && mSelectedScrewChannels.Count > 1)
                {
                    // External mode is selected before the multi-selection controls are enabled
                    // and the geometry-finding command runs.
                    SelectExternalMode();
                    EnableMultiExternalInterfaceGeometryControls();
                    FindInterfaceGeo_ScrewChannel_CommandExe();
                }
                else
                {
                    // No selection: both the explicit and the external geometry controls are
                    // disabled.
                    EnableExternalInterfaceGeometryControls(false, false);
                }
            }
            finally
            {
                // Handlers are reattached here. For the diameter, deflection and thread controls,
                // removing a delegate that is not attached does nothing in C#, so each -= followed
                // by += leaves exactly one subscription, whether or not the handler was still
                // attached.
                customUpDownScrewChannelCategory.ValueChangedEvent +=
                    new CustomNumericUpDownControl.ValueChanged(OnCategoryValueChanged);
                comboBoxScrewChannelCategory.SelectedValueChanged +=
                    new EventHandler(OnScrewChannelCategory_SelectedValueChanged);
                comboBoxThread.SelectedValueChanged += new EventHandler(comboBoxThread_SelectedValueChanged);
                checkBoxThread.CheckedChanged += new EventHandler(checkBoxThread_CheckedChanged);
                customNumericUpDownControlThreadOffsetBegin.ValueChangedEvent +=
                    new CustomNumericUpDownControl.ValueChanged(ThreadOffsetBegin_ValueChangedEvent);
                customNumericUpDownControlThreadOffsetEnd.ValueChangedEvent +=
                    new CustomNumericUpDownControl.ValueChanged(ThreadOffsetEnd_ValueChangedEvent);
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(OnMaxDiameterNominalValueChangedEvent);
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -=
                    new CustomNumericUpDownControl.ValueChanged(OnMinDiameterNominalValueChangedEvent);
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent +=
                    new CustomNumericUpDownControl.ValueChanged(OnMaxDiameterNominalValueChangedEvent);
                customNumericUpDownMinDiameterNominal.ValueChangedEvent +=
                    new CustomNumericUpDownControl.ValueChanged(OnMinDiameterNominalValueChangedEvent);
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent +=
                   new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent +=
                   new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent +=
                   new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent +=
                   new CustomNumericUpDownControl.ValueChanged(OnInnerDeflectionHeightValueChangedEvent);
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent +=
                   new CustomNumericUpDownControl.ValueChanged(OnMaxDeflectionAngleValueChangedEvent);
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -=
                   new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent +=
                   new CustomNumericUpDownControl.ValueChanged(OnOuterDeflectionHeightValueChangedEvent);
                // The minimized-hole handler is reattached last, after which isInBuildMode is
                // cleared so that later user edits are handled normally.
                checkboxMinimizedHole.CheckedChanged +=
                    new EventHandler(checkboxMinimizedHole_CheckedChanged);

                isInBuildMode = false;
            }
        }
    }
}
