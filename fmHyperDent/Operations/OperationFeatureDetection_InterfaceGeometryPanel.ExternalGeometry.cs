/*
 * Loads screw-channel settings into the interface-geometry panel's controls and writes user edits
 * back to the selected screw channels or to the running detection command. The two refresh methods
 * first reset their controls to a blank, disabled state and then fill them from either the single
 * selection, mSelectedScrewChannel, or the multi-selection, mSelectedScrewChannels. With a
 * multi-selection they show the first channel's values and switch a control to ItalFont where any
 * other channel differs. They detach the value-change handlers while they set values and reattach
 * them in finally blocks. External-geometry commands are stored in mCmd, the panel is locked while
 * CommandHandler runs one, and ExtGeo_CommandEnded unlocks it when that same command ends.
 */
using velteZo;
using fmGeo3d;
using fmHyperDent.Commands;
using fmHyperDent.Components;
using fmHyperDent.Forms;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.External.Components;
using fmInterfaceBase.Settings.Panels;
using Sylenix.Dental;
using Sylenix.Geo;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace fmHyperDent.Operations
{
    public partial class OperationFeatureDetection_InterfaceGeometryPanel
    {
        /// <summary>
        /// Resets the inner height, outer height, maximum angle and minimized-hole controls, then
        /// fills them. The single-channel block and the multi-selection block are separate if
        /// statements, not an else chain. If both conditions hold, the multi-selection block runs
        /// second and its values, fonts and enabled states replace those set for the single
        /// channel.
        /// </summary>
        private void UpdateDeflectionParams()
        {
            try
            {
                // The handlers are detached before any value is set, so the resets and loads below
                // do not fire the change handlers that write values back into the channels.
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -= OnInnerDeflectionHeightValueChangedEvent;
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -= OnOuterDeflectionHeightValueChangedEvent;
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -= OnMaxDeflectionAngleValueChangedEvent;
                checkboxMinimizedHole.CheckedChanged -= checkboxMinimizedHole_CheckedChanged;

                // Fonts go back to regular because only the multi-selection block switches them to
                // italic, and a previous call may have left them italic.
                customNumericUpDownControlInnerDeflectionHeight.Font        = RegularFont;
                customNumericUpDownControlOuterDeflectionHeight.Font        = RegularFont;
                customNumericUpDownControlMaxDeflectionAngle.Font           = RegularFont;
                
                // The range is widened before the value is set, so assigning Value = Minimum stays
                // inside whatever range an earlier call left on the control.
                customNumericUpDownControlInnerDeflectionHeight.Maximum     = Decimal.MaxValue;
                customNumericUpDownControlInnerDeflectionHeight.Minimum     = 0;
                customNumericUpDownControlInnerDeflectionHeight.Value       = customNumericUpDownControlInnerDeflectionHeight.Minimum;
                customNumericUpDownControlInnerDeflectionHeight.Enabled     = false;
                
                customNumericUpDownControlOuterDeflectionHeight.Maximum     = Decimal.MaxValue;
                customNumericUpDownControlOuterDeflectionHeight.Minimum     = 0;
                customNumericUpDownControlOuterDeflectionHeight.Value       = customNumericUpDownControlOuterDeflectionHeight.Minimum;
                customNumericUpDownControlOuterDeflectionHeight.Enabled     = false;
                
                customNumericUpDownControlMaxDeflectionAngle.Maximum        = Decimal.MaxValue;
                customNumericUpDownControlMaxDeflectionAngle.Minimum        = 0;
                customNumericUpDownControlMaxDeflectionAngle.Value          = customNumericUpDownControlMaxDeflectionAngle.Minimum;
                customNumericUpDownControlMaxDeflectionAngle.Enabled        = false;

                // Reset state: unchecked and disabled, which remains when nothing is selected or
                // the selected channel has no cylinders.
                checkboxMinimizedHole.Checked                               = false;
                checkboxMinimizedHole.Enabled                               = false;

                if(mSelectedScrewChannel                                    != null)
                {
                    // A channel with zero cylinders leaves every deflection control at zero and
                    // disabled.
                    if(mSelectedScrewChannel.CountCylinders                 > 0)
                    {
                        // The channel's own double values are the defaults and are cast to decimal
                        // for the up-down controls.
                        decimal innerHeight                                 = (decimal) mSelectedScrewChannel.DeflectionHeightInner;
                        decimal outerHeight                                 = (decimal) mSelectedScrewChannel.DeflectionHeightOuter;
                        decimal maxAngle                                    = (decimal) mSelectedScrewChannel.DeflectionAngleMax;
                        bool minimizedHole                                  = mSelectedScrewChannel.MinimizedHole;

                        // Values come from the external geometry only when it holds exactly one
                        // screw channel whose inner and outer heights differ. For example, with
                        // own heights 0.5/0.5 and external heights 1/2, the controls show 1 and 2.
                        // If the external heights were both 1, the channel's own 0.5/0.5 would
                        // stay.
                        if(mSelectedScrewChannel.ExternalGeometry           != null)
                        {
                            ScrewChannel[] scs                              = mSelectedScrewChannel.ExternalGeometry.GetAllScrewChannels();

                            if(scs                                          != null
                            && scs.Length                                   == 1)
                            {
                                if(scs[0].DeflectionHeightInner             != scs[0].DeflectionHeightOuter)
                                {
                                    innerHeight                             = (decimal) scs[0].DeflectionHeightInner;
                                    outerHeight                             = (decimal) scs[0].DeflectionHeightOuter;
                                    maxAngle                                = (decimal) scs[0].DeflectionAngleMax;
                                    minimizedHole                           = scs[0].MinimizedHole;
                                }
                            }
                        }
                        
                        // The inner height range is 0 to 10 here and is set before Value. The
                        // control is enabled only when the channel has no external geometry, so a
                        // channel with external geometry shows its values read-only.
                        customNumericUpDownControlInnerDeflectionHeight.Maximum = 10;
                        customNumericUpDownControlInnerDeflectionHeight.Minimum = 0;
                        customNumericUpDownControlInnerDeflectionHeight.Value   = innerHeight;
                        if(mSelectedScrewChannel.ExternalGeometry              == null)
                            customNumericUpDownControlInnerDeflectionHeight.Enabled = true;

                        // The outer height uses the same 0 to 10 range and the same rule that
                        // external geometry keeps the control read-only.
                        customNumericUpDownControlOuterDeflectionHeight.Maximum = 10;
                        customNumericUpDownControlOuterDeflectionHeight.Minimum = 0;
                        customNumericUpDownControlOuterDeflectionHeight.Value   = outerHeight;
                        if(mSelectedScrewChannel.ExternalGeometry              == null)
                            customNumericUpDownControlOuterDeflectionHeight.Enabled = true;

                        // The maximum deflection angle is limited to 0 to 89 in both the single
                        // and the multi-selection paths.
                        customNumericUpDownControlMaxDeflectionAngle.Maximum    = 89;
                        customNumericUpDownControlMaxDeflectionAngle.Minimum    = 0;
                        customNumericUpDownControlMaxDeflectionAngle.Value      = maxAngle;
                        if(mSelectedScrewChannel.ExternalGeometry              == null)
                            customNumericUpDownControlMaxDeflectionAngle.Enabled= true;

                        // Like the numeric controls, the checkbox becomes editable only for a
                        // channel without external geometry.
                        if(mSelectedScrewChannel.ExternalGeometry              == null)
                            checkboxMinimizedHole.Enabled                       = true;

                        // The checked state comes from minimizedHole, which may have been taken
                        // from the external geometry's channel above.
                        if(minimizedHole)
                        {
                            checkboxMinimizedHole.Checked   = true;
                        }
                        else
                        {
                            checkboxMinimizedHole.Checked   = false;
                        }
                    }
                }

                // This block applies only when more than one channel is selected. All four
                // controls start enabled. Any channel whose values come from external geometry
                // disables them again for the whole group, and later channels never re-enable
                // them.
                if(mSelectedScrewChannels                != null
                && mSelectedScrewChannels.Count           > 1)
                {
                    customNumericUpDownControlInnerDeflectionHeight.Enabled = true;
                    customNumericUpDownControlOuterDeflectionHeight.Enabled = true;
                    customNumericUpDownControlMaxDeflectionAngle.Enabled    = true;
                    checkboxMinimizedHole.Enabled                           = true;

                    // The dotValue fields and flagMinimized hold the reference values of the first
                    // non-null channel. Each flag...Unequal records that some later channel
                    // differs from that reference.
                    bool first                                          = true;
                    double dotValueStart                                = 0;
                    double dotValueEnd                                  = 0;
                    double dotValueMax                                  = 0;
                    bool flagInnerUnequal                               = false;
                    bool flagOuterUnequal                               = false;
                    bool flagMaxUnequal                                 = false;
                    bool flagMinimized                                  = false;

                    bool flagMinimizedUnequal                           = false;
                    foreach(ScrewChannel sc in mSelectedScrewChannels)
                    {
                        // Null entries are skipped and never become the reference channel.
                        if(sc                                           == null)
                            continue;

                        double lInner                                   = sc.DeflectionHeightInner;
                        double lOuter                                   = sc.DeflectionHeightOuter;
                        double lMax                                     = sc.DeflectionAngleMax;
                        bool lMinimized                                 = sc.MinimizedHole;

                        // This repeats the external-geometry substitution of the single path:
                        // exactly one external channel with differing inner and outer heights. The
                        // difference is that here a match also locks the controls for the whole
                        // selection.
                        if(sc.ExternalGeometry                          != null)
                        {
                            ScrewChannel[] scs                          = sc.ExternalGeometry.GetAllScrewChannels();

                            if(scs               != null
                            && scs.Length         == 1)
                            {
                                if(scs[0].DeflectionHeightInner            != scs[0].DeflectionHeightOuter)
                                {
                                    lInner                                  = scs[0].DeflectionHeightInner;
                                    lOuter                                  = scs[0].DeflectionHeightOuter;
                                    lMax                                    = scs[0].DeflectionAngleMax;
                                    lMinimized                              = scs[0].MinimizedHole;

                                    customNumericUpDownControlInnerDeflectionHeight.Enabled = false;
                                    customNumericUpDownControlOuterDeflectionHeight.Enabled = false;
                                    customNumericUpDownControlMaxDeflectionAngle.Enabled    = false;
                                    checkboxMinimizedHole.Enabled                           = false;
                                }
                            }
                        }

                        // The first usable channel only stores the reference values and takes part
                        // in no comparison.
                        if(first)
                        {
                            first                                       = false;
                            dotValueStart                               = lInner;
                            dotValueEnd                                 = lOuter;
                            dotValueMax                                 = lMax;
                            flagMinimized                               = lMinimized;
                            continue;
                        }

                        // The comparisons use exact double equality, so 1.0 and 1.0000001 count as
                        // unequal and produce italic text.
                        if(dotValueStart                                != lInner)
                            flagInnerUnequal                            = true;

                        if(dotValueEnd                                  != lOuter)
                            flagOuterUnequal                            = true;

                        if(dotValueMax                                  != lMax)
                            flagMaxUnequal                              = true;

                        // flagMinimized keeps the first channel's value for the whole loop, so
                        // each channel is compared against that reference and not against the
                        // previous channel.
                        if(flagMinimized                                != lMinimized)
                            flagMinimizedUnequal                        = true;
                    }

                    // In the multi-selection path the height range is -10 to 10, while the single
                    // path uses 0 to 10. The value shown is the first channel's value.
                    customNumericUpDownControlInnerDeflectionHeight.Maximum     = 10;
                    customNumericUpDownControlInnerDeflectionHeight.Minimum     = -10;
                    customNumericUpDownControlInnerDeflectionHeight.Value       = (decimal)dotValueStart;
                    // Italic marks a field where the selected channels disagree. The displayed
                    // number is still the first channel's value.
                    customNumericUpDownControlInnerDeflectionHeight.Font        = flagInnerUnequal  ? ItalFont : RegularFont;
                    
                    customNumericUpDownControlOuterDeflectionHeight.Maximum     = 10;
                    customNumericUpDownControlOuterDeflectionHeight.Minimum     = -10;
                    customNumericUpDownControlOuterDeflectionHeight.Value       = (decimal)dotValueEnd;
                    customNumericUpDownControlOuterDeflectionHeight.Font        = flagOuterUnequal  ? ItalFont : RegularFont;
                    
                    customNumericUpDownControlMaxDeflectionAngle.Maximum        = 89;
                    customNumericUpDownControlMaxDeflectionAngle.Minimum        = 0;
                    customNumericUpDownControlMaxDeflectionAngle.Value          = (decimal)dotValueMax;
                    customNumericUpDownControlMaxDeflectionAngle.Font           = flagMaxUnequal    ? ItalFont : RegularFont;

                    // Checked is first set to the reference value. When the channels disagree,
                    // CheckState is then set to Indeterminate, which overrides that checked state.
                    checkboxMinimizedHole.Checked                               = flagMinimized;
                    if(flagMinimizedUnequal)
                    {
                        checkboxMinimizedHole.CheckState                        = CheckState.Indeterminate;
                    }
                }

            }
            finally
            {
                // Removing the handler right before adding it again leaves the control with one
                // subscription, even though the try block has already removed it once.
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent -= OnInnerDeflectionHeightValueChangedEvent;
                customNumericUpDownControlInnerDeflectionHeight.ValueChangedEvent += OnInnerDeflectionHeightValueChangedEvent;

                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent -= OnMaxDeflectionAngleValueChangedEvent;
                customNumericUpDownControlMaxDeflectionAngle.ValueChangedEvent += OnMaxDeflectionAngleValueChangedEvent;

                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent -= OnOuterDeflectionHeightValueChangedEvent;
                customNumericUpDownControlOuterDeflectionHeight.ValueChangedEvent += OnOuterDeflectionHeightValueChangedEvent;

                // The checkbox handler is reattached last, after all programmatic changes to
                // Checked and CheckState are done.
                checkboxMinimizedHole.CheckedChanged += checkboxMinimizedHole_CheckedChanged;
            }
        }
        /// <summary>
        /// Rebuilds the diameter display: detected and scaled diameters go into labels, and nominal
        /// diameters go into editable up-downs. Unlike UpdateDeflectionParams, the single-channel
        /// and multi-selection paths here form an else chain, so only one of them runs.
        /// isInBuildMode is true for the whole rebuild and is cleared in finally, even when an
        /// exception escapes.
        /// </summary>
        private void UpdateDiameterInfo()
        {
            try
            {
                isInBuildMode = true;
                // The nominal diameter handlers are detached so that loading values does not write
                // them back into the channels.
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent         -= OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent         -= OnMinDiameterNominalValueChangedEvent;

                // The labels are cleared first, so they stay blank when nothing is selected.
                labelContentMaxDiameterDetected.Text                        = "";
                
                // As in the deflection method, the range is widened before Value is reset to
                // Minimum.
                customNumericUpDownMaxDiameterNominal.Maximum               = decimal.MaxValue;
                customNumericUpDownMaxDiameterNominal.Minimum               = 0;
                customNumericUpDownMaxDiameterNominal.Value                 = customNumericUpDownMaxDiameterNominal.Minimum;
                customNumericUpDownMaxDiameterNominal.Enabled               = false;
                
                labelContentMaxDiameterScaled.Text                          = "";
                labelContentMinDiameterDetected.Text                        = "";
                
                customNumericUpDownMinDiameterNominal.Maximum               = decimal.MaxValue;
                customNumericUpDownMinDiameterNominal.Minimum               = 0;
                customNumericUpDownMinDiameterNominal.Value                 = customNumericUpDownMinDiameterNominal.Minimum;
                customNumericUpDownMinDiameterNominal.Enabled               = false;
                
                labelContentMinDiameterScaled.Text                          = "";

                labelContentMaxDiameterDetected.Font                        = RegularFont;
                labelContentMaxDiameterScaled.Font                          = RegularFont;
                customNumericUpDownMaxDiameterNominal.Font                  = RegularFont;
                labelContentMinDiameterDetected.Font                        = RegularFont;
                labelContentMinDiameterScaled.Font                          = RegularFont;
                customNumericUpDownMinDiameterNominal.Font                  = RegularFont;
                
                // Only the fonts of the category controls are reset here. This method does not
                // load their values.
                customUpDownScrewChannelCategory.Font                       = RegularFont;
                comboBoxScrewChannelCategory.Font                           = RegularFont;
                
                labelScrewChannelNameHintValue.Text                         = "";
                
                // The thread controls and the name hint are cleared and disabled. Nothing later in
                // this method enables them again.
                checkBoxThread.Checked                                      = false;
                checkBoxThread.Enabled                                      = false;

                comboBoxThread.SelectedIndex                                = -1;
                comboBoxThread.Enabled                                      = false;

                customNumericUpDownControlThreadOffsetBegin.Value           = (decimal) 0.0;
                customNumericUpDownControlThreadOffsetBegin.Enabled         = false;

                customNumericUpDownControlThreadOffsetEnd.Value             = (decimal) 0.0;
                customNumericUpDownControlThreadOffsetEnd.Enabled           = false;

                if(mSelectedScrewChannel                                    != null)
                {
                    // The part-to-world transformation of mSelectedPart feeds the scaled
                    // diameters, so the scaled values depend on the part's placement, while the
                    // detected values do not.
                    Matrix3d pwTransform                                    = mSelectedPart.PartToWorldTransformation;
                    // ScrewChannelDataUIAccess gives access to the channel's radii, nominal
                    // diameters and single-diameter flag.
                    ScrewChannelDataUIAccess sa                             = new ScrewChannelDataUIAccess(mSelectedScrewChannel);

                    bool isSingleDiameter                                   = sa.IsSingleDiameterScrewChannel;
                    // Detected diameters are twice the radii. For example, MaxRadius 1.25 gives
                    // 2.5.
                    decimal detectedMaxDiameter                             = (decimal) (sa.MaxRadius * 2);
                    decimal detectedMinDiameter                             = (decimal) (sa.MinRadius * 2);
                    // A nominal diameter that was never modified falls back to the detected one.
                    // For example, an unmodified channel with detected maximum 2.5 shows nominal
                    // 2.5.
                    decimal nominalMaxDiameter                              = sa.NominalMaxDiameterModified ? (decimal) sa.NominalMaxDiameter : detectedMaxDiameter;
                    decimal nominalMinDiameter                              = sa.NominalMinDiameterModified ? (decimal) sa.NominalMinDiameter : detectedMinDiameter;
                    decimal scaledMaxDiameter                               = (decimal) sa.GetScaledMaxDiameter(pwTransform);
                    decimal scaledMinDiameter                               = (decimal) sa.GetScaledMinDiameter(pwTransform);

                    // Detected and scaled values are formatted with the project-wide digit count
                    // from Globals.NrDecimalDigits().
                    SetTextFromNumVal(detectedMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterDetected);
                    SetTextFromNumVal(scaledMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterScaled);
                    // Nominal diameters are limited to 0 to 15, and the range is set before the
                    // value is assigned.
                    customNumericUpDownMaxDiameterNominal.Maximum               = 15;
                    customNumericUpDownMaxDiameterNominal.Minimum               = 0;
                    customNumericUpDownMaxDiameterNominal.Value                 = nominalMaxDiameter;
                    customNumericUpDownMaxDiameterNominal.Enabled               = true;

                    customNumericUpDownMinDiameterNominal.Maximum               = 15;
                    customNumericUpDownMinDiameterNominal.Minimum               = 0;
                    customNumericUpDownMinDiameterNominal.Value                 = nominalMinDiameter;
                    // The minimum nominal diameter is editable only when the channel has more than
                    // one diameter.
                    customNumericUpDownMinDiameterNominal.Enabled               = !isSingleDiameter;

                    SetTextFromNumVal(detectedMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterDetected);
                    SetTextFromNumVal(scaledMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterScaled);

                }
                else
                if(mSelectedScrewChannels                                   != null
                && mSelectedScrewChannels.Count                             > 1)
                {
                    // allSingleDiameter stays true only if every non-null channel, including the
                    // first, is single-diameter. It decides whether the minimum nominal diameter
                    // can be edited.
                    Matrix3d pwTransform                                    = mSelectedPart.PartToWorldTransformation;
                    bool allSingleDiameter                                  = true;

                    // The first... values hold the first non-null channel's diameters and are what
                    // the controls finally show.
                    decimal firstDetectedMaxDiameter                        = 0;
                    decimal firstDetectedMinDiameter                        = 0;
                    decimal firstNominalMaxDiameter                         = 0;
                    decimal firstNominalMinDiameter                         = 0;
                    decimal firstScaledMaxDiameter                          = 0;
                    decimal firstScaledMinDiameter                          = 0;

                    // isFirst marks the first non-null channel, whose values become the displayed
                    // reference. Each ...IsDifferent flag records that a later channel differs from it.
                    bool isFirst                                            = true;
                    bool detectedMaxDiameterIsDifferent                     = false;
                    bool detectedMinDiameterIsDifferent                     = false;
                    bool nominalMinDiameterIsDifferent                      = false;
                    bool nominalMaxDiameterIsDifferent                      = false;
                    bool scaledMaxDiameterIsDifferent                       = false;
                    bool scaledMinDiameterIsDifferent                       = false;

                    foreach(ScrewChannel sc in mSelectedScrewChannels)
                    {
                        // Null entries are skipped before anything is read, so they neither become
                        // the reference nor affect allSingleDiameter.
                        if(sc                                                     == null)
                                continue;

                        ScrewChannelDataUIAccess sa                         = new ScrewChannelDataUIAccess(sc);

                        // This check runs before the isFirst branch, so the first channel also
                        // counts toward allSingleDiameter.
                        if(! sa.IsSingleDiameterScrewChannel)
                            allSingleDiameter                               = false;
                        
                        // The first channel's values are derived exactly as in the single path:
                        // nominal falls back to detected, and scaled values use the part
                        // transformation.
                        if(isFirst)
                        {
                            firstDetectedMaxDiameter                        = (decimal) (sa.MaxRadius * 2);
                            firstDetectedMinDiameter                        = (decimal) (sa.MinRadius * 2);
                            firstNominalMaxDiameter                         = sa.NominalMaxDiameterModified ? (decimal) sa.NominalMaxDiameter : firstDetectedMaxDiameter;
                            firstNominalMinDiameter                         = sa.NominalMinDiameterModified ? (decimal) sa.NominalMinDiameter : firstDetectedMinDiameter;
                            firstScaledMaxDiameter                          = (decimal) sa.GetScaledMaxDiameter(pwTransform);
                            firstScaledMinDiameter                          = (decimal) sa.GetScaledMinDiameter(pwTransform);
                            isFirst                                         = false;
                            continue;
                        }

                        // Each later channel's values are derived the same way, so they can be
                        // compared like for like with the first channel.
                        decimal detectedMaxDiameter                         = (decimal) (sa.MaxRadius * 2);
                        decimal detectedMinDiameter                         = (decimal) (sa.MinRadius * 2);
                        decimal nominalMaxDiameter                          = sa.NominalMaxDiameterModified ? (decimal) sa.NominalMaxDiameter : detectedMaxDiameter;
                        decimal nominalMinDiameter                          = sa.NominalMinDiameterModified ? (decimal) sa.NominalMinDiameter : detectedMinDiameter;
                        decimal scaledMaxDiameter                           = (decimal) sa.GetScaledMaxDiameter(pwTransform);
                        decimal scaledMinDiameter                           = (decimal) sa.GetScaledMinDiameter(pwTransform);

                        // Values are compared after rounding to three decimals, so tiny numeric
                        // noise does not count as a difference. For example, 2.5001 and 2.5004
                        // both round to 2.500 and match, while 2.5004 and 2.5006 round to 2.500
                        // and 2.501 and are flagged.
                        if(Math.Round(detectedMaxDiameter,3)                != Math.Round(firstDetectedMaxDiameter,3)) detectedMaxDiameterIsDifferent = true;
                        if(Math.Round(nominalMaxDiameter,3)                 != Math.Round(firstNominalMaxDiameter,3)) nominalMaxDiameterIsDifferent = true;
                        if(Math.Round(scaledMaxDiameter,3)                  != Math.Round(firstScaledMaxDiameter,3)) scaledMaxDiameterIsDifferent = true;
                        if(Math.Round(detectedMinDiameter,3)                != Math.Round(firstDetectedMinDiameter,3)) detectedMinDiameterIsDifferent = true;
                        if(Math.Round(nominalMinDiameter,3)                 != Math.Round(firstNominalMinDiameter,3)) nominalMinDiameterIsDifferent = true;
                        if(Math.Round(scaledMinDiameter,3)                  != Math.Round(firstScaledMinDiameter,3)) scaledMinDiameterIsDifferent = true;

                    }
                    // The controls show the first channel's values, and the fonts set below mark
                    // where other channels differ.
                    SetTextFromNumVal(firstDetectedMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterDetected);
                    SetTextFromNumVal(firstScaledMaxDiameter, Globals.NrDecimalDigits(), labelContentMaxDiameterScaled);
                    customNumericUpDownMaxDiameterNominal.Maximum   = 15;
                    customNumericUpDownMaxDiameterNominal.Minimum   = 0;
                    customNumericUpDownMaxDiameterNominal.Value     = firstNominalMaxDiameter;
                    // The maximum nominal diameter stays editable for a multi-selection, so one
                    // edit can apply a value to the group.
                    customNumericUpDownMaxDiameterNominal.Enabled   = true;

                    customNumericUpDownMinDiameterNominal.Maximum   = 15;
                    customNumericUpDownMinDiameterNominal.Minimum   = 0;
                    customNumericUpDownMinDiameterNominal.Value     = firstNominalMinDiameter;
                    // The minimum nominal diameter is editable when at least one selected channel
                    // has two diameters.
                    customNumericUpDownMinDiameterNominal.Enabled   = !allSingleDiameter;

                    SetTextFromNumVal(firstDetectedMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterDetected);
                    SetTextFromNumVal(firstScaledMinDiameter, Globals.NrDecimalDigits(), labelContentMinDiameterScaled);

                    // Only fields that differ switch to italic. The others keep the regular font
                    // set during the reset.
                    if(detectedMaxDiameterIsDifferent) labelContentMaxDiameterDetected.Font = ItalFont;
                    if(scaledMaxDiameterIsDifferent) labelContentMaxDiameterScaled.Font = ItalFont;
                    if(nominalMaxDiameterIsDifferent) customNumericUpDownMaxDiameterNominal.Font = ItalFont;
                    if(detectedMinDiameterIsDifferent) labelContentMinDiameterDetected.Font = ItalFont;
                    if(scaledMinDiameterIsDifferent) labelContentMinDiameterScaled.Font = ItalFont;
                    if(nominalMinDiameterIsDifferent) customNumericUpDownMinDiameterNominal.Font = ItalFont;
                }
            }
            finally
            {
                // The handlers are detached and then attached again, which leaves a single
                // subscription on each control. isInBuildMode is cleared only after the handlers
                // are back.
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent         -= OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent         -= OnMinDiameterNominalValueChangedEvent;

                customNumericUpDownMaxDiameterNominal.ValueChangedEvent         += OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent         += OnMinDiameterNominalValueChangedEvent;
                isInBuildMode                                               = false;
            }
        }
        /// <summary>
        /// Moves or rotates the single selected channel's external geometry. Z moves use
        /// navigationPanel.IncrementOffset and Z rotations use IncrementAngle, each multiplied by
        /// factor. For example, an offset increment of 0.1 with factor 5 moves by 0.5. Directions
        /// other than these four are ignored, and nothing happens without a selected channel that
        /// has external geometry.
        /// </summary>
        private void ExtGeoNavigationAction(NavigationPanel.NavigationDir nav, double factor)
        {
            if(mSelectedScrewChannel                == null
            || mSelectedScrewChannel.ExternalGeometry   == null)
                return;

            switch (nav)
            {
                case NavigationPanel.NavigationDir.eMoveZpos:
                    mSelectedScrewChannel.MoveExternalGeometry(ScrewChannel.MoveMode.MoveTop, (double)navigationPanel.IncrementOffset * factor);
                    break;
                case NavigationPanel.NavigationDir.eMoveZneg:
                    mSelectedScrewChannel.MoveExternalGeometry(ScrewChannel.MoveMode.MoveBot, (double)navigationPanel.IncrementOffset * factor);
                    break;
                case NavigationPanel.NavigationDir.eRotaZcw:
                    mSelectedScrewChannel.MoveExternalGeometry(ScrewChannel.MoveMode.RotateRight, (double)navigationPanel.IncrementAngle * factor);
                    break;
                case NavigationPanel.NavigationDir.eRotaZccw:
                    mSelectedScrewChannel.MoveExternalGeometry(ScrewChannel.MoveMode.RotateLeft, (double)navigationPanel.IncrementAngle * factor);
                    break;
            }
        }
        private void ExtGeoIncrement_ValueChangedEvent(NavigationPanel.IncrementType inc, double val)
        {
        }
        /// <summary>
        /// Hands the reset to the channel's RepositionExternalGeometry. It acts only on the single
        /// selected channel, and only if that channel has external geometry.
        /// </summary>
        private void ExtGeoNavigationReset()
        {
            if( mSelectedScrewChannel == null ||
                mSelectedScrewChannel.ExternalGeometry == null )
                return;

            mSelectedScrewChannel.RepositionExternalGeometry();
        }
        /// <summary>
        /// The single selected channel takes precedence when it has external geometry. Otherwise
        /// every selected channel with external geometry gets the same XY offset, and channels
        /// without external geometry are skipped.
        /// </summary>
        private void ExtGeoXYOffset_ValueChanged()
        {
            if(customUpDownExtGeoXYOffset                   == null)
                return ;

            if(mSelectedScrewChannel?.ExternalGeometry != null)
            {
                mSelectedScrewChannel.ExternalGeometryXYOffset = (double)customUpDownExtGeoXYOffset.Value;
            }
            else
            if( mSelectedScrewChannels           != null
            && mSelectedScrewChannels.Count      >  0)
            {
                foreach(ScrewChannel sc in mSelectedScrewChannels)
                {
                    if(sc?.ExternalGeometry == null)
                        continue;

                    sc.ExternalGeometryXYOffset = (double)customUpDownExtGeoXYOffset.Value;
                }
            }
        }
        /// <summary>
        /// The translation command is stored in mCmd so that ExtGeo_CommandEnded can recognise it.
        /// The handler is attached before execution so that the end of the command is not missed.
        /// The panel is locked only when CommandExe reports that the command started.
        /// </summary>
        private void ExtGeoAOATranslation_Click(object sender, EventArgs e)
        {
            if(     (mSelectedPart                    != null)
                &&  (mSelectedScrewChannel           != null)
                &&  (mSelectedScrewChannel.ExternalGeometry  != null)
            )
            {
                mCmd      = new TranslateExtGeoToScrewchannel(mSelectedPart, mSelectedScrewChannel);

                if(mCmd == null)
                    return;

                mCmd.CommandEnded +=ExtGeo_CommandEnded;
                if (CommandHandler.GetInstance() != null)
                {
                    if (CommandHandler.GetInstance().CommandExe(mCmd))
                        EnablePanel(false);
                }
            }
        }
        /// <summary>
        /// The split button's current mode identifier is lowercased before matching, so the
        /// comparison ignores case. "rotateonaxispoint" starts the point-based rotation command and
        /// "rotateonaxisplane" starts the plane-based one. Any other identifier does nothing.
        /// </summary>
        private void ExtGeoAOARotation_Click(object sender, EventArgs e)
        {
            if(sender                   == null)
                return;

            SplitButton but             = sender as SplitButton;

            if(but                      == null)
                return;
            
            switch(but.GetCurrentModusIdentifier().ToLowerInvariant())
            {
                case "rotateonaxispoint"    :
                    // This follows the same sequence as the translation command: store the command
                    // in mCmd, attach the end handler, execute it, and lock the panel if it
                    // started.
                    mCmd     = new RotatePointExtGeoToScrewchannel(mSelectedPart, mSelectedScrewChannel);
                    if(mCmd == null)
                        return;

                    mCmd.CommandEnded +=ExtGeo_CommandEnded;
                    if (CommandHandler.GetInstance() != null)
                    {
                        if (CommandHandler.GetInstance().CommandExe(mCmd))
                            EnablePanel(false);
                    }
                break;
                case "rotateonaxisplane"    :
                    // The plane variant uses the same store, attach, execute and lock sequence
                    // with a different command type.
                    mCmd     = new RotatePlaneExtGeoToScrewchannel(mSelectedPart, mSelectedScrewChannel);
                    if(mCmd == null)
                        return;

                    mCmd.CommandEnded +=ExtGeo_CommandEnded;
                    if (CommandHandler.GetInstance() != null)
                    {
                        if (CommandHandler.GetInstance().CommandExe(mCmd))
                            EnablePanel(false);
                    }
                break;
            }
        }
        /// <summary>
        /// Reacts only to the command held in mCmd. For that command it detaches itself and unlocks
        /// the panel.
        /// </summary>
        private void ExtGeo_CommandEnded(fmInterfaceBase.Commands.Command which)
        {
            if(which == null)
                return;

            if(which != null && which == mCmd)
            {
                which.CommandEnded   -=ExtGeo_CommandEnded;
                EnablePanel(true);
            }
        }
        /// <summary>
        /// Switches user editing on or off for all controls of this panel through the shared
        /// settings helper, then gives the panel focus.
        /// </summary>
        private void EnablePanel(bool enable)
        {
            GenericSettingsBasePanel.SetControlUserEditEnabled(this, enable);
            Focus();
            Select();
        }
        /// <summary>
        /// The track bar value goes to the running command's FindScrewChannelAngleTolerance only
        /// while the current command is a FindInterfaceGeo_ScrewChannel. Otherwise the change has
        /// no effect.
        /// </summary>
        private void trackBarMeshRoughness_ValueChanged(object sender, EventArgs e)
        {
            if(CommandHandler.GetInstance()                               != null
            && CommandHandler.GetInstance().CurrentCommand                != null)
            {
                if(CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo_ScrewChannel)
                    (CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_ScrewChannel).FindScrewChannelAngleTolerance
                       = trackBarMeshRoughness.Value;
            }
        }
        /// <summary>
        /// The font returns to regular because after this edit every selected channel holds the
        /// same category. The decimal value is cast to int, which drops the fraction, so 2.7
        /// becomes 2. Null channels are skipped.
        /// </summary>
        private void OnCategoryValueChanged()
        {            
            customUpDownScrewChannelCategory.Font       = RegularFont;
            if( mSelectedScrewChannels                  != null
            &&  mSelectedScrewChannels.Count            >   0)
            {
                int newValue        = (int)customUpDownScrewChannelCategory.Value;

                foreach(ScrewChannel sc in mSelectedScrewChannels)
                {
                    if(sc           == null)
                        continue;

                    sc.Category     = newValue;
                }
            }
        }
        /// <summary>
        /// The selected combo item may be a CategoryMapping, whose Number is used, or a plain int.
        /// Any other item type, including no selection, assigns the default category 1 to every
        /// non-null selected channel.
        /// </summary>
        private void OnScrewChannelCategory_SelectedValueChanged(object sender, EventArgs e)
        {
            comboBoxScrewChannelCategory.Font                   = RegularFont;

            if( mSelectedScrewChannels                  != null
            &&  mSelectedScrewChannels.Count            >   0)
            {
                object comboSelectedItem                        = (sender as ComboBox).SelectedItem;
                int comboSelectedValue                          = 1;

                switch (comboSelectedItem)
                {
                    case CategoryMapping lCMa:
                        comboSelectedValue                      = lCMa.Number;
                        break;
                    case int i:
                        comboSelectedValue                      = i;
                        break;
                }

                foreach(ScrewChannel sc in mSelectedScrewChannels)
                {
                    if(sc           == null)
                        continue;

                    sc.Category     = comboSelectedValue;
                }
            }            
        }
        /// <summary>
        /// Does nothing while mDisablePlaneCategory_ValueChanged is set or when the current command
        /// is not a FindInterfaceGeo_Plane. The boundary being drawn takes precedence. The selected
        /// boundary is updated only when no boundary is being drawn, and only if its category
        /// actually changes.
        /// </summary>
        private void OnPlaneCategory_SelectedValueChanged(object sender, EventArgs e)
        {
            if( !mDisablePlaneCategory_ValueChanged
            &&  CommandHandler.GetInstance()                                   != null
            &&  CommandHandler.GetInstance().CurrentCommand                    != null)
            {
                if( CommandHandler.GetInstance().CurrentCommand                is FindInterfaceGeo_Plane)
                {
                    // This maps the combo item to a number in the same way as the screw-channel
                    // handler: a CategoryMapping gives its Number, an int is used as is, and
                    // anything else gives 1.
                    object comboSelectedItem                                   = (sender as ComboBox).SelectedItem;
                    int comboSelectedValue                                     = 1;
                    switch (comboSelectedItem)
                    {
                        case CategoryMapping lCMa:
                            comboSelectedValue                                 = lCMa.Number;
                            break;
                        case int i:
                            comboSelectedValue                                 = i;
                            break;
                    }
                    if( (CommandHandler.GetInstance().CurrentCommand           as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary     != null)
                    {
                        (CommandHandler.GetInstance().CurrentCommand           as FindInterfaceGeo_Plane).CurrentDrawnPlaneBoundary.Category
                                                                               = comboSelectedValue;
                    }
                    else
                    if( (CommandHandler.GetInstance().CurrentCommand           as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary     != null
                    && (  (CommandHandler.GetInstance().CurrentCommand         as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.Category    != comboSelectedValue))
                    {
                        (CommandHandler.GetInstance().CurrentCommand           as FindInterfaceGeo_Plane).CurrentSelectedPlaneBoundary.Category
                                                                               = comboSelectedValue;
                    }
                }
            }
        }
        /// <summary>
        /// The shortest-cylinder value becomes the running FindInterfaceGeo_ScrewChannel command's
        /// MinCylinderLength. When any other command, or none, is current, the change is ignored.
        /// </summary>
        private void mCustomUpDownShortestCylinder_ValueChangedEvent()
        {
            if( CommandHandler.GetInstance()                               != null
            &&  CommandHandler.GetInstance().CurrentCommand                != null)
            {
                if( CommandHandler.GetInstance().CurrentCommand            is FindInterfaceGeo_ScrewChannel)
                {
                    (CommandHandler.GetInstance().CurrentCommand          as FindInterfaceGeo_ScrewChannel).MinCylinderLength
                            = (double)customUpDownShortestCylinder.Value;
                }
            }
        }
    }

}
