/*
 * Makes a drop-down button that can act as a shortcut for one of its menu entries. After the first
 * layout pass it finds the CommandButtons in its drop-down content and makes the first one active.
 * It also listens for each entry's AppCommand to run, and the button that ran last becomes the
 * active one. Clicking the main button then runs the active command instead of opening the menu,
 * and the button shows the active entry's image. With touch enabled or UseActiveButton off, it
 * behaves as a normal drop-down button.
 */
using Sylenix.Dental;
using Sylenix.AppBase;
using alroTia.Commands;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using Sylenix.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using Sylenix.Dental.UndoRedo;
using Sylenix.Utils.UndoRedo;
using zalviNor.Image;

namespace alroTia.Controls
{
  /// <summary>
  /// Drop down button that shows and executes the last used command button
  /// </summary>
  public class DropDownToolbar : DropDownButton
  {
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public DropDownToolbar()
    {
      this.Loaded += OnLoaded;
    }

    /// <summary>
    /// Wait for loaded until command buttons will handled
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      this.Loaded -= OnLoaded;
      
      // In touch mode or with the feature off, no buttons are collected. CommandButtons stays
      // null, so OnCommandExecuted returns early.
      if (IsTouchSupport || !UseActiveButton)
        return;

      EventHandler OnLayoutUpdated = null;
      // The handler removes itself at its first run, so the content is searched once. This happens
      // after a layout pass, when the drop-down content's visual tree can be walked.
      OnLayoutUpdated = (ds, de) =>
      {
        this.LayoutUpdated -= OnLayoutUpdated;

        CommandButtons = VisualUtil.FindChildren<CommandButton>(DropDownContent as DependencyObject);
        if (CommandButtons != null)
        {
          foreach (CommandButton btn in CommandButtons)
          {
            if (btn != null)
            {
              // Only the first button found becomes active at the start. Later buttons only take
              // over when their command runs.
              if (ActiveButton == null)
                ActiveButton = btn;

              AppCommand target = btn.Command as AppCommand;
              // Only commands that are AppCommands can report execution, so other buttons never
              // become active through use.
              if (target != null)
                target.CommandWasExecuted += OnCommandExecuted;
            }
          }
        }
      };

      this.LayoutUpdated += OnLayoutUpdated;
    }
    #endregion

    #region Button click event

    /// <summary>
    /// Called when the user has pressed the dropdown button to close the menu.
    /// </summary>
    protected override void OnClick()
    {
      if (!IsTouchSupport && UseActiveButton)
      {
        if (ActiveButton != null)
        {
          AppCommand cmd = ActiveButton.Command as AppCommand;
          // If the active command cannot run, the click does nothing, and the menu does not open
          // either.
          if ((cmd != null) && (cmd.CanExecute(null)))
          {
            cmd.Execute(null);

            // The image is refreshed after running only for buttons flagged CheckDynamicVisuals.
            if (ActiveButton.CheckDynamicVisuals)
              UpdateActiveImage();
          }
        }
      }
      else
      {
        base.OnClick();
      }
    }

    /// <summary>
    /// Update active button image
    /// </summary>
    public void UpdateActiveImage()
    {
      if (!UseActiveButton)
        return;

      AppCommand target = ActiveButton?.Command as AppCommand;
      if (target != null)
      {
        // CanExecute is called only for buttons flagged CheckDynamicVisuals, and its return value
        // is not used.
        if (ActiveButton?.CheckDynamicVisuals == true)
          target.CanExecute(null);
      }

      // The target is either the Content itself when it is an Image, or the first Image found
      // inside it.
      Image img = Content as Image;
      if (img == null)
        img = VisualUtil.FindChild<Image>(Content as DependencyObject);

      string imageSrc = ActiveButton?.ImageSrc; 
      // The active button's image source is copied to the drop-down button. Without an image
      // source or an Image, the old picture stays.
      if ((img != null) && (!String.IsNullOrEmpty(imageSrc)))
        img.Source = ImageHandler.GetImage(imageSrc);
    }
    #endregion
 
