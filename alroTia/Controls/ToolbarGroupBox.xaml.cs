/*
 * Hosts one labelled toolbar group: it builds one CommandButtonToolbar per non-null row of a
 * ToolbarGroup, and, when the group uses an additional toolbar, moves second-level buttons into a
 * lazily created 'More' toolbar shown from the buttonMore drop-down. UpdateCommandButtonAssignment
 * is the central step: it strips every button from the rows and the More toolbar, then puts each
 * back by matching command names against the group definition and reading its current
 * IsSecondLevel. That step runs from CheckAssignments, which is deferred to Loaded and runs once.
 * It runs again whenever a button reports a user-extended change or a level reset, and those
 * changes are forwarded through UserExtendedChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Sylenix.Utils;
using zalviNor.Controls.UserControls;
using zalviNor.Interfaces;
using alroTia.UserInterface;
using zalviNor.Converter;
using alroTia.Resources.Utils;
using alroTia.Commands;
using Sylenix.AppBase;
using landaRex;
using fmInterfaceBase.Commands;
using Xceed.Wpf.Toolkit;
using Application = Sylenix.AppBase.Application;

namespace alroTia.Controls
{
  /// <summary>
  /// Interaction logic for ToolbarGroupBox.xaml
  /// </summary>
  public partial class ToolbarGroupBox : UserControl, IDestroyable
  {
    /// <summary>
    /// Source definition kept for the whole lifetime; rows, items and UseAdditionalToolbar are read
    /// again on every reassignment.
    /// </summary>
    private ToolbarGroup mToolbarGroup = null;
    /// <summary>
    /// One-shot guard so CheckAssignments, called from Loaded and from CheckHasVisibleElements,
    /// does its work only the first time.
    /// </summary>
    private bool mCheckedAssignments = false;
    /// <summary>
    /// Created only when the first second-level button needs a home, so it stays null for groups
    /// without such buttons or without an additional toolbar.
    /// </summary>
    private CommandButtonToolbar mMoreToolbar = null;
    /// <summary>
    /// Makes Destroy idempotent.
    /// </summary>
    private bool mIsDestroyed = false;

    #region Properties

    public bool ShowAdditionalElements { get; set; } = false;

    #endregion

    #region Events

    /// <summary>
    /// Raised with a button's command name and its user-extended flag, both when a single button
    /// reports a change and for every button when levels are reset.
    /// </summary>
    public delegate void UserExtendedChangedHandler(string commandName, bool userExtended);
    public event UserExtendedChangedHandler UserExtendedChanged;

    #endregion

    #region Constructors

    /// <summary>
    /// Buttons are created and placed at once, but CheckAssignments waits for Loaded.
    /// </summary>
    public ToolbarGroupBox(ToolbarGroup toolbarGroup)
    {
      InitializeComponent();
      mToolbarGroup = toolbarGroup;
      CreateToolbars(toolbarGroup);
      // Deferring to Loaded lets the More visibility, reassignment and base-command filtering run
      // once the control is loaded.
      Loaded += OnLoaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      CheckAssignments();
      // Subscribed only after loading; Destroy removes it again.
      PreviewMouseDown += OnPreviewMouseDown;
    }

    // closes an opened 'More' drop down
    private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      if (buttonMore == null)
      {
        return;
      }

      // Counts as outside the More toolbar when the toolbar was never created.
      var isInMoreToolbar = mMoreToolbar?.IsMouseOver ?? false;
      // Only a press on the More button itself while its drop-down is open, and not inside the
      // drop-down content, closes it; marking the preview event handled stops the press from being
      // routed on to handlers further down.
      if (buttonMore.IsOpen && buttonMore.IsMouseOver && isInMoreToolbar == false)
      {
        // close 'More' drop down

        buttonMore.CloseDropDown_FromExternal();
        e.Handled = true;
      }
    }

    #endregion 

    #region Methods

    /// <summary>
    /// Order matters: placement by level runs first, then base commands are removed from the placed
    /// toolbars. Later reassignments collect buttons only from current Items, so removed buttons
    /// stay out.
    /// </summary>
    public void CheckAssignments()
    {
      if (mCheckedAssignments == true)
      {
        return;
      }

      mCheckedAssignments = true;

      // With no additional toolbar the More button is collapsed, even though
      // UpdateCommandButtonAssignment still places it in the last row.
      buttonMore.Visibility = mToolbarGroup.UseAdditionalToolbar ? Visibility.Visible : Visibility.Collapsed;

      UpdateCommandButtonAssignment();

      if (toolbarStackPanel == null)
      {
        return;
      }

      var cmdManager = Globals.GetInstance()?.GetCommandContext();
      // The setting is read on each call; a missing application, settings object or value counts
      // as false, so base commands are hidden by default.
      var showBaseCmdsInToolbars = (bool?)(Application.Instance?.AppSettings?.GetValue("baseCmdsInToolbars")) ?? false;
      if (showBaseCmdsInToolbars == false)
      {
        foreach (var cc in toolbarStackPanel.Children)
        {
          var cmdButtonToolbar = cc as CommandButtonToolbar;
          if (cmdButtonToolbar == null)
          {
            continue;
          }

          var cmdButtonList = GetCommandButtons(cmdButtonToolbar);
          if (cmdButtonList == null)
          {
            continue;
          }

          // Iterates a copied list, so removing the button from cmdButtonToolbar.Items inside the
          // loop does not disturb the enumeration.
          foreach (var cb in cmdButtonList)
          {
            if (cb == null)
            {
              continue;
            }

            var cmdType = ((cb.Command as AppCommand)?.CmdEntry)?.CmdType;
            if (cmdType == null)
            {
              continue;
            }

            var isBaseCommand = IsBaseCommand(cmdType);
            if (isBaseCommand == true)
            {
              cmdButtonToolbar.Items.Remove(cb);
            }
          }
        }

        // The More toolbar is not a child of toolbarStackPanel, so it is filtered separately with
        // the same rule.
        if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
        {
          var cmdButtonList = GetCommandButtons(mMoreToolbar);
          if (cmdButtonList != null)
          {
            foreach (var cb in cmdButtonList)
            {
              if (cb == null)
              {
                continue;
              }

              var cmdType = ((cb.Command as AppCommand)?.CmdEntry)?.CmdType;
              if (cmdType == null)
              {
                continue;
              }

              var isBaseCommand = IsBaseCommand(cmdType);
              if (isBaseCommand == true)
              {
                mMoreToolbar.Items.Remove(cb);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Treats a command type as a base command when CommonUtil.IsFromBaseType reports it as coming
    /// from Delete or from Move; every other type is not a base command.
    /// </summary>
    private bool IsBaseCommand(Type type)
    {
      if (CommonUtil.IsFromBaseType(typeof(Delete), type) == true)
      {
        return true;
      }

      if (CommonUtil.IsFromBaseType(typeof(Move), type) == true)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Answers per button with the same rule CheckAssignments applies: shown when the setting is
    /// on, or when the button has no AppCommand type to test, otherwise only if the type is not a
    /// base command.
    /// </summary>
    public bool CanBaseCmdBeShown(CommandButton cmdButton)
    {
      var showBaseCmdsInToolbars = (bool?)(Application.Instance?.AppSettings?.GetValue("baseCmdsInToolbars")) ?? false;
      if (showBaseCmdsInToolbars == true)
      {
        return true;
      }

      var cmdType = ((cmdButton?.Command as AppCommand)?.CmdEntry)?.CmdType;
      if (cmdType == null)
      {
        return true;
      }

      return IsBaseCommand(cmdType) == false;
    }

    public void ShowSeparator(bool show)
    {
      if (separator != null)
      {
        separator.Visibility = show == true ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Called from the constructor before loading; a null group leaves the control with its XAML
    /// content only and skips CheckHasAdditionalElements as well.
    /// </summary>
    private void CreateToolbars(ToolbarGroup toolbarGroup)
    {
      if (toolbarGroup == null)
      {
        return;
      }

      // The label text is bound through a LocString built from the group's label rather than
      // assigned as a fixed string.
      label.SetLanguageBinding(TextBlock.TextProperty, new LocString(toolbarGroup.Label)); 

      // create every row 

      if (toolbarStackPanel != null)
      {
        if (toolbarGroup.Rows != null)
        {
          int rowCount = 0;
          foreach (var toolbarRow in toolbarGroup.Rows)
          {
            if (toolbarRow == null)
            {
              continue;
            }

            rowCount++;

            // Each non-null row gets its own toolbar, so children of toolbarStackPanel line up
            // one-to-one with non-null rows, which UpdateCommandButtonAssignment relies on when it
            // indexes Children by count.
            var toolbar = new CommandButtonToolbar()
            {
              Style = TryFindResource("groupToolbarStyle") as Style,
            };

            if (toolbarRow.Items != null)
            {
              foreach (var toolbarItem in toolbarRow.Items)
              {
                if (toolbarItem == null)
                {
                  continue;
                }

                // Hidden items never get a button, and UpdateCommandButtonAssignment skips them
                // too, so they stay absent on every rebuild.
                if (toolbarItem.Hidden == true)
                {
                  continue;
                }

                InsertCommandButton(toolbar, toolbarItem);
              }
            }

            // rowCount counts only non-null rows. When it reaches the number of non-null rows, the
            // More button is moved into this row's toolbar after its command buttons.
            if (rowCount == toolbarGroup.Rows.Count(r => r != null))
            {
              // this is the last row, insert 'more button'
              InsertMoreButton(toolbar);
            }

            toolbarStackPanel.Children.Add(toolbar);
          }
        }
      }

      // Sets the initial enabled state of the More button from whatever ended up in the More
      // toolbar.
      CheckHasAdditionalElements();
    }

    /// <summary>
    /// Copies the item's settings into a new button; ImageSrc is set only when non-empty so the
    /// button keeps its own default otherwise.
    /// </summary>
    private void InsertCommandButton(CommandButtonToolbar toolbar, ToolbarItem item)
    {
      var cmdButton = new CommandButton()
      {
        Style = TryFindResource("CircleGroupButtonStyle") as Style,
        CommandName = item.CommandName,
        CheckCanBeShown = item.CheckCanBeShown,
        CheckDynamicVisuals = item.CheckDynamicVisuals,
        Extended = item.Extended,
        UserExtended = item.UserExtended,
      };

      if (string.IsNullOrEmpty(item.ImageSrc) == false)
      {
        cmdButton.ImageSrc = item.ImageSrc;
      }

      // InitMode is cleared only after the initial properties, including UserExtended, have been
      // assigned.
      cmdButton.InitMode = false;

      if (mToolbarGroup.UseAdditionalToolbar == true)
      {
        // The level context menu is built only for groups that use an additional toolbar, the only
        // case where a button can be moved into More.
        cmdButton.InitLevelContextMenu();
      }

      cmdButton.UserExtendedChanged += OnUserExtendedChanged;
      cmdButton.ResetLevels += OnResetLevels;

      // IsSecondLevel is read after the button is set up, and decides whether it goes to the More
      // toolbar or stays in the row passed in.
      if (mToolbarGroup.UseAdditionalToolbar == true && cmdButton.IsSecondLevel == true)
      {
        if (mMoreToolbar == null)
        {
          mMoreToolbar = new CommandButtonToolbar()
          {
            Style = TryFindResource("groupToolbarStyle") as Style,
            Background = TryFindResource("ThemeAppBackgroundBrush") as Brush,
          };
        }

        mMoreToolbar.Items.Add(cmdButton);
      }
      else
      {
        toolbar.Items.Add(cmdButton);
      }
    }

    /// <summary>
    /// A WPF element can have only one logical parent, so buttonMore is taken out of toolbarGrid,
    /// where the XAML declares it, before it is added to the row toolbar.
    /// </summary>
    private void InsertMoreButton(CommandButtonToolbar toolbar)
    {
      if (toolbar != null)
      {
        toolbarGrid.Children.Remove(buttonMore);
        toolbar.Items.Add(buttonMore);
      }
    }

    /// <summary>
    /// Returns a new list holding only CommandButton items, skipping other items such as
    /// buttonMore; callers may change the toolbar's Items while walking this copy.
    /// </summary>
    private List<CommandButton> GetCommandButtons(CommandButtonToolbar toolbar)
    {
      var retList = new List<CommandButton>(toolbar.Items.Count);

      if (toolbar != null)
      {
        foreach (var item in toolbar.Items)
        {
          var cmdButton = item as CommandButton;
          if (cmdButton != null)
          {
            retList.Add(cmdButton);
          }
        }
      }

      return retList;
    }

    /// <summary>
    /// Searches the row toolbars in order, then the More toolbar, and returns the first button
    /// whose CommandName matches; null or empty names and names with no match give null.
    /// </summary>
    public CommandButton TryFindButton(string commandName)
    {
      if (string.IsNullOrEmpty(commandName) == true)
      {
        return null;
      }

      if (toolbarStackPanel != null)
      {
        foreach(var uiElement in toolbarStackPanel.Children)
        {
          var toolbar = uiElement as CommandButtonToolbar;
          if (toolbar == null)
          {
            continue;
          }

          var cmdButtonList = GetCommandButtons(toolbar);
          if (cmdButtonList == null)
          {
            continue;
          }

          foreach(var cmdButton in cmdButtonList)
          {
            if (cmdButton == null)
            {
              continue;
            }

            if (cmdButton.CommandName == commandName)
            {
              return cmdButton;
            }
          }
        }
      }

      if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
      {
        var cmdButtonList = GetCommandButtons(mMoreToolbar);
        if (cmdButtonList != null)
        {
          foreach (var cmdButton in cmdButtonList)
          {
            if (cmdButton == null)
            {
              continue;
            }

            if (cmdButton.CommandName == commandName)
            {
              return cmdButton;
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Collects row buttons first and then More buttons; base-command buttons already removed by
    /// CheckAssignments are not included.
    /// </summary>
    public List<CommandButton> GetAllButtons()
    {
      var retList = new List<CommandButton>();

      if (toolbarStackPanel != null)
      {
        foreach (var uiElement in toolbarStackPanel.Children)
        {
          var toolbar = uiElement as CommandButtonToolbar;
          if (toolbar == null)
          {
            continue;
          }

          var cmdButtonList = GetCommandButtons(toolbar);
          if (cmdButtonList == null)
          {
            continue;
          }

          retList.AddRange(cmdButtonList);
        }
      }

      if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
      {
        var cmdButtonList = GetCommandButtons(mMoreToolbar);
        if (cmdButtonList != null)
        {
          retList.AddRange(cmdButtonList);
        }
      }

      return retList;
    }

    #endregion

    #region Static methods

    /// <summary>
    /// Builds a standalone, read-only layout from the same definition without an instance: fixed 40
    /// by 40 buttons with no text, no More button, no level menus and no event subscriptions,
    /// wrapped in a Grid holding a vertical StackPanel.
    /// </summary>
    public static FrameworkElement CreateBasicToolbars(ToolbarGroup toolbarGroup)
    {
      if (toolbarGroup == null)
      {
        return null;
      }

      Grid gridMain = new Grid()
      {
        Margin = new Thickness(0),
        HorizontalAlignment = HorizontalAlignment.Stretch,
        VerticalAlignment = VerticalAlignment.Stretch,
      };
      StackPanel stackMain = new StackPanel()
      {
        Orientation = Orientation.Vertical,
        Margin = new Thickness(0),
        HorizontalAlignment = HorizontalAlignment.Stretch,
        VerticalAlignment = VerticalAlignment.Stretch,
      };
      gridMain.Children.Add(stackMain);

      // Unlike the instance path, the button style here comes from Globals rather than this
      // control's resources.
      foreach (var toolbarRow in toolbarGroup.Rows)
      {
        if (toolbarRow == null)
        {
          continue;
        }

        var toolbar = new CommandButtonToolbar()
        {
          HorizontalAlignment = HorizontalAlignment.Left,
          VerticalAlignment = VerticalAlignment.Center,
          Margin = new Thickness(0),
          Orientation = Orientation.Horizontal,
          IsFixed = true,
          ButtonTextVisible = false,
        };

        if (toolbarRow.Items != null)
        {
          foreach (var toolbarItem in toolbarRow.Items)
          {
            if (toolbarItem == null)
            {
              continue;
            }

            if (toolbarItem.Hidden == true)
            {
              continue;
            }

            var cmdButton = new CommandButton()
            {
              Style = Globals.GetInstance().GetResource("BorderHoverButtonStyle") as Style,
              Margin = new Thickness(5),
              Width = 40,
              Height = 40,
              ImageWidth = 32,
              ImageHeight = 32,
              CommandName = toolbarItem.CommandName,
              CheckCanBeShown = toolbarItem.CheckCanBeShown,
              CheckDynamicVisuals = toolbarItem.CheckDynamicVisuals,
            };

            if (string.IsNullOrEmpty(toolbarItem.ImageSrc) == false)
            {
              cmdButton.ImageSrc = toolbarItem.ImageSrc;
            }

            toolbar.Items.Add(cmdButton);
          }
        }
        
        stackMain.Children.Add(toolbar);
      }

      return gridMain;
    }

    /// <summary>
    /// Runs CheckAssignments first so base commands are already removed before visibility is
    /// measured.
    /// </summary>
    public bool CheckHasVisibleElements()
    {
      CheckAssignments();

      if (toolbarStackPanel == null)
      {
        return false;
      }

      bool retVal = false;
      foreach (var uiElement in toolbarStackPanel.Children)
      {
        var toolbar = uiElement as CommandButtonToolbar;
        if (toolbar == null)
        {
          continue;
        }

        // Each toolbar recomputes HasVisibleElements before it is read.
        toolbar.CheckHasVisibleElements();
        if (toolbar.HasVisibleElements == true)
        {
          retVal = true;
        }
      }

      var hasMoreCommands = false;
      if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
      {
        mMoreToolbar.CheckHasVisibleElements();
        if (mMoreToolbar.HasVisibleElements == true)
        {
          // return true so this control will be shown
          retVal = true;
        }

        hasMoreCommands = mMoreToolbar.HasVisibleElements;
      }

      // This overrides the enabled state set by CheckHasAdditionalElements: More is enabled only
      // if its toolbar has a visible button.
      if (buttonMore != null)
      {
        buttonMore.IsEnabled = hasMoreCommands;
      }
      
      return retVal;
    }

    /// <summary>
    /// Enables More when at least one button in the More toolbar is second-level; with no
    /// additional toolbar or no More toolbar it is disabled.
    /// </summary>
    public void CheckHasAdditionalElements()
    {
      // do not show more button if all commands have been shown before within the toolbars
      var enable = false;
      if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
      {
        var cmdButtonList = GetCommandButtons(mMoreToolbar);
        if (cmdButtonList != null)
        {
          foreach (var cb in cmdButtonList)
          {
            if (cb == null)
            {
              continue;
            }

            if (cb.IsSecondLevel == true)
            {
              enable = true;
              break;
            }
          }
        }
      }

      buttonMore.IsEnabled = enable;
    }

    /// <summary>
    /// Forces a visual refresh of every button, rows and More alike, by turning
    /// AlwaysCheckVisualContent on only for the duration of each CheckVisuals call.
    /// </summary>
    private void OnMore_Opened(object sender, RoutedEventArgs e)
    {
      var list = GetAllButtons();
      if (list != null)
      {
        foreach(var cb in list)
        {
          if (cb == null)
          {
            continue;
          }

          cb.AlwaysCheckVisualContent = true;
          cb.CheckVisuals();
          cb.AlwaysCheckVisualContent = false;
        }
      }
    }

    /// <summary>
    /// The drop-down content is attached on click rather than in XAML; an empty More toolbar leaves
    /// the drop-down with no content.
    /// </summary>
    private void OnMore_Click(object sender, RoutedEventArgs e)
    {
      // delay showing up tool bar to drop down button until drop down content is set
      var btn = sender as DropDownButton;

      if (mMoreToolbar != null && mMoreToolbar.Items.Count == 0)
      {
        btn.DropDownContent = null;
      }
      else
      {
        btn.DropDownContent = mMoreToolbar;
        btn.DropDownPlacement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
      }
    }

    /// <summary>
    /// Forwards the change to subscribers first, then re-sorts all buttons so one that changed
    /// level moves between its row and the More toolbar.
    /// </summary>
    private void OnUserExtendedChanged(object sender, bool userExtended)
    {
      var cmdButton = sender as CommandButton;
      UserExtendedChanged?.Invoke(cmdButton.CommandName, userExtended);

      UpdateCommandButtonAssignment();
    }

    /// <summary>
    /// Reports each button's Extended value as its user-extended state to subscribers, then
    /// reassigns buttons and rebuilds each button's level context menu to match the new placement.
    /// </summary>
    private void OnResetLevels(object sender)
    {
      var allButtons = new List<CommandButton>();

      if (toolbarStackPanel != null)
      {
        foreach (CommandButtonToolbar toolbar in toolbarStackPanel.Children)
        {
          if (toolbar == null)
          {
            continue;
          }

          var cmdButtonList = GetCommandButtons(toolbar);
          if (cmdButtonList == null)
          {
            continue;
          }

          foreach (var cmdButton in cmdButtonList)
          {
            if (cmdButton == null)
            {
              continue;
            }

            allButtons.Add(cmdButton);
          }
        }
      }

      if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
      {
        var cmdButtonList = GetCommandButtons(mMoreToolbar);
        if (cmdButtonList != null)
        {
          foreach (var cmdButton in cmdButtonList)
          {
            if (cmdButton == null)
            {
              continue;
            }

            allButtons.Add(cmdButton);
          }
        }
      }

      foreach (var cb in allButtons)
      {
        UserExtendedChanged?.Invoke(cb.CommandName, cb.Extended);
      }

      UpdateCommandButtonAssignment();

      foreach (var cb in allButtons)
      {
        cb.UpdateLevelContextMenu();
      }
    }

    /// <summary>
    /// Rebuilds placement from scratch: every row and the More toolbar are emptied, then the group
    /// definition is walked again and each non-hidden item takes the first collected button with
    /// the same CommandName.
    /// </summary>
    private void UpdateCommandButtonAssignment()
    {
      // store the command buttons temporarily
      var allButtons = new List<CommandButton>();

      if (toolbarStackPanel != null)
      {
        foreach (CommandButtonToolbar uiElement in toolbarStackPanel.Children)
        {
          if (uiElement == null)
          {
            continue;
          }

          var cmdButtonList = GetCommandButtons(uiElement);
          if (cmdButtonList != null)
          {
            foreach (var cmdButton in cmdButtonList)
            {
              if (cmdButton == null)
              {
                continue;
              }

              allButtons.Add(cmdButton);
            }
          }

          // Clearing also removes buttonMore from the row that held it; it is added back to the
          // last row at the end.
          uiElement.Items.Clear();
        }
      }

      if (mToolbarGroup.UseAdditionalToolbar == true && mMoreToolbar != null)
      {
        var cmdButtonList = GetCommandButtons(mMoreToolbar);
        if (cmdButtonList != null)
        {
          foreach (var cmdButton in cmdButtonList)
          {
            if (cmdButton == null)
            {
              continue;
            }

            allButtons.Add(cmdButton);
          }
        }

        mMoreToolbar.Items.Clear();
      }

      // count tracks the index into toolbarStackPanel.Children and advances only for non-null
      // rows. For Rows r1, null, r2, r1 uses Children[0] and r2 uses Children[1].
      var count = 0;
      if (toolbarStackPanel != null)
      {
        if (mToolbarGroup.Rows != null)
        {
          CommandButtonToolbar lastRow = null;
          foreach (var toolbarRow in mToolbarGroup.Rows)
          {
            if (toolbarRow == null)
            {
              continue;
            }

            var toolbar = toolbarStackPanel.Children[count] as CommandButtonToolbar;
            if (toolbar == null)
            {
              count++;
              continue;
            }

            lastRow = toolbar;
            if (toolbarRow.Items != null)
            {
              foreach (var toolbarItem in toolbarRow.Items)
              {
                if (toolbarItem == null)
                {
                  continue;
                }

                if (toolbarItem.Hidden == true)
                {
                  continue;
                }

                // find instance
                CommandButton instance = null;
                foreach (var button in allButtons)
                {
                  if (button.CommandName == toolbarItem.CommandName)
                  {
                    instance = button;
                    break;
                  }
                }

                // Items without a matching collected button, such as base commands removed
                // earlier, are skipped and stay out of the rebuilt toolbars.
                if (instance != null)
                {
                  // UserExtended is re-applied from the definition item while InitMode is true,
                  // the same flag InsertCommandButton clears after the initial setup.
                  instance.InitMode = true;
                  instance.UserExtended = toolbarItem.UserExtended;
                  instance.InitMode = false;

                  if (mToolbarGroup.UseAdditionalToolbar == true && instance.IsSecondLevel == true)
                  {
                    if (mMoreToolbar == null)
                    {
                      mMoreToolbar = new CommandButtonToolbar()
                      {
                        Style = TryFindResource("groupToolbarStyle") as Style,
                        Background = TryFindResource("ThemeAppBackgroundBrush") as Brush,
                      };
                    }

                    mMoreToolbar.Items.Add(instance);
                  }
                  else
                  {
                    toolbar.Items.Add(instance);
                  }
                }
              }
            }

            count++;
          }

          // lastRow is the last row whose toolbar was found, so the More button ends up after that
          // row's buttons, as in CreateToolbars.
          if (lastRow != null)
          {
            // add more button to tool bar
            lastRow.Items.Add(buttonMore);
          }
        }
      }

      // Re-evaluates the More button's enabled state after buttons may have moved in or out of the
      // More toolbar.
      CheckHasAdditionalElements();
    }

    /// <summary>
    /// Undoes the subscriptions made in the constructor, OnLoaded and InsertCommandButton; later
    /// calls return at once.
    /// </summary>
    public void Destroy()
    {
      if (mIsDestroyed == true)
      {
        return;
      }

      mIsDestroyed = true;

      Loaded -= OnLoaded;
      PreviewMouseDown -= OnPreviewMouseDown;

      if (toolbarStackPanel != null)
      {
        foreach (CommandButtonToolbar uiElement in toolbarStackPanel.Children)
        {
          if (uiElement == null)
          {
            continue;
          }

          var cmdButtonList = GetCommandButtons(uiElement);
          if (cmdButtonList != null)
          {
            foreach (var cmdButton in cmdButtonList)
            {
              if (cmdButton == null)
              {
                continue;
              }

              cmdButton.UserExtendedChanged -= OnUserExtendedChanged;
              cmdButton.ResetLevels -= OnResetLevels;
            }
          }
        }
      }

      // Handled even when the group does not use an additional toolbar, since a More toolbar that
      // exists was only filled with subscribed buttons.
      if (mMoreToolbar != null)
      {
        var cmdButtonList = GetCommandButtons(mMoreToolbar);
        if (cmdButtonList != null)
        {
          foreach (var cmdButton in cmdButtonList)
          {
            if (cmdButton == null)
            {
              continue;
            }

            cmdButton.UserExtendedChanged -= OnUserExtendedChanged;
            cmdButton.ResetLevels -= OnResetLevels;
          }
        }
      }

      // Walks the invocation list and removes each handler, leaving UserExtendedChanged with no
      // subscribers.
      if (UserExtendedChanged != null)
      {
        var invocationList = UserExtendedChanged.GetInvocationList();
        foreach (var i in invocationList)
        {
          UserExtendedChanged -= (UserExtendedChangedHandler)i;
        }
      }
    }

    #endregion
  }
}
