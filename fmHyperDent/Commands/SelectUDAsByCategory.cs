using System;
using System.Collections.Generic;
using System.Text;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Utils;
using Sylenix.Dental;

namespace fmHyperDent.Commands
{
  /// <summary>
  /// This command selects all preplines from the selection parts, based on
  /// user-defined category values
  /// </summary>
  public sealed class SelectUDAsByCategory : Command
  {
    /// <summary>
    /// Hold label
    /// </summary>
    private static LocString mLabel;

    /// <summary>
    /// Holds the generic data dialog
    /// </summary>
    private GenericDataDialog dlg;

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectUDAsByCategory"/> class.
    /// </summary>
    public SelectUDAsByCategory()
    {
      commandMessage.UpdateImmediately = false;
      commandMessage.MessageType = CommandMessage.MessageTypeEnum.ToolTip;
    }

    /// <summary>
    /// Returns a button label as LocString for current command.
    /// </summary>
    /// <param name="cc"> The command context </param>
    /// <returns>
    /// LocString list with translated current command label.
    /// </returns>
    public static LocString GetLabel(CommandContext cc)
    {
      if (mLabel == null)
      {
        mLabel = new LocString("Menu_Part_SelectUDAsByCategory", "Select user-defined areas by category");
      }
      return mLabel;
    }

    /// <summary>
    /// Gets the name of the icon thats presented on the button in the UI.
    /// </summary>
    /// <param name="cc"> The command context </param>
    /// <returns>Icon name</returns>
    public static string GetIconName(CommandContext cc) => "SelectUDAsByCategory";