    #region Touch support

    /// <summary>
    /// Check if toch is enabled
    /// </summary>
    public bool IsTouchSupport
    {
      get
      {
        // A missing application instance, settings object or setting all count as no touch
        // support. A stored value must be a boxed bool.
        AppGlobals globals = Sylenix.AppBase.Application.Instance?.AppSettings;
        object touchEnabled = globals?.GetValue("enableTouchManipulation");         
        if (touchEnabled == null)
          return false;

        return (bool)touchEnabled;
      }
    }
    #endregion

    #region Command Executed Helpers

    private void OnCommandExecuted(AppCommand target)
    {
      if (!UseActiveButton)
        return;
      
      if (target == null)
        return;

      if (CommandButtons == null)
        return;
        
      foreach (CommandButton btn in CommandButtons)
      {
        if (btn != null)
        {
          AppCommand cmd = btn.Command as AppCommand;
          // Buttons are matched by command reference. The first button that uses the executed
          // command becomes active, which refreshes the image through OnActiveButtonChanged.
          if ((cmd != null) && (cmd == target))
          {
            ActiveButton = btn;
            return;
          }
        }
      }
    }

    #endregion

    #region Dependency Properties

    /// <summary>
    /// Get command buttons.
    /// </summary>
    List<CommandButton> CommandButtons
    {
      // This stays null until the first layout pass after load, and it is only filled when the
      // active-button feature is on.
      get; set;
    }

    /// <summary>
    /// ActiveButton is registered with Inherits, and its change callback updates the shown image.
    /// </summary>
    public static readonly DependencyProperty ActiveButtonProperty =
      DependencyProperty.Register("ActiveButton", typeof(CommandButton),
                                  typeof(DropDownToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(null,
                                             FrameworkPropertyMetadataOptions.Inherits, OnActiveButtonChanged));
    /// <summary>
    /// Current active button
    /// </summary>
    public CommandButton ActiveButton 
    {
      get 
      {
        return GetValue(ActiveButtonProperty) as CommandButton; 
      }

      set 
      { 
        SetValue(ActiveButtonProperty, value);
      }
    }

    static void OnActiveButtonChanged(DependencyObject depObj,
                                     DependencyPropertyChangedEventArgs eventArgs)
    {
      DropDownToolbar instance = depObj as DropDownToolbar;
      if (instance != null)
      {  
        instance.UpdateActiveImage(); 
      }
    }

    /// <summary>
    /// UseActiveButton defaults to true, so the active-button behaviour is on unless it is turned
    /// off.
    /// </summary>
    public static readonly DependencyProperty UseActiveButtonProperty =
      DependencyProperty.Register("UseActiveButton", typeof(bool),
                                  typeof(DropDownToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(true,
                                             FrameworkPropertyMetadataOptions.Inherits, OnUseActiveButtonChanged));
    /// <summary>
    /// Use active button feature
    /// </summary>
    public bool UseActiveButton 
    {
      get 
      {
        return (bool) GetValue(UseActiveButtonProperty); 
      }

      set 
      { 
        SetValue(UseActiveButtonProperty, value);
      }
    }

    static void OnUseActiveButtonChanged(DependencyObject depObj,
                                     DependencyPropertyChangedEventArgs eventArgs)
    {
      DropDownToolbar instance = depObj as DropDownToolbar;
      if (instance != null)
        instance.CheckUseActiveImage();
    }

    /// <summary>
    /// Only turning the feature off has a visible effect: the button then shows the fixed "View_48"
    /// image. Turning it back on leaves that image until the active button changes.
    /// </summary>
    public void CheckUseActiveImage()
    {
      // Add the toolbar button image if use active buttons is not used
      if (!UseActiveButton)
      {
        Image img = Content as Image;
        if (img == null)
          img = VisualUtil.FindChild<Image>(Content as DependencyObject);

        if (img != null)
          img.Source = ImageHandler.GetImage("View_48");
      }
    }

    #endregion
  }
}
