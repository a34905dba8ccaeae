/*
 * Drives the interface-geometry and thread controls of a panel that edits the selected screw
 * channels of a part. External-geometry controls are filled either from the single selected
 * channel or by comparing all selected channels, and the part's presentation is made partly
 * transparent while external geometry is in use. The two nominal-diameter handlers write the
 * entered value to every selected channel and then recompute the detected, nominal and scaled
 * diameters across the selection, marking differing values in italics. Thread definitions are read
 * from an XML file into the thread combo box while isInBuildMode holds off the thread handlers,
 * which then assign the chosen ScrewChannelThread to mSelectedScrewChannel and call UpdatePanel.
 * Plane and corner updates read their lists from the current FindInterfaceGeo_Plane or
 * FindInterfaceGeo_Corner command to show the 1-based position of the selected item and to enable
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.Settings;
using fmInterfaceBase.Settings.Panels;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Settings.Views;
using fmInterfaceBase.Components;

 
using fmUtils;
using landaRex;
using fmAnnotationLayer;
using fmAnnotation.Dimension;

using Sylenix.Dental;
using Sylenix.DentalAPI;
using Sylenix.Geo;
using fmGraphics.Settings;
using fmDental_net.Instrumentation;

using fmHyperDent.Commands;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using ObjectListView;

using fmHyperDentAPI;
using fmHyperDent.Settings;
using Sylenix.Compute.MatrixMath;
using fmHyperDent.UI.Tablet;
using ObjectListView.Implementation;
using LicensingManager = fmInterfaceBase.AppLogic.LicensingManager;

namespace fmHyperDent.Operations
{
    /// <summary>
    /// Class that serves as Geometry panel for the OperationFeatureDetectionPanel
    /// </summary>
    public partial class OperationFeatureDetection_InterfaceGeometryPanel : Panel
    {
        /// <summary>
        /// Enable/disable function for the controls related to the external geometry option
        /// </summary>
        /// <param name="enableFunctionality"></param>
        /// <param name="isGeometryActive"></param>
        private void EnableExternalInterfaceGeometryControls(bool enableFunctionality, bool isGeometryActive)
        {
            // The file box is cleared first, so it stays empty unless the active branch below
            // finds a channel that really has external geometry.
            textBoxInterfaceGeometryExternalFile.Text = string.Empty;
            // Editing needs both the flag and a single selected channel; if either is missing, the
            // else branch locks the file, offset and navigation groups.
            if (enableFunctionality && mSelectedScrewChannel != null)
            {
                // The file group stays editable whenever editing is allowed, so that a geometry
                // can be picked; the offset group, navigation, Remove and View follow
                // isGeometryActive.
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternalFile, true);
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset, isGeometryActive);
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.navigationPanel, isGeometryActive);

                buttonInterfaceGeometryExternalRemove.Enabled = isGeometryActive;
                buttonInterfaceGeometryExternalView.Enabled = isGeometryActive;
                buttonInterfaceGeometryExternalFile.Enabled = true;

                // Name and offset are shown only when the channel actually holds an
                // ExternalGeometry; with isGeometryActive true but no geometry, the box stays
                // empty and SelectExternalMode is not called.
                if (isGeometryActive && mSelectedScrewChannel != null && mSelectedScrewChannel.ExternalGeometry != null)
                {
                    if (textBoxInterfaceGeometryExternalFile != null)
                        textBoxInterfaceGeometryExternalFile.Text = mSelectedScrewChannel.ExternalGeometry.Name;
                    if (customUpDownExtGeoXYOffset != null)
                        customUpDownExtGeoXYOffset.Value = (decimal)mSelectedScrewChannel.ExternalGeometryXYOffset;

                    SelectExternalMode();
                }
            }
            else
            {
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternalFile, false);
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset, false);
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.navigationPanel, false);
            }

            // Explicit mode can't be chosen while external geometry is active or when no single
            // channel is selected; otherwise the radio button is enabled and setModePlanesCorners
            // refreshes the plane and corner mode.
            if (isGeometryActive || mSelectedScrewChannel == null)
            {
                radioButtonExplicit.Enabled = false;
            }
            else
            {
                radioButtonExplicit.Enabled = true;
                setModePlanesCorners();
            }

            // The lookup gives null when there is no scene or when the part's presentation is not
            // a NestedPartPresentation, and in that case transparency is left as it was.
            NestedPartPresentation presentation =
                (Globals.GetCommandContext().Scene != null)
                    ? Globals.GetCommandContext().Scene.GetPresentation(mSelectedPart) as NestedPartPresentation
                    : null;
            if (presentation != null)
            {
                // Transparency is 0.6 while external geometry is active and is reset to 0
                // otherwise.
                if (isGeometryActive)
                    presentation.Transparency = 0.6;
                else
                    presentation.Transparency = 0;
            }
        }


        /// <summary>
        /// Handles the external mode controls when multiple elements are selected
        /// </summary>
        private void EnableMultiExternalInterfaceGeometryControls()
        {
            textBoxInterfaceGeometryExternalFile.Text = string.Empty;
            // anyExternalEnabled records whether at least one selected channel has external
            // geometry; the two isEqual flags start true and are cleared at the first value that
            // differs from the first channel that has geometry.
            bool anyExternalEnabled = false;
            bool isEqualExternalPath = true;
            string externalPath = null;
            // The offset uses its own first-item flag because 0 is a valid offset, whereas the
            // path uses null to mark that no name has been read yet.
            bool isFirstExternalOffset = true;
            bool isEqualExternalXYOffset = true;
            double externalXYOffset = 0;
            if (mSelectedScrewChannels != null)
            {
                foreach (ScrewChannel screwChannel in mSelectedScrewChannels)
                {
                    // Null entries are skipped, and channels without external geometry take no
                    // part in the comparison, so they never make the path or offset show as
                    // varied.
                    if (screwChannel == null)
                        continue;
                    if (screwChannel.ExternalGeometry != null)
                    {
                        anyExternalEnabled = true;
                        if (externalPath == null) //first test
                        {
                            externalPath = screwChannel.ExternalGeometry.Name;
                        }
                        else //following tests.
                        {
                            // Example: channels with geometry names A, A and B leave externalPath
                            // at A and clear isEqualExternalPath, so the box shows the translated
                            // "Various" text.
                            if (screwChannel.ExternalGeometry.Name != externalPath)
                                isEqualExternalPath = false;
                        }
                        if (isFirstExternalOffset)
                        {
                            externalXYOffset = screwChannel.ExternalGeometryXYOffset;
                            isFirstExternalOffset = false;
                        }
                        else
                        {
                            if (externalXYOffset != screwChannel.ExternalGeometryXYOffset)
                                isEqualExternalXYOffset = false;
                        }
                    }
                }
            }
            // An empty selection, or one where no channel uses external geometry, leaves an empty
            // path.
            if (externalPath == null)//there are no screw channels or no external geometry being used
                externalPath = string.Empty;
            
            // Unlike the single-channel case, the file group is enabled even with no geometry so
            // one can be assigned to all; navigation is always locked for a multi-selection.
            GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternalFile, true);
            GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternalXYOffset, anyExternalEnabled);
            GenericSettingsBasePanel.SetControlUserEditEnabled(this.navigationPanel, false);

            buttonInterfaceGeometryExternalRemove.Enabled = anyExternalEnabled;
            buttonInterfaceGeometryExternalView.Enabled = anyExternalEnabled;
            buttonInterfaceGeometryExternalFile.Enabled = true;

            if (anyExternalEnabled)
            {
                if (textBoxInterfaceGeometryExternalFile != null)
                {
                    // Differing paths show the translated "General_Various" string in italics;
                    // matching paths show the shared name in the regular font.
                    textBoxInterfaceGeometryExternalFile.Text =
                        isEqualExternalPath ? externalPath : MultiLanguageUtil.TranslateStringID("General_Various", "Various");
                    // Fonts are set only when some channel has geometry; otherwise the box and
                    // offset control keep their previous fonts.
                    textBoxInterfaceGeometryExternalFile.Font = isEqualExternalPath ? RegularFont : ItalFont;
                }

                if (customUpDownExtGeoXYOffset != null)
                {
                    // The offset control shows the first channel's offset, and the italic font
                    // marks that the others differ from it.
                    customUpDownExtGeoXYOffset.Value = (decimal)externalXYOffset;
                    customUpDownExtGeoXYOffset.Font = isEqualExternalXYOffset ? RegularFont : ItalFont;
                }
            }

            // Transparency follows whether any selected channel uses external geometry: 0.6 if so,
            // 0 if not.
            NestedPartPresentation presentation =
                (Globals.GetCommandContext().Scene != null)
                    ? Globals.GetCommandContext().Scene.GetPresentation(mSelectedPart) as NestedPartPresentation
                    : null;
            if (presentation != null)
            {
                if (anyExternalEnabled)
                    presentation.Transparency = 0.6;
                else
                    presentation.Transparency = 0;
            }
        }


        /// <summary>
        /// Enable/disable function for the controls whose responsibility is to 
        /// provide an explicit interface geometry
        /// </summary>
        /// <param name="enableFunctionality"></param>
        private void EnableInterfaceGeometryControls(bool enableFunctionality)
        {
            // Both mode radio buttons and both mode groups follow the one flag.
            radioButtonExplicit.Enabled = enableFunctionality;
            radioButtonExternal.Enabled = enableFunctionality;

            GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExplicit, enableFunctionality);
            GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelInterfaceGeometryExternal, enableFunctionality);

            // Passing null resets the plane and corner displays: the selected-index labels are
            // cleared, SetPlaneCategoryValueFirst runs and navigation is set from the current
            // command's lists.
            UpdateFromSelectedPlaneBoundary(null);
            UpdateFromSelectedCorner(null);            
        }
        #region EVENT HANDLING

        /// <summary>
        /// Updates the maximum diameter of the interface
        /// </summary>
        private void OnMaxDiameterNominalValueChangedEvent()
        {
            // With no selected channels nothing is written and the controls are left as they are.
            if (mSelectedScrewChannels == null || mSelectedScrewChannels.Count == 0)
                return;
            try
            {
                // Both handlers are detached because writing Value to either diameter control
                // below would otherwise call a handler again; the finally block attaches them
                // again.
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -= OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -= OnMinDiameterNominalValueChangedEvent;

                // The edited field returns to the regular font first, since the entered value now
                // applies to every selected channel.
                customNumericUpDownMaxDiameterNominal.Font = RegularFont;
                labelContentMaxDiameterScaled.Font = RegularFont;

                // This holds the nominal diameter shown in the control. It is
                // written as the nominal max diameter of every selected channel.
                decimal enteredDiameter = customNumericUpDownMaxDiameterNominal.Value;
                // First pass: every non-null channel gets the same nominal max diameter through a
                // new ScrewChannelDataUIAccess wrapper.
                foreach (ScrewChannel screwChannel in mSelectedScrewChannels)
                {
                    if (screwChannel == null)
                        continue;
                    ScrewChannelDataUIAccess screwChannelUI = new ScrewChannelDataUIAccess(screwChannel);
                    screwChannelUI.NominalMaxDiameter = (double)enteredDiameter;
                }

                // Scaled diameters use the part's PartToWorldTransformation; with no selected part
                // a default Matrix3d is used.
                Matrix3d unitToWorldTransformation = mSelectedPart != null ? mSelectedPart.PartToWorldTransformation : new Matrix3d();
                decimal diameter = 0, coreDiameter = 0, nominalDiameter = 0, nominalCoreDiameter = 0, diameterAfterInvCycle = 0, coreDiameterAfterInvCycle = 0;
                bool isFirstItem = true;
                bool isNotSameMaxDiameter = false, isNotSameMinDiameter = false, isNotSameNominalMaxDiameter = false, isNotSameNominalMinDiameter = false, isNotSameMaxDiameterAfterInvCycle = false, isNotSameMinDiameterAfterInvCycle = false;
                // Second pass: the first non-null channel gives the reference values, and each
                // later channel sets a flag for every value that differs from it after rounding to
                // three decimals.
                foreach (ScrewChannel screwChannel in mSelectedScrewChannels)
                {
                    if (screwChannel == null)
                        continue;
                    ScrewChannelDataUIAccess screwChannelUI = new ScrewChannelDataUIAccess(screwChannel);
                    if (isFirstItem)
                    {
                        // Detected diameters are twice the radii; a nominal value falls back to
                        // the detected one unless it is marked modified. Example: MaxRadius 1.75,
                        // not modified, gives 3.5 for both.
                        diameter = System.Convert.ToDecimal(screwChannelUI.MaxRadius * 2);
                        coreDiameter = System.Convert.ToDecimal(screwChannelUI.MinRadius * 2);
                        nominalDiameter = screwChannelUI.NominalMaxDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMaxDiameter) : diameter;
                        nominalCoreDiameter = screwChannelUI.NominalMinDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMinDiameter) : coreDiameter;
                        // Scaled diameters come from GetScaledMaxDiameter and GetScaledMinDiameter
                        // with the part transform.
                        diameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMaxDiameter(unitToWorldTransformation));
                        coreDiameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMinDiameter(unitToWorldTransformation));
                        isFirstItem = false;
                    }
                    else
                    {
                        decimal cDiameter = System.Convert.ToDecimal(screwChannelUI.MaxRadius * 2);
                        decimal cCoreDiameter = System.Convert.ToDecimal(screwChannelUI.MinRadius * 2);
                        decimal cNominalDiameter = screwChannelUI.NominalMaxDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMaxDiameter) : cDiameter;
                        decimal cNominalCoreDiameter = screwChannelUI.NominalMinDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMinDiameter) : cCoreDiameter;
                        decimal cDiameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMaxDiameter(unitToWorldTransformation));
                        decimal cCoreDiameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMinDiameter(unitToWorldTransformation));

                        // Rounding to three decimals sets the tolerance: 3.5004 and 3.4996 both
                        // round to 3.500 and count as equal, while 3.501 and 3.500 mark the field
                        // as varied.
                        if (Math.Round(cDiameter, 3) != Math.Round(diameter, 3)) isNotSameMaxDiameter = true;
                        if (Math.Round(cNominalDiameter, 3) != Math.Round(nominalDiameter, 3)) isNotSameNominalMaxDiameter = true;
                        if (Math.Round(cDiameterAfterInvCycle, 3) != Math.Round(diameterAfterInvCycle, 3)) isNotSameMaxDiameterAfterInvCycle = true;
                        if (Math.Round(cCoreDiameter, 3) != Math.Round(coreDiameter, 3)) isNotSameMinDiameter = true;
                        if (Math.Round(cNominalCoreDiameter, 3) != Math.Round(nominalCoreDiameter, 3)) isNotSameNominalMinDiameter = true;
                        if (Math.Round(cCoreDiameterAfterInvCycle, 3) != Math.Round(coreDiameterAfterInvCycle, 3)) isNotSameMinDiameterAfterInvCycle = true;
                    }
                }

                // If 0 was entered, the control is refilled with the first channel's nominal value
                // as read back after the write, which is the detected diameter when
                // NominalMaxDiameterModified is false.
                if (enteredDiameter == 0)
                    customNumericUpDownMaxDiameterNominal.Value = nominalDiameter;

                // Scaled values go to labels with Globals.NrDecimalDigits() digits; the min
                // nominal control is refreshed from the first channel too.
                SetTextFromNumVal(diameterAfterInvCycle, Globals.NrDecimalDigits(), labelContentMaxDiameterScaled);

                //set min diameter
                customNumericUpDownMinDiameterNominal.Value = nominalCoreDiameter;
                SetTextFromNumVal(coreDiameterAfterInvCycle, Globals.NrDecimalDigits(), labelContentMinDiameterScaled);

                // Italics mark each field whose values differ among the selected channels; shown
                // values always come from the first channel.
                labelContentMaxDiameterDetected.Font = isNotSameMaxDiameter ? ItalFont : RegularFont;
                labelContentMaxDiameterScaled.Font = isNotSameMaxDiameterAfterInvCycle ? ItalFont : RegularFont;
                customNumericUpDownMaxDiameterNominal.Font = isNotSameNominalMaxDiameter ? ItalFont : RegularFont;

                labelContentMinDiameterDetected.Font = isNotSameMinDiameter ? ItalFont : RegularFont;
                labelContentMinDiameterScaled.Font = isNotSameMinDiameterAfterInvCycle ? ItalFont : RegularFont;
                customNumericUpDownMinDiameterNominal.Font = isNotSameNominalMinDiameter ? ItalFont : RegularFont;
            }
            finally
            {
                // Removing before adding leaves exactly one subscription per handler, even if the
                // try block stopped before the handlers were detached.
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -= OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent += OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -= OnMinDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent += OnMinDiameterNominalValueChangedEvent;
            }
        }


        /// <summary>
        /// Updates the minimum diameter of the interface
        /// </summary>
        private void OnMinDiameterNominalValueChangedEvent()
        {
            // Mirror of the max-diameter handler: with no selected channels it returns at once.
            if (mSelectedScrewChannels == null || mSelectedScrewChannels.Count == 0)
                return;
            try
            {
                // Both handlers are detached for the same reason as in the max-diameter handler,
                // so the control writes below don't call back.
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -= OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -= OnMinDiameterNominalValueChangedEvent;

                customNumericUpDownMinDiameterNominal.Font = RegularFont;
                labelContentMinDiameterScaled.Font = RegularFont;

                // The entered core diameter becomes the nominal min diameter of every non-null
                // selected channel.
                decimal enteredCoreDiameter = customNumericUpDownMinDiameterNominal.Value;
                foreach (ScrewChannel screwChannel in mSelectedScrewChannels)
                {
                    if (screwChannel == null)
                        continue;
                    ScrewChannelDataUIAccess screwChannelUI = new ScrewChannelDataUIAccess(screwChannel);
                    screwChannelUI.NominalMinDiameter = (double)enteredCoreDiameter;
                }

                // The recomputation is the same as in the max-diameter handler: the first non-null
                // channel is the reference and values are compared at three decimals.
                Matrix3d unitToWorldTransformation = mSelectedPart != null ? mSelectedPart.PartToWorldTransformation : new Matrix3d();
                decimal diameter = 0, coreDiameter = 0, nominalDiameter = 0, nominalCoreDiameter = 0, diameterAfterInvCycle = 0, coreDiameterAfterInvCycle = 0;
                bool isFirstItem = true;
                bool isNotSameMaxDiameter = false, isNotSameMinDiameter = false, isNotSameNominalMaxDiameter = false, isNotSameNominalMinDiameter = false, isNotSameMaxDiameterAfterInvCycle = false, isNotSameMinDiameterAfterInvCycle = false;
                foreach (ScrewChannel screwChannel in mSelectedScrewChannels)
                {
                    if (screwChannel == null)
                        continue;
                    ScrewChannelDataUIAccess screwChannelUI = new ScrewChannelDataUIAccess(screwChannel);
                    if (isFirstItem)
                    {
                        diameter = System.Convert.ToDecimal(screwChannelUI.MaxRadius * 2);
                        coreDiameter = System.Convert.ToDecimal(screwChannelUI.MinRadius * 2);
                        nominalDiameter = screwChannelUI.NominalMaxDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMaxDiameter) : diameter;
                        nominalCoreDiameter = screwChannelUI.NominalMinDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMinDiameter) : coreDiameter;
                        diameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMaxDiameter(unitToWorldTransformation));
                        coreDiameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMinDiameter(unitToWorldTransformation));
                        isFirstItem = false;
                    }
                    else
                    {
                        decimal cDiameter = System.Convert.ToDecimal(screwChannelUI.MaxRadius * 2);
                        decimal cCoreDiameter = System.Convert.ToDecimal(screwChannelUI.MinRadius * 2);
                        decimal cNominalDiameter = screwChannelUI.NominalMaxDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMaxDiameter) : cDiameter;
                        decimal cNominalCoreDiameter = screwChannelUI.NominalMinDiameterModified ? System.Convert.ToDecimal(screwChannelUI.NominalMinDiameter) : cCoreDiameter;
                        decimal cDiameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMaxDiameter(unitToWorldTransformation));
                        decimal cCoreDiameterAfterInvCycle = System.Convert.ToDecimal(screwChannelUI.GetScaledMinDiameter(unitToWorldTransformation));

                        if (Math.Round(cDiameter, 3) != Math.Round(diameter, 3)) isNotSameMaxDiameter = true;
                        if (Math.Round(cNominalDiameter, 3) != Math.Round(nominalDiameter, 3)) isNotSameNominalMaxDiameter = true;
                        if (Math.Round(cDiameterAfterInvCycle, 3) != Math.Round(diameterAfterInvCycle, 3)) isNotSameMaxDiameterAfterInvCycle = true;
                        if (Math.Round(cCoreDiameter, 3) != Math.Round(coreDiameter, 3)) isNotSameMinDiameter = true;
                        if (Math.Round(cNominalCoreDiameter, 3) != Math.Round(nominalCoreDiameter, 3)) isNotSameNominalMinDiameter = true;
                        if (Math.Round(cCoreDiameterAfterInvCycle, 3) != Math.Round(coreDiameterAfterInvCycle, 3)) isNotSameMinDiameterAfterInvCycle = true;
                    }
                }

                //set max diameter
                customNumericUpDownMaxDiameterNominal.Value = nominalDiameter;
                // Here the max nominal control is always refreshed from the first channel, while
                // the min control is refilled only for an entered 0.
                SetTextFromNumVal(diameterAfterInvCycle, Globals.NrDecimalDigits(), labelContentMaxDiameterScaled);

                // An entered 0 is replaced by the first channel's nominal core diameter as read
                // back, which is the detected core diameter unless marked modified.
                if (enteredCoreDiameter == 0)
                    customNumericUpDownMinDiameterNominal.Value = nominalCoreDiameter;
                SetTextFromNumVal(coreDiameterAfterInvCycle, Globals.NrDecimalDigits(), labelContentMinDiameterScaled);

                // Italics mark the fields whose values differ among the selected channels.
                labelContentMaxDiameterDetected.Font = isNotSameMaxDiameter ? ItalFont : RegularFont;
                labelContentMaxDiameterScaled.Font = isNotSameMaxDiameterAfterInvCycle ? ItalFont : RegularFont;
                customNumericUpDownMaxDiameterNominal.Font = isNotSameNominalMaxDiameter ? ItalFont : RegularFont;

                labelContentMinDiameterDetected.Font = isNotSameMinDiameter ? ItalFont : RegularFont;
                labelContentMinDiameterScaled.Font = isNotSameMinDiameterAfterInvCycle ? ItalFont : RegularFont;
                customNumericUpDownMinDiameterNominal.Font = isNotSameNominalMinDiameter ? ItalFont : RegularFont;
            }
            finally
            {
                // As in the max handler, remove-then-add leaves one subscription per handler.
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent -= OnMaxDiameterNominalValueChangedEvent;
                customNumericUpDownMaxDiameterNominal.ValueChangedEvent += OnMaxDiameterNominalValueChangedEvent; ;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent -= OnMinDiameterNominalValueChangedEvent;
                customNumericUpDownMinDiameterNominal.ValueChangedEvent += OnMinDiameterNominalValueChangedEvent; ;
            }
        }


        /// <summary>
        /// Load the available thread configurations
        /// </summary>
        private void InitializeThreadData()
        {
            // isInBuildMode makes checkBoxThread_CheckedChanged and
            // comboBoxThread_SelectedValueChanged ignore events while the list is cleared and
            // refilled.
            isInBuildMode = true;
            comboBoxThread.Items.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            // With no XmlResolver, external resources referenced by the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            XmlNode rootNode = null;

            AppGlobals appGlobals = AppGlobals.Instance();
            string configDBPath = null;
            // The first place tried is fmThreadDefinitions.xml inside the "configdbpath" value of
            // AppGlobals.
            if (appGlobals != null && appGlobals.GetValue("configdbpath") != null)
                configDBPath = appGlobals.GetValue("configdbpath") as string;
            string threadFilePath = null;
            if (configDBPath != null)
                threadFilePath = configDBPath + "/fmThreadDefinitions.xml";
            // File.Exists returns false for a null path, so a missing or unset config path falls
            // back to a config folder resolved from the executable path with
            // PathUtil.GetCombinedPath.
            if (!File.Exists(threadFilePath))
                threadFilePath = PathUtil.GetCombinedPath(Application.ExecutablePath, @"..\..\config\") + "fmThreadDefinitions.xml";

            // If neither file exists, the combo box stays empty.
            if (!File.Exists(threadFilePath))
                return;

            xmlDoc.Load(threadFilePath);
            // The root is the first top-level node with children, which skips childless nodes such
            // as an XML declaration.
            rootNode = xmlDoc.FirstChild;
            while (rootNode != null && !rootNode.HasChildNodes)
                rootNode = rootNode.NextSibling;
            if (rootNode == null)
                return;
            // Each element under the root is one thread definition; text and comment nodes are
            // ignored.
            foreach (XmlNode item in rootNode.ChildNodes)
            {
                if (item.NodeType == XmlNodeType.Element)
                {
                    string threadName = null;
                    // Defaults for missing fields: pitch and both diameters 1.0, one start,
                    // right-hand direction.
                    double pitch = 1.0, coreDiameter = 1.0, nominalDiameter = 1.0;
                    uint starts = 1;
                    ThreadDirection direction = ThreadDirection.ThreadDirection_right;
                    foreach (XmlNode items in item.ChildNodes)
                    {
                        switch (items.Name)
                        {
                            case "name":
                                threadName = items.InnerText;
                                break;
                            case "pitch":
                                // Numbers are parsed with the invariant culture, so "0.5" reads
                                // the same on every locale; text that does not parse throws out of
                                // this method.
                                pitch = Convert.ToDouble(items.InnerText, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                break;
                            case "nominalDiameter":
                                nominalDiameter = Convert.ToDouble(items.InnerText, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                break;
                            case "coreDiameter":
                                coreDiameter = Convert.ToDouble(items.InnerText, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                break;
                            case "starts":
                                starts = Convert.ToUInt32(items.InnerText, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                break;
                            case "direction":
                                // Only the exact text "clockwise" gives a right-hand thread; any
                                // other text gives left-hand.
                                direction = (items.InnerText == "clockwise") ? ThreadDirection.ThreadDirection_right : ThreadDirection.ThreadDirection_left;
                                break;
                            default:
                                break;
                        }
                    }
                    // Definitions without a name element are not added.
                    if (threadName != null)
                    {
                        // Constructor argument order is name, nominal diameter, core diameter,
                        // pitch; starts and direction are set afterwards.
                        ScrewChannelThread screwChannelThread = new ScrewChannelThread(threadName, nominalDiameter, coreDiameter, pitch);
                        screwChannelThread.Starts = starts;
                        screwChannelThread.Direction = direction;
                        comboBoxThread.Items.Add(screwChannelThread);
                    }
                }
            }
            isInBuildMode = false;
        }


        /// <summary>
        /// Enables/disables the thread options based on the checkbox state
        /// </summary>
        private void checkBoxThread_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while the list is being built and when there is no single selected channel.
            if (!isInBuildMode)
            {
                if (mSelectedScrewChannel != null)
                {
                    // The combo box is enabled exactly while the checkbox is checked.
                    comboBoxThread.Enabled = checkBoxThread.Checked;
                    if (checkBoxThread.Checked)
                    {
                        // With nothing selected, a thread is preselected: the closest suggestion
                        // if the channel has no thread, else the channel's own thread, which is
                        // added to the list if missing. Setting SelectedItem there may also raise
                        // comboBoxThread_SelectedValueChanged.
                        if (comboBoxThread.SelectedItem == null)
                        {
                            if (mSelectedScrewChannel.Thread == null)
                                SuggestSuitableThread();
                            else
                                SetThreadFromScrewChannel(mSelectedScrewChannel.Thread);
                        }

                        ScrewChannelThread thread = comboBoxThread.SelectedItem as ScrewChannelThread;

                        // If no thread could be selected, the first list item is used; with an
                        // empty list the channel is left without a thread.
                        if (thread != null)
                            mSelectedScrewChannel.Thread = thread;
                        else
                        {
                            mSelectedScrewChannel.Thread = null;
                            if (comboBoxThread.Items.Count > 0)
                            {
                                thread = comboBoxThread.Items[0] as ScrewChannelThread;
                                if (thread != null)
                                {
                                    mSelectedScrewChannel.Thread = thread;
                                }
                            }
                        }

                        // The offset controls show the channel's current offsets and become
                        // editable once a thread is on.
                        customNumericUpDownControlThreadOffsetBegin.Value = (decimal)mSelectedScrewChannel.ThreadStartOffset;
                        customNumericUpDownControlThreadOffsetBegin.Enabled = true;
                        customNumericUpDownControlThreadOffsetEnd.Value = (decimal)mSelectedScrewChannel.ThreadEndOffset;
                        customNumericUpDownControlThreadOffsetEnd.Enabled = true;
                    }
                    else
                        mSelectedScrewChannel.Thread = null;
                    // The panel is refreshed after both checking and unchecking, so other controls
                    // reflect the thread change.
                    UpdatePanel();
                }
            }

        }


        /// <summary>
        /// Changes the thread configuration
        /// </summary>
        private void comboBoxThread_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!isInBuildMode)
            {
                // Only a ScrewChannelThread selection with a single selected channel is applied;
                // other selections are ignored.
                ScrewChannelThread thread = comboBoxThread.SelectedItem as ScrewChannelThread;
                if (thread != null && mSelectedScrewChannel != null)
                {
                    mSelectedScrewChannel.Thread = thread;
                    UpdatePanel();
                }
            }
        }


        /// <summary>
        /// Suggest the most suitable thread configurationbased on the diameter of the interface
        /// </summary>
        private void SuggestSuitableThread()
        {
            if (mSelectedScrewChannel != null && comboBoxThread != null)
            {
                // The channel's core diameter (MinRadius times 2) is compared with each thread's
                // nominal diameter in float precision.
                float diameter = (float)mSelectedScrewChannel.MinRadius * 2;
                ScrewChannelThread chosenThread = null;
                //choose the thread whose nominal diameter is closest to the measured diameter
                foreach (object item in comboBoxThread.Items)
                {
                    ScrewChannelThread thread = item as ScrewChannelThread;
                    if (chosenThread == null)
                        chosenThread = thread;
                    else
                    {
                        // Example: core diameter 2.0 with threads of nominal 2.5 and 1.8 gives
                        // differences 0.5 and 0.2, so the 1.8 thread is chosen; on a tie the
                        // strict less-than keeps the earlier item.
                        float currentDifference = Math.Abs((float)(chosenThread.NominalDiameter - diameter));
                        float newDifference = Math.Abs((float)(thread.NominalDiameter - diameter));
                        if (newDifference < currentDifference)
                            chosenThread = thread;
                    }
                }
                if (chosenThread != null)
                    comboBoxThread.SelectedItem = chosenThread;
            }
        }


        /// <summary>
        /// set the value in the threads combobox, if the thread is not in the available configurations
        /// its properties are added as a new configuration
        /// </summary>
        /// <param name="screwChannelThread"></param>
        private void SetThreadFromScrewChannel(ScrewChannelThread screwChannelThread)
        {
            // Threads are matched by Name only, so the first list item with the same name is
            // selected even if its other properties differ.
            foreach (object item in comboBoxThread.Items) //search for an existing configuration
            {
                ScrewChannelThread thread = item as ScrewChannelThread;
                if (thread.Name == screwChannelThread.Name)
                {
                    comboBoxThread.SelectedItem = thread;
                    return;
                }
            }
            //if not found
            comboBoxThread.Items.Add(screwChannelThread);
            // A thread not yet listed is added so the combo box can display it; later calls then
            // find it by name.
            comboBoxThread.SelectedItem = screwChannelThread;
        }


        /// <summary>
        /// Adjust the mask at the beginning or end of the thread
        /// </summary>
        private void ThreadOffsetBegin_ValueChangedEvent()
        {
            // The start offset is written only when a channel is selected and has a thread;
            // otherwise the control's value is ignored.
            if (mSelectedScrewChannel != null && mSelectedScrewChannel.Thread != null)
            {
                decimal offset = customNumericUpDownControlThreadOffsetBegin.Value;
                mSelectedScrewChannel.ThreadStartOffset = (double)offset;
            }
        }


        /// <summary>
        /// Adjust the mask at the beginning or end of the thread
        /// </summary>
        private void ThreadOffsetEnd_ValueChangedEvent()
        {
            // The end offset follows the same rule as the start offset.
            if (mSelectedScrewChannel != null && mSelectedScrewChannel.Thread != null)
            {
                decimal offset = customNumericUpDownControlThreadOffsetEnd.Value;
                mSelectedScrewChannel.ThreadEndOffset = (double)offset;
            }
        }

        #endregion
        #region PLANES

        /// <summary>
        /// sets the values of the controls, including explicit controls, from the values in the plane boundary
        /// </summary>
        /// <param name="planeBoundary"></param>
        private void UpdateFromSelectedPlaneBoundary(MillBoundary planeBoundary)
        {
            try
            {
                // LockWindowUpdate is called with this.Handle here and with IntPtr.Zero in the
                // finally block, so the two calls bracket the whole update.
                Globals.LockWindowUpdate(this.Handle);
                // The four handlers are detached and the three flags set below, so that filling
                // the controls doesn't write back into the boundary.
                customUpDownPlaneCategory.ValueChangedEvent -= mCustomUpDownPlaneCategory_ValueChangedEvent;
                comboBoxPlaneCategory.SelectedValueChanged -= OnPlaneCategory_SelectedValueChanged;
                comboBoxBoundaryType.SelectedValueChanged -= comboBoxBoundaryType_SelectedValueChanged;
                customUpDownXYOffset.ValueChangedEvent -= mCustomUpDownXYOffset_ValueChangedEvent;

                // The planes group is enabled only for a single channel without external geometry;
                // this method never disables it.
                if (mSelectedScrewChannel != null && mSelectedScrewChannel.ExternalGeometry == null)
                    GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelPlanes, true);

                mDisableXYOffset_ValueChanged = true;
                mDisablePlaneCategory_ValueChanged = true;
                mComboBoxBoundaryType_ValueChanged = true;

                // Boundary type, index label and offset are blanked before being filled, so a null
                // boundary leaves them empty.
                comboBoxBoundaryType.SelectedIndex = -1;
                comboBoxBoundaryType.Text = "";
                labelPlanesSelected.Text = "";
				customUpDownXYOffset.Value = 0;
                FindInterfaceGeo_Plane command = null;
                // Boundaries are only available while the current command is a
                // FindInterfaceGeo_Plane with a selected channel; otherwise aMillBoundary stays
                // null.
                if (CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
                    command = CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Plane;
                MillBoundary[] aMillBoundary = null;
                if (command != null && command.CurrentSelectedScrewChannel != null)
                    aMillBoundary = command.CurrentSelectedScrewChannel.GetAllPlaneBoundaries();
                if (planeBoundary != null)
                {
                    comboBoxBoundaryType.SelectedItem = planeBoundary.BoundaryType;
                    // aux is the 1-based position of the boundary in the command's list. Example:
                    // IDs 7, 9, 12 with boundary 9 selected shows "2"; an ID not in the list
                    // leaves the label empty.
                    int aux = 1;
                    if (aMillBoundary != null)
                    {
                        foreach (MillBoundary myMillBoundary in aMillBoundary)
                        {
                            if (myMillBoundary.ID == planeBoundary.ID)
                            {
                                labelPlanesSelected.Text = aux.ToString();
                                break;
                            }
                            aux++;
                        }
                    }
                    
                    customUpDownXYOffset.Value = (decimal)planeBoundary.XYOffset;
                    SetPlaneCategoryValue(planeBoundary.Category);

                    GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelPlaneBoundaryType, true);
                    GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelXYOffset, true);
                    GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelCategory, true);
                }
                else
                {
                    SetPlaneCategoryValueFirst();
                }

                setModePlanesCorners();

                // Without a boundary list all plane editing and navigation controls are disabled.
                if (aMillBoundary == null)
                {
                    customUpDownXYOffset.Enabled = false;
                    customUpDownPlaneCategory.Enabled = false;
                    comboBoxBoundaryType.Enabled = false;
                    buttonPlanesPrev.Enabled = false;
                    buttonPlanesNext.Enabled = false;
                }
                else
                {
                    // Editing values needs a non-empty list and a selected boundary, while Prev
                    // and Next only need the list to be non-empty.
                    bool value = (aMillBoundary.Length > 0 && planeBoundary != null) ? true : false;
                    customUpDownXYOffset.Enabled = value;
                    customUpDownPlaneCategory.Enabled = value;
                    comboBoxBoundaryType.Enabled = value;
                    buttonPlanesPrev.Enabled = (aMillBoundary.Length > 0) ? true : false;
                    buttonPlanesNext.Enabled = (aMillBoundary.Length > 0) ? true : false;
                }


                // The flags are cleared before the finally block attaches the handlers again.
                mDisableXYOffset_ValueChanged = false;
                mComboBoxBoundaryType_ValueChanged = false;
                mDisablePlaneCategory_ValueChanged = false;
            }
            finally
            {
                customUpDownPlaneCategory.ValueChangedEvent += mCustomUpDownPlaneCategory_ValueChangedEvent;
                comboBoxPlaneCategory.SelectedValueChanged += OnPlaneCategory_SelectedValueChanged;
                comboBoxBoundaryType.SelectedValueChanged += comboBoxBoundaryType_SelectedValueChanged;
                customUpDownXYOffset.ValueChangedEvent += mCustomUpDownXYOffset_ValueChangedEvent;
                Globals.LockWindowUpdate(System.IntPtr.Zero);
            }
        }

        #endregion
        #region CORNERS

        /// <summary>
        /// sets the values of the controls, including explicit controls, from the values in the corner
        /// </summary>
        /// <param name="corner"></param>
        private void UpdateFromSelectedCorner(ImplantInterfaceCorner corner)
        {
            // The corners group is enabled only for a single channel without external geometry;
            // this method never disables it.
            if (mSelectedScrewChannel != null && mSelectedScrewChannel.ExternalGeometry == null)
                GenericSettingsBasePanel.SetControlUserEditEnabled(this.CustomTableLayoutPanelCorners, true);

            labelCornersSelected.Text = "";

            // Corners are only available while the current command is a FindInterfaceGeo_Corner
            // with a selected channel.
            FindInterfaceGeo_Corner command = null;
            if (CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
                command = CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_Corner;
            ImplantInterfaceCorner[] aImplantInterfaceCorner = null;
            if (command != null && command.CurrentSelectedScrewChannel != null)
                aImplantInterfaceCorner = command.CurrentSelectedScrewChannel.GetAllCorners();
            if (corner != null)
            {
                // aux is the 1-based position of the corner in the command's list; a corner not
                // found leaves the label empty.
                int aux = 1;
                if (aImplantInterfaceCorner != null)
                {
                    foreach (ImplantInterfaceCorner myImplantInterfaceCorner in aImplantInterfaceCorner)
                    {
                        if (myImplantInterfaceCorner.ID == corner.ID)
                        {
                            labelCornersSelected.Text = aux.ToString();
                            break;
                        }
                        aux++;
                    }
                }
            }

            // Prev and Next are enabled only when the command supplies a non-empty corner list.
            if (aImplantInterfaceCorner == null)
            {
                buttonCornersPrev.Enabled = false;
                buttonCornersNext.Enabled = false;
            }
            else
            {
                buttonCornersPrev.Enabled = (aImplantInterfaceCorner.Length > 0) ? true : false;
                buttonCornersNext.Enabled = (aImplantInterfaceCorner.Length > 0) ? true : false;
            }
            // The plane and corner mode is refreshed after every corner update.
            setModePlanesCorners();
        }

        #endregion
        #region EXPLICIT MODE

        /// <summary>
        /// A change of channel selection refreshes the panel from the channels and then the plane
        /// and corner mode.
        /// </summary>
        private void OperationFeatureDetectionPanel_ScrewChannelSelectionChangedEvent(List<ScrewChannel> screwChannels)
        {
            UpdateFromSelectedScrewChannel(screwChannels);
            setModePlanesCorners();
        }

        private void OperationFeatureDetectionPanel_PlaneBoundarySelectionChangedEvent(MillBoundary millBoundary)
        {
            // On the plane tab every boundary selection updates the plane controls; on other tabs
            // only a null (deselection) resets them, and non-null selections are ignored. Tabs are
            // compared by Name.
            if (tabControlExplicit.SelectedTab.Name == tabPageExplicitPlane.Name)
                UpdateFromSelectedPlaneBoundary(millBoundary);
            else
            {
                if (millBoundary == null)
                    UpdateFromSelectedPlaneBoundary(millBoundary);
            }
        }

        #endregion
    }
}
