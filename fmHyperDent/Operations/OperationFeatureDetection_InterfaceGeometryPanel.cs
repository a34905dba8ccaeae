/*
 * Part of a WinForms panel for the interface-geometry step of feature detection. It shows the
 * selected part and screw channel in count labels, tab titles and thread-offset controls. It also
 * gives new screw channels and mill boundaries a default category. UpdateFromCachedContext
 * attaches the control handlers and then sets IsActive. A change in IsActive runs OnPanelActivate
 * or OnPanelDeactivate, which start or end the command, clear the channel display and attach or
 * detach the part's ObjectAdded/ObjectRemoved handlers. These methods share the fields
 * mSelectedPart, mSelectedScrewChannel and isActive, plus two lazily created fonts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Sylenix.Dental;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Settings.Panels;

using landaRex;
using Sylenix.Utils;
using mog = fmInterfaceBase.Globals;

using fmHyperDent.Commands;

namespace fmHyperDent.Operations
{
  public partial class OperationFeatureDetection_InterfaceGeometryPanel : Panel
  {
    /// <summary>
    /// Only ScrewChannel and MillBoundary objects are handled; any other object passes through
    /// unchanged. Each handled object gets its Category from the first entry of a new
    /// CategoryMappingSet for its mapping type. If the set has no mapping of that type, the
    /// category is not touched.
    /// </summary>
    public void OnObjectAdded(object obj)
    {
      if (obj is ScrewChannel)
      {
        ScrewChannel channel = (ScrewChannel)obj;
        CategoryMappingType type = CategoryMappingType.SurgicalGuideScrewChannel;
        // A new mapping set is built on every call, so the lookup reflects whatever the set holds
        // at that moment rather than a cached copy.
        CategoryMappingSet globalSet = new CategoryMappingSet();
        if (globalSet.HasMapping(type))
        {
          CategoryMapping[] mappings = globalSet.GetAll(type);
          if (mappings != null)
          {
            // An empty array gives a null map, so the next line falls back to category 1; a
            // non-empty array always takes entry zero.
            CategoryMapping map = (mappings != null && mappings.Length > 0) ? mappings[0] : null;
            channel.Category = (map != null) ? map.Number : 1;
          }
        }
      }
      else if (obj is MillBoundary)
      {

        MillBoundary boundary = obj as MillBoundary;
        // Same lookup as the screw-channel branch above, using the plane-region mapping type
        // instead.
        CategoryMappingType type = CategoryMappingType.SurgicalGuidePlaneRegion;
        CategoryMappingSet globalSet = new CategoryMappingSet();
        if (globalSet.HasMapping(type))
        {
          CategoryMapping[] mappings = globalSet.GetAll(type);
          if (mappings != null)
          {
            CategoryMapping map = (mappings != null && mappings.Length > 0) ? mappings[0] : null;
            boundary.Category = (map != null) ? map.Number : 1;
          }
        }
      }

    }

    /// <summary>
    /// Does nothing unless the current command is a FindInterfaceGeo, or a type derived from it,
    /// since the check uses "is". It first refreshes the part-level channel count and buttons. Then
    /// it shows either the selected channel's plane, corner and thread details, or the empty state
    /// when no channel is selected.
    /// </summary>
    public void UpdatePanel()
    {

      Logger logger = new Logger("fmHyperDent.Operation.OperationFeatureDetection_InterfaceGeometryPanel.UpdatePanel");

      logger.Log_Debug("UpdatePanel called");

      if (CommandHandler.GetInstance() != null && CommandHandler.GetInstance().CurrentCommand != null)
      {
        if (CommandHandler.GetInstance().CurrentCommand is FindInterfaceGeo)
        {

          if (mSelectedPart != null && mSelectedPart.Part != null)
          {
            // update screwchannel count
            logger.Log_Trace("Update screwchannel count and PrevNext buttons");
            // The count is asked for again on each line; a count of zero disables Prev, Next and
            // the "all" button together.
            labelContentChannelsCount.Text = mSelectedPart.Part.CountImplantInterfaces().ToString();
            buttonChannelsPrev.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);
            buttonChannelsNext.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);

            buttonChannelsAll.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);
            // Rebuilds the "all" drop-down so its items match the channels now on the part.
            BuildChannelsAllItems();

          }

          if (mSelectedScrewChannel != null)
          {

            // generate screwchannel properties
            logger.Log_Trace("Update screwchannel properties");

            // Update MillBoundary property
            {
              // A null array is treated as no planes. In that case the tab title shows "-" but
              // labelPlanesCount keeps its previous text.
              MillBoundary[] planes = mSelectedScrewChannel.GetAllPlaneBoundaries();
              if (planes != null)
              {
                logger.Log_Trace("Update MillBoundary properties");

                labelPlanesCount.Text = planes.Length.ToString();
                UpdateTabPagePlaneCount(planes.Length);
              }
              else
              {
                logger.Log_Trace("Update MillBoundary as empty");

                UpdateTabPagePlaneCount(0);
              }
            }
            // Update Corner Property
            {

              // Same handling as the planes: a null array gives a "-" tab title and leaves
              // labelCornersCount unchanged.
              ImplantInterfaceCorner[] corners = mSelectedScrewChannel.GetAllCorners();
              if (corners != null)
              {
                logger.Log_Trace("Update Implant Interface Corner properties");

                labelCornersCount.Text = corners.Length.ToString();
                UpdateTabPageCornerCount(corners.Length);
              }
              else
              {
                logger.Log_Trace("Update Implant Interface Corner as empty");

                UpdateTabPageCornerCount(0);
              }
            }
            // Update Thread Property
            {

              // With a thread present, the tab title ends in the translated "Yes". The offset
              // controls are loaded from ThreadStartOffset and ThreadEndOffset (cast to decimal)
              // and made editable.
              if (mSelectedScrewChannel.Thread != null)
              {
                logger.Log_Trace("Update Thread properties");

                UpdateTabPageThread(
                      MultiLanguageUtil.TranslateStringID("General_Yes", "Yes")
                    );
                customNumericUpDownControlThreadOffsetBegin.Value = (decimal)mSelectedScrewChannel.ThreadStartOffset;
                customNumericUpDownControlThreadOffsetBegin.Enabled = true;
                customNumericUpDownControlThreadOffsetEnd.Value = (decimal)mSelectedScrewChannel.ThreadEndOffset;
                customNumericUpDownControlThreadOffsetEnd.Enabled = true;
              }
              else
              {
                logger.Log_Trace("Update Thread as empty");

                UpdateTabPageThread(
                      MultiLanguageUtil.TranslateStringID("General_No", "No")
                    );
                // Without a thread, both offsets are reset to 0 and disabled, so no stale values
                // stay editable for a channel that has none.
                customNumericUpDownControlThreadOffsetBegin.Value = 0.0M;
                customNumericUpDownControlThreadOffsetBegin.Enabled = false;
                customNumericUpDownControlThreadOffsetEnd.Value = 0.0M;
                customNumericUpDownControlThreadOffsetEnd.Enabled = false;
              }
            }
          }
          else
          {

            // With no channel selected, the three tab titles show "-", "-" and "No". The count
            // labels and offset controls are left as they were.
            logger.Log_Trace("Update screwchannel properties based on no screwchannel selection");

            // update MillBoundary as empty
            UpdateTabPagePlaneCount(0);

            // update Implant Interface Corner as empty
            UpdateTabPageCornerCount(0);

            // update Thread as empty
            UpdateTabPageThread(
                  MultiLanguageUtil.TranslateStringID("General_No", "No")
                );
          }


        }
      }

    }

    /// <summary>
    /// Sets the plane tab title to "&lt;name&gt; (&lt;count&gt;)". The translation key comes from
    /// the page's Tag. The fallback text is the first token of the current title split at '(',
    /// which drops the old suffix before a new one is added. For example, "Planes (3)" with count 0
    /// and no translation becomes "Planes (-)". Any count below 1 is shown as "-".
    /// </summary>
    public void UpdateTabPagePlaneCount(int count)
    {
      string tagContent = tabPageExplicitPlane.Tag as string;
      var tokens = StringUtil.SeperateString(tabPageExplicitPlane.Text, '(');
      string plainText = "";
      if (tokens != null && tokens.Length > 0)
      {
        plainText = tokens[0];
      }

      string content = count.ToString();
      if (count < 1) content = "-";

      tabPageExplicitPlane.Text = MultiLanguageUtil.TranslateStringID(tagContent, plainText).Trim() + " (" + content + ")";
    }

    /// <summary>
    /// Same title scheme as UpdateTabPagePlaneCount, applied to the corner tab page.
    /// </summary>
    public void UpdateTabPageCornerCount(int count)
    {
      string tagContent = tabPageExplicitCorner.Tag as string;
      var tokens = StringUtil.SeperateString(tabPageExplicitCorner.Text, '(');
      string plainText = "";
      if (tokens != null && tokens.Length > 0)
      {
        plainText = tokens[0];
      }

      string content = count.ToString();
      if (count < 1) content = "-";

      tabPageExplicitCorner.Text = MultiLanguageUtil.TranslateStringID(tagContent, plainText).Trim() + " (" + content + ")";
    }

    /// <summary>
    /// Same title scheme, but the suffix is the given text as passed. UpdatePanel passes the
    /// translated "Yes" or "No".
    /// </summary>
    public void UpdateTabPageThread(string name)
    {
      string tagContent = tabPageExplicitThread.Tag as string;
      var tokens = StringUtil.SeperateString(tabPageExplicitThread.Text, '(');
      string plainText = "";
      if (tokens != null && tokens.Length > 0)
      {
        plainText = tokens[0];
      }

      tabPageExplicitThread.Text = MultiLanguageUtil.TranslateStringID(tagContent, plainText).Trim() + " (" + name + ")";

    }

    /// <summary>
    /// The setter reacts only to changes: false to true runs OnPanelActivate, and true to false
    /// runs OnPanelDeactivate. Setting the same value again only stores it.
    /// </summary>
    public bool IsActive
    {
      get
      {
        return isActive;
      }
      set
      {
        // The old value must be read before the assignment; otherwise no transition could be
        // detected.
        bool wasActive = isActive;
        isActive = value;

        if (isActive && !wasActive) OnPanelActivate();
        if (!isActive && wasActive) OnPanelDeactivate();

      }
    }

    private void OnPanelActivate()
    {

      // Layout is suspended while the channel display is cleared and the command is started, then
      // resumed afterwards.
      CustomTableLayoutPanelScrewChannelContent.SuspendLayoutMode();

      UpdateFromSelectedScrewChannel(null);

      // Starts the screw-channel command after the display is cleared to no channel.
      FindInterfaceGeo_ScrewChannel_CommandExe();

      CustomTableLayoutPanelScrewChannelContent.ResumeLayoutMode();

      // The part handlers added here keep the channel count current while the panel is active;
      // OnPanelDeactivate removes them for the same mSelectedPart.
      if (mSelectedPart != null && mSelectedPart.Part != null)
      {
        mSelectedPart.Part.ObjectAdded += OnPartObjectAdded;
        mSelectedPart.Part.ObjectRemoved += OnPartObjectRemoved;
      }

    }

    private void OnPanelDeactivate()
    {

      CustomTableLayoutPanelScrewChannelContent.SuspendLayoutMode();

      // The current command is ended before the display is cleared, with layout suspended in the
      // same way as on activation.
      CurrentCommandEnd();

      UpdateFromSelectedScrewChannel(null);

      if (mSelectedPart != null)
      {
        // Clearing first leaves the selected part as the only entry in the global selection once
        // the panel is deactivated.
        mog.GetCommandContext().Selection.Clear();
        mog.GetCommandContext().Selection.Add(mSelectedPart);
      }


      CustomTableLayoutPanelScrewChannelContent.ResumeLayoutMode();

      if (mSelectedPart != null && mSelectedPart.Part != null)
      {
        mSelectedPart.Part.ObjectAdded -= OnPartObjectAdded;
        mSelectedPart.Part.ObjectRemoved -= OnPartObjectRemoved;
      }


    }

    /// <summary>
    /// Update Operation Panel using cached settings
    /// </summary>
    /// <param name="active"></param>
    public void UpdateFromCachedContext(bool active)
    {

      // Each control is checked for null before a handler is attached, so any control that is
      // absent is simply skipped.
      if (tabControlExplicit != null) tabControlExplicit.Selected += new TabControlEventHandler(tabControlExplicit_Selected);

      if (customNumericUpDownControlThreadOffsetBegin != null) customNumericUpDownControlThreadOffsetBegin.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ThreadOffsetBegin_ValueChangedEvent);
      if (customNumericUpDownControlThreadOffsetEnd != null) customNumericUpDownControlThreadOffsetEnd.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ThreadOffsetEnd_ValueChangedEvent);

      if (labelContentChannelsSelected != null) labelContentChannelsSelected.Click += new EventHandler(labelContentChannelsSelected_Click);

      if (buttonChannelsPrev != null) buttonChannelsPrev.Click += new EventHandler(buttonChannelsPrev_Click);
      if (buttonChannelsNext != null) buttonChannelsNext.Click += new EventHandler(buttonChannelsNext_Click);
      if (buttonChannelsAll != null) buttonChannelsAll.Click += new System.EventHandler(this.buttonChannelsAll_Click);


      if (radioButtonExplicit != null) radioButtonExplicit.Click += new EventHandler(radioButtonExplicit_Click);
      if (radioButtonExternal != null) radioButtonExternal.Click += new EventHandler(radioButtonExternal_Click);

      if (comboBoxThread != null) comboBoxThread.SelectedValueChanged += new EventHandler(comboBoxThread_SelectedValueChanged);
      if (checkBoxThread != null) checkBoxThread.CheckedChanged += new EventHandler(checkBoxThread_CheckedChanged);

      if (buttonPlanesPrev != null) buttonPlanesPrev.Click += new EventHandler(buttonPlanesPrev_Click);
      if (buttonPlanesNext != null) buttonPlanesNext.Click += new EventHandler(buttonPlanesNext_Click);

      if (buttonCornersPrev != null) buttonCornersPrev.Click += new EventHandler(buttonCornersPrev_Click);
      if (buttonCornersNext != null) buttonCornersNext.Click += new EventHandler(buttonCornersNext_Click);

      if (trackBarMeshRoughness != null) trackBarMeshRoughness.ValueChanged += new EventHandler(trackBarMeshRoughness_ValueChanged);

      if (customUpDownScrewChannelCategory != null) customUpDownScrewChannelCategory.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(OnCategoryValueChanged);
      if (comboBoxScrewChannelCategory != null) comboBoxScrewChannelCategory.SelectedValueChanged += new EventHandler(OnScrewChannelCategory_SelectedValueChanged);

      if (textBoxInterfaceGeometryExternalFile != null) textBoxInterfaceGeometryExternalFile.TextChanged += new System.EventHandler(this.textBoxInterfaceGeometryExternalFile_TextChanged);
      if (textBoxInterfaceGeometryExternalFile != null) textBoxInterfaceGeometryExternalFile.MouseEnter += new System.EventHandler(this.textBoxInterfaceGeometryExternalFile_MouseEnter);

      if (buttonInterfaceGeometryExternalRemove != null) buttonInterfaceGeometryExternalRemove.Click += new System.EventHandler(this.buttonInterfaceGeometryExternalRemove_Click);
      if (buttonInterfaceGeometryExternalView != null) buttonInterfaceGeometryExternalView.Click += new System.EventHandler(this.buttonInterfaceGeometryExternalView_Click);
      if (buttonInterfaceGeometryExternalFile != null) buttonInterfaceGeometryExternalFile.Click += new System.EventHandler(this.buttonInterfaceGeometryExternalFile_Click);
      if (customUpDownExtGeoXYOffset != null) customUpDownExtGeoXYOffset.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(ExtGeoXYOffset_ValueChanged);
      if (customUpDownShortestCylinder != null) customUpDownShortestCylinder.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownShortestCylinder_ValueChangedEvent);
      if (customUpDownXYOffset != null) customUpDownXYOffset.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownXYOffset_ValueChangedEvent);
      if (customUpDownPlaneCategory != null) customUpDownPlaneCategory.ValueChangedEvent += new fmInterfaceBase.Components.CustomNumericUpDownControl.ValueChanged(mCustomUpDownPlaneCategory_ValueChangedEvent);
      if (comboBoxPlaneCategory != null) comboBoxPlaneCategory.SelectedValueChanged += new EventHandler(OnPlaneCategory_SelectedValueChanged);

      if (comboBoxBoundaryType != null) comboBoxBoundaryType.SelectedValueChanged += new EventHandler(comboBoxBoundaryType_SelectedValueChanged);

      if (navigationPanel != null) 
      {
        // The navigation panel's direction, increment and reset events drive the external geometry
        // placement handlers.
        navigationPanel.NavigationDirEvent += ExtGeoNavigationAction;
        navigationPanel.IncrementTypeEvent += ExtGeoIncrement_ValueChangedEvent;
        navigationPanel.ResetEvent += ExtGeoNavigationReset; 
      }

      // The translation button is wired to ExtGeoAOATranslation_Click and the rotation button to
      // ExtGeoAOARotation_Click.
      if (buttonAOATranslation != null) buttonAOATranslation.Click += new System.EventHandler(this.ExtGeoAOATranslation_Click);
      if (buttonAOARotation != null) buttonAOARotation.Click += new System.EventHandler(this.ExtGeoAOARotation_Click);

      // Set after all handlers are attached, so any activation triggered here runs with the wiring
      // already in place. It has an effect only if the value differs from the current state.
      IsActive = active;
    }

    /// <summary>
    /// Returns at once unless mAllowPlaneDetectFunctionality is set. Otherwise it calls
    /// setModePlanesCorners, which receives nothing from the set argument.
    /// </summary>
    private void SetPlaneBoundaryMode(bool set)
    {

      if (!mAllowPlaneDetectFunctionality) return;

      setModePlanesCorners();
    }

    /// <summary>
    /// Same gate and same call as SetPlaneBoundaryMode.
    /// </summary>
    private void SetCornerMode(bool set)
    {

      if (!mAllowPlaneDetectFunctionality) return;

      setModePlanesCorners();
    }


    /// <summary>
    /// Rounds with Math.Round, which rounds midpoints to even by default, then formats with a fixed
    /// number of decimals in the current culture. For example, 2.345 with 2 places rounds to 2.34
    /// and prints as "2.34". With 0 places it prints the plain rounded value. A negative place
    /// count makes Math.Round throw an ArgumentOutOfRangeException.
    /// </summary>
    private void SetTextFromNumVal(decimal decValue, int decPlaces, fmInterfaceBase.Components.CustomTextBox textBox)
    {
      decimal val = Math.Round(decValue, decPlaces);
      if (decPlaces > 0)
      {
        string format = "0.";
        for (int i = 0; i < decPlaces; i++)
        {
          format += "0";
        }
        textBox.Text = val.ToString(format);
      }
      else
        textBox.Text = val.ToString();
    }

    /// <summary>
    /// Same rounding and formatting as the text-box overload, written to a Label instead.
    /// </summary>
    private void SetTextFromNumVal(decimal decValue, int decPlaces, Label label)
    {
      decimal val = Math.Round(decValue, decPlaces);
      if (decPlaces > 0)
      {
        string format = "0.";
        for (int i = 0; i < decPlaces; i++)
        {
          format += "0";
        }
        label.Text = val.ToString(format);
      }
      else
        label.Text = val.ToString();
    }


    /// <summary>
    /// Acts only when the part has implant interfaces and the current command is a
    /// FindInterfaceGeo_ScrewChannel. Otherwise mSelectedScrewChannel is left unchanged.
    /// </summary>
    private void SelectFirstScrewChannel()
    {
      if (mSelectedPart != null && mSelectedPart.Part != null && CommandHandler.GetInstance() != null)
      {
        if (mSelectedPart.Part.CountImplantInterfaces() > 0)
        {
          if (CommandHandler.GetInstance().CurrentCommand != null)
          {
            var channels = mSelectedPart.Part.GetImplantInterfaces();

            if (channels != null && channels.Length > 0)
            {

              FindInterfaceGeo_ScrewChannel command = CommandHandler.GetInstance().CurrentCommand as FindInterfaceGeo_ScrewChannel;
              if (command != null)
              {
                // The field and the command get the same first channel, so the panel and the
                // command agree on the selection.
                mSelectedScrewChannel = channels[0];
                command.SelectScrewChannel(channels[0]);
              }
            }
          }
        }
      }

    }

    /// <summary>
    /// Handler for direct events on currently selected screwchannel
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="obj"></param>
    public void mSelectedScrewChannel_ObjectAdded(object sender, object obj)
    {
      // Applies the default category first, so the channel's counts and the panel refresh below
      // see the categorised object.
      OnObjectAdded(obj);

      // The exact type is compared here, so a subclass of MillBoundary does not enable the plane
      // controls, although OnObjectAdded's "is" check would still categorise it.
      if (obj.GetType() == typeof(MillBoundary))
      {
        GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelPlanes, true);
        buttonPlanesPrev.Enabled = true;
        buttonPlanesNext.Enabled = true;
        if (mSelectedScrewChannel != null) labelPlanesCount.Text = mSelectedScrewChannel.PlaneCount.ToString();
      }

      // Same exact-type rule for corners: a match enables the corner controls and shows the
      // channel's CornerCount.
      if (obj.GetType() == typeof(ImplantInterfaceCorner))
      {
        GenericSettingsBasePanel.SetControlUserEditEnabled(CustomTableLayoutPanelCorners, true);
        buttonCornersPrev.Enabled = true;
        buttonCornersNext.Enabled = true;
        if (mSelectedScrewChannel != null) labelCornersCount.Text = mSelectedScrewChannel.CornerCount.ToString();
      }

      // The full refresh comes last, so the tab titles pick up the new plane or corner count.
      UpdatePanel();

    }


    public void mSelectedScrewChannel_ObjectRemoved(object sender, object obj)
    {
      // A removed plane or corner clears the matching detail view by passing null. UpdatePanel
      // then recounts.
      if (obj.GetType() == typeof(MillBoundary))
        UpdateFromSelectedPlaneBoundary(null);
      else if (obj.GetType() == typeof(ImplantInterfaceCorner))
        UpdateFromSelectedCorner(null);

      UpdatePanel();
    }

    /// <summary>
    /// Handler for events that occur in the current part
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="obj"></param>
    private void OnPartObjectAdded(object sender, object obj)
    {
      // Runs the same part-level refresh as in UpdatePanel for any added object, whatever its type
      // and whatever the current command is.
      labelContentChannelsCount.Text = mSelectedPart.Part.CountImplantInterfaces().ToString();
      buttonChannelsPrev.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);
      buttonChannelsNext.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);

      buttonChannelsAll.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);
      BuildChannelsAllItems();



    }

    private void OnPartObjectRemoved(object sender, object obj)
    {
      // Same part-level refresh as on additions, run after an object is removed from the part.
      labelContentChannelsCount.Text = mSelectedPart.Part.CountImplantInterfaces().ToString();
      buttonChannelsPrev.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);
      buttonChannelsNext.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);

      buttonChannelsAll.Enabled = (mSelectedPart.Part.CountImplantInterfaces() != 0);
      BuildChannelsAllItems();

    }

    private void BuildChannelsAllItems()
    {
      if (buttonChannelsAll == null) return;

      // The current mode is remembered before the items are cleared, so the same choice can be
      // restored after the rebuild.
      string lastModusIdentifier = buttonChannelsAll.GetCurrentModusIdentifier();
      buttonChannelsAll.ClearOptionItems();

      // The "all" item is added before the early returns below. If the part or its channels are
      // missing, the menu holds only this item and no mode is restored.
      buttonChannelsAll.AddOptionItem("all", MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_SelAll", "Select all"), mog.GetImage("Select_24"));

      List<string> uniqueNames = new List<string>();

      if (mSelectedPart == null || mSelectedPart.Part == null) return;

      ScrewChannel[] channels = mSelectedPart.Part.GetAllScrewChannels();
      if (channels == null || channels.Length == 0) return;

      List<ScrewChannel> filteredChannels = new List<ScrewChannel>();

      foreach (ScrewChannel channel in channels)
      {
        if (channel == null) continue;

        // Only channels of type Normal get their own item; every other channel type is left out.
        if (channel.Type != ScrewChannel.ChannelType.Normal) continue;

        filteredChannels.Add(channel);
      }

      foreach (ScrewChannel channel in filteredChannels)
      {
        if (channel == null) continue;

        // Concatenate NameHint with all AdditionalNameHints
        StringBuilder nameBuilder = new StringBuilder();
        // Names are joined with newlines, and empty additional names are skipped. For example,
        // NameHint "A" with extra names {"B", "", null} gives "A\nB". An empty NameHint with {"B"}
        // gives "B", because no leading separator is added.
        nameBuilder.Append(channel.NameHint);
        string[] additionalNames = channel.AdditionalNameHints;
        if (additionalNames != null)
        {
          foreach (string additionalName in additionalNames)
          {
            if (!string.IsNullOrEmpty(additionalName))
            {
              if (nameBuilder.Length > 0)
                nameBuilder.Append("\n");
              nameBuilder.Append(additionalName);
            }
          }
        }

        string buttonIdentifier = nameBuilder.ToString();

        // filter unknown types
        if (string.IsNullOrEmpty(buttonIdentifier)) continue;
        // filter identical names
        if (uniqueNames.Contains(buttonIdentifier)) continue;

        // uniqueNames makes two channels with the same combined name produce a single item. The
        // identifier doubles as the item's key and its visible label.
        uniqueNames.Add(buttonIdentifier);        
        buttonChannelsAll.AddOptionItem(buttonIdentifier, MultiLanguageUtil.TranslateStringID("General_Select", "Select") + " " + buttonIdentifier, mog.GetImage("Select_24"));
      }

      // If the remembered mode cannot be set among the rebuilt items, the menu falls back to
      // "all".
      if (!buttonChannelsAll.SetModeFromIdentifier(lastModusIdentifier))
        buttonChannelsAll.SetModeFromIdentifier("all");

    }



    Font RegularFont
    {
      get
      {
        // Fetched from ObjectCache on first access and kept in mRegularFont, so later reads reuse
        // the same Font.
        if (mRegularFont == null) mRegularFont = ObjectCache.GetFont("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        return mRegularFont;
      }
    }

    Font ItalFont
    {
      get
      {
        // Created lazily in the same way as RegularFont, with the italic style and stored in
        // mItalFont.
        if (mItalFont == null) mItalFont = ObjectCache.GetFont("Microsoft Sans Serif", 8.25f, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
        return mItalFont;
      }
    }
  }
  
}