    /// <summary>
    /// This command can be executed if the selected parts or prep lines hold
    /// at least one user-defined prep line.
    /// </summary>
    /// <param name="cc">The current command context.</param>
    /// <returns>Returns true if a user-defined prep line was found
    /// </returns>
    public static bool CanBeExecuted(CommandContext cc)
    {
      if (cc == null)
        return false;

      // Parts are checked first; any user-defined prep line on a free selected part is enough to
      // enable the command.
      List<NestedPart> nestedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

      if (nestedParts != null)
      {
        foreach (NestedPart part in nestedParts)
        {
          PrepLine[] pls = part?.Part?.GetPrepLines();
          if (pls is null)
          {
            continue;
          }

          foreach (PrepLine pl in pls)
          {
            if (pl == null)
              continue;

            if (pl.Type == PrepLineType.UserDefined)
              return true;
          }
        }
      }

      // A selected prep line enables the command only if it is user-defined itself, although
      // Execute collects every user-defined line of its part.
      List<PrepLine> prepLines = cc.AtLeastOneFreeObjectSelected<PrepLine>();
      if (prepLines != null)
      {
        foreach (PrepLine pl in prepLines)
        {
          if (pl is null)
          {
            continue;
          }

          if (pl.Type == PrepLineType.UserDefined)
            return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Before the command is executed check if it is possible to execute the current command
    /// </summary>
    /// <param name="cc">Command context containing most important Singelton classes</param>
    /// <returns>True if CanBeExecuted</returns>
    public override bool PreExecute(CommandContext cc)
    {
      if (!SelectUDAsByCategory.CanBeExecuted(cc))
        return false;

      return true;
    }

    /// <summary>
    /// Is called after Execute() has executed
    /// </summary>
    /// <param name="cc">All singleton references</param>
    public override void PostExecute(CommandContext cc)
    {
    }

    /// <summary>
    /// Holds the "select all" string
    /// </summary>
    private string SelectAll
    {
      get => MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_SelAll", "Select all");
    }

    /// <summary>
    /// Responds to listbox double-click events
    /// </summary>
    /// <param name="sender">The sending listbox</param>
    /// <param name="e">The mouse event </param>
    private void OnListBoxOptions_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // A double-click on empty space leaves no item selected, so the dialog stays open; otherwise
      // the double-click confirms like the OK button.
      if ((sender as System.Windows.Forms.ListBox).SelectedIndex == -1) return;
      dlg.DialogResult = System.Windows.Forms.DialogResult.OK;
      dlg.Close();
    }

    /// <summary>
    /// Executes the command. This method is executed after the user has clicked on the command button in the UI.
    /// </summary>
    /// <param name="cc">Command context containing most important Singelton classes</param>
    /// <returns>True if executed successfully</returns>
    public override bool Execute(CommandContext cc)
    {
      if (cc == null || cc.Selection == null)
      {
        this.FireCommandEnded();
        return false;
      }

      // The caller's DisableChanges flag is kept so the finally block can restore it after it is
      // cleared for the dialog.
      bool disableChanges = cc.Selection.DisableChanges;

      try
      {
        List<PrepLine> foundpli = new List<PrepLine>();

        List<NestedPart> nestedParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

        if (nestedParts != null && nestedParts.Count > 0)
        {
          foreach (NestedPart part in nestedParts)
          {
            PrepLine[] pls = part?.Part?.GetPrepLines();
            if (pls is null)
            {
              continue;
            }

            foreach (PrepLine pl in pls)
            {
              if (pl is null)
              {
                continue;
              }

              if (pl.Type == PrepLineType.UserDefined)
              {
                // Lines are collected once each, since a part and one of its lines may both be
                // selected.
                if (!foundpli.Contains(pl))
                  foundpli.Add(pl);
              }
            }
          }
        }

        List<PrepLine> lines = cc.AtLeastOneFreeObjectSelected<PrepLine>();
        if (lines != null && lines.Count > 0)
        {
          foreach (PrepLine line in lines)
          {
            // For a selected prep line all user-defined lines of its part are collected, not just
            // the selected one.
            PrepLine[] pls = line?.Part?.GetPrepLines();
            if (pls is null)
            {
              continue;
            }

            foreach (PrepLine pl in pls)
            {
              if (pl is null)
              {
                continue;
              }

              if (pl.Type == PrepLineType.UserDefined)
              {
                if (!foundpli.Contains(pl))
                  foundpli.Add(pl);
              }
            }
          }
        }

        // Changes are allowed while the dialog is open; both flags are put back in the finally
        // block whether or not the user confirms.
        cc.Selection.DisableChanges = false;
        cc.Selection.EnableSelectionChangedEvent = false;

        using (dlg =
          new GenericDataDialog(GetLabel(cc).GetString(), true, true))
        {
          dlg.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;

          CategoryMappingSet catmaps = new CategoryMappingSet();
          // With category mappings defined, the list shows the mapping objects; otherwise it shows
          // the raw category numbers found on the collected lines. Entry 0 is always the "Select
          // all" string.
          bool haveCatMaps = catmaps.HasMapping(CategoryMappingType.UserDefined) || catmaps.HasMapping(CategoryMappingType.BridgeBlock);
          CategoryMapping[] udamappings = catmaps.GetAll(CategoryMappingType.UserDefined);
          CategoryMapping[] bbmappings = catmaps.GetAll(CategoryMappingType.BridgeBlock);

          List<int> addedCategories = new List<int>();

          List<object> comboList = new List<object>();
          comboList.Add(SelectAll);

          if (haveCatMaps)
          {
            if (udamappings != null)
            {
              foreach (CategoryMapping cm in udamappings)
              {
                if (cm == null)
                  continue;

                // The category number is recorded here but mappings are added to the list even
                // when their number repeats, so a number can appear more than once.
                if (!addedCategories.Contains(cm.Number))
                {
                  addedCategories.Add(cm.Number);
                }

                comboList.Add(cm);
              }
            }

            if (bbmappings != null)
            {
              foreach (CategoryMapping cm in bbmappings)
              {
                if (cm == null)
                  continue;

                if (!addedCategories.Contains(cm.Number))
                {
                  addedCategories.Add(cm.Number);
                }

                comboList.Add(cm);
              }
            }
          }
          else
          {
            foreach (PrepLine pli in foundpli)
            {
              if (pli == null)
                continue;

              if (addedCategories.Contains(pli.Category))
                continue;

              addedCategories.Add(pli.Category);
              comboList.Add(pli.Category);
            }
          }

          System.Windows.Forms.ListBox lboxUDA =
            (System.Windows.Forms.ListBox)(dlg.DataPanel.CreateDataRow(String.Empty, String.Empty,
            typeof(System.Windows.Forms.ListBox), comboList.ToArray(), fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight * 4, true, true));
          // Preselecting "Select all" means pressing OK without choosing selects every collected
          // line.
          lboxUDA.SelectedIndex = 0;
          lboxUDA.MouseDoubleClick += OnListBoxOptions_MouseDoubleClick;
          dlg.DataPanel.ControlWithInitFocus = lboxUDA;

          if (dlg.ShowDialog(Globals.GetApplicationForm()) == System.Windows.Forms.DialogResult.OK)
          {
            object objSel = lboxUDA.SelectedItem;

            if (objSel != null)
            {
              // The previous selection is replaced, not extended, once the user confirms.
              cc.Selection.Clear();

              bool selectAll = false;

              if (objSel is string s)
              {
                selectAll = s == this.SelectAll;
              }

              // A string other than the "Select all" text falls back to category 1.
              int selectedCategory = 1;
              if (objSel is CategoryMapping cm)
              {
                selectedCategory = cm.Number;
              }
              else if (objSel is int i)
              {
                selectedCategory = i;
              }

              foreach (PrepLine pli in foundpli)
              {
                if (!selectAll)
                {
                  if (pli.Category != selectedCategory)
                  {
                    continue;
                  }
                }

                cc.Selection.Add(pli);
              }
            }
          }

          // The handler is detached before the dialog is disposed so the dialog field is not used
          // by a later event.
          lboxUDA.MouseDoubleClick -= OnListBoxOptions_MouseDoubleClick;
        }
      }
      catch (Exception err)
      {
        // The event flag is reset here as well as in finally so listeners are active again before
        // the error box is shown.
        cc.Selection.EnableSelectionChangedEvent = true;
        LocString msgLabel = new LocString("Msg_Title_Error", "Error");
        fmInterfaceBase.Globals.ShowMessageBox(err.Message,
            new object[] { msgLabel.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
        FireCommandEnded();
        return false;
      }
      finally
      {
        cc.Selection.EnableSelectionChangedEvent = true;
        cc.Selection.DisableChanges = disableChanges;
      }

      FireCommandEnded();
      return true;
    }
  }
}
