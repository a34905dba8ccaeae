/*
 * Builds a toolbar that holds CommandButton items and pushes its own display settings down to
 * them: text visibility, image background and an icon size picked by a resolution key. Each
 * property setter calls its change callback directly, so assigning a value pushes it to the
 * current items even when the value is unchanged. Items are added after construction, so the
 * Loaded handler assigns the properties again and reloads the icons once the buttons exist.
 * Changing Orientation keeps the toolbar inside the host window by clamping its margin. Callers
 * can run CheckHasVisibleElements to update the HasVisibleElements flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using InfoBox;
using zalviNor.Interfaces;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using zalviNor.Image;

namespace alroTia.Controls
{
  public partial class CommandButtonToolbar : ItemsControl, IDestroyable
  {
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public CommandButtonToolbar()
    {
      // The DataContext is set before InitializeComponent so that the XAML bindings resolve
      // against this control's own properties from the start.
      this.DataContext = this;

      InitializeComponent();
      // These assignments run the setters and their callbacks, but Items is still empty, so no
      // button changes yet. CheckBoundaries returns early because the control has no fmAppWindow
      // parent yet. IsFixed starts false here even though its registered default is true.
      Orientation = Orientation.Horizontal;
      ButtonTextVisible = false;
      IsFixed = false;

      // The handler is detached again at its first run, so the load-time work happens only once.
      Loaded += Control_Loaded;
    }

    /// <summary>
    /// RoutedEvent when window is loaded
    /// </summary>
    void Control_Loaded(object sender, RoutedEventArgs e)
    {
      // Unsubscribing first keeps a later reload of the control from pushing the settings and
      // icons a second time.
      Loaded -= Control_Loaded;

      // Assigning a property to itself forces the setter to call its callback. The callback then
      // copies the current value onto the buttons added since construction, which a plain SetValue
      // with an unchanged value would not do.
      ButtonTextVisible = ButtonTextVisible;
      UseImageBackground = UseImageBackground;

      // The icons are swapped only after load, because the items and CheckIconResolution are
      // normally set by then.
      HandleIconResolution();
    }

    #endregion

    #region Convenience methods

    /// <summary>
    /// Add a command button
    /// </summary>
    public CommandButton AddButton(Sylenix.Utils.LocString header, Sylenix.Utils.LocString description,
                                   string iconFile)
    {
      // Uses the "ToolBarShadowButton" style by default.
      return AddButton(header, description, iconFile, "ToolBarShadowButton");
    }

    /// <summary>
    /// Add a command button
    /// </summary>
    public CommandButton AddButton(Sylenix.Utils.LocString header, Sylenix.Utils.LocString description,
                                   string iconFile, string styleResourceKey)
    {
      // The style is looked up in the application resources by key. If the resource is missing or
      // is not a Style, the `as` cast passes null to the button.
      var app = Globals.GetInstance();

      // The header is passed as both of the first two arguments. The returned button is not put
      // into Items here, so the caller must add it.
      CommandButton button = new CommandButton(header, header, description, iconFile,
                                               app.GetResource(styleResourceKey) as Style);
      button.ButtonTextVisible = false;

      return button;
    }

    #endregion

    #region Dependency Properties

    /// <summary>
    /// Fixed state dependency property
    /// </summary>
    public static readonly DependencyProperty IsFixedProperty =
      DependencyProperty.Register("IsFixed", typeof(bool), typeof(CommandButtonToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(true,
                                  FrameworkPropertyMetadataOptions.Inherits, OnIsFixedChanged));

    /// <summary>
    /// IsFixed Dependency Property
    /// </summary>
    public bool IsFixed 
    {
      get 
      {
         // IsFixed is registered with Inherits, so elements below the toolbar in the tree can pick
         // up the value.
         return (bool) GetValue(IsFixedProperty); 
      }

      set 
      { 
        // The old value is read before SetValue so the change arguments passed to the callback
        // carry both values.
        bool old = IsFixed;
        SetValue(IsFixedProperty, value);
        OnIsFixedChanged(this, new DependencyPropertyChangedEventArgs(IsFixedProperty,
                                                                      old, value));
      }
    }

    /// <summary>
    /// Callback for IsFixed change
    /// </summary>
    static void OnIsFixedChanged(DependencyObject depObj,
                                 DependencyPropertyChangedEventArgs eventArgs)
    {
      CommandButtonToolbar control = depObj as CommandButtonToolbar;
    }

    /// <summary>
    /// Toolbar orientation
    /// </summary>
    void Orientation_Click(object sender, RoutedEventArgs e)
    {
    }


    /// <summary>
    /// Orientation dependency property
    /// </summary>
    public static readonly DependencyProperty OrientationProperty =
      DependencyProperty.Register("Orientation", typeof(Orientation), typeof(CommandButtonToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(Orientation.Horizontal,
                                  FrameworkPropertyMetadataOptions.Inherits, OnOrientationChanged));

    /// <summary>
    /// DependencyProperty for OrientationProperty
    /// </summary>
    public Orientation Orientation 
    {
      get 
      {
        return (Orientation) GetValue(OrientationProperty); 
      }

      set 
      { 
        // The setter calls OnOrientationChanged itself, so even an unchanged orientation re-runs
        // the boundary clamp.
        Orientation old = Orientation;
        SetValue(OrientationProperty, value);
        OnOrientationChanged(this, new DependencyPropertyChangedEventArgs(OrientationProperty,
                                                                            old, value));
      }
    }

    /// <summary>
    /// Callback for Orientation change
    /// </summary>
    static void OnOrientationChanged(DependencyObject depObj,
                                    DependencyPropertyChangedEventArgs eventArgs)
    {
      CommandButtonToolbar control = depObj as CommandButtonToolbar;
      if (control != null)
      {
        // Only the toolbar's position is affected. The new orientation value is not applied to the
        // items here.
        Orientation newOrientation = (Orientation)eventArgs.NewValue;
        // Turning the toolbar can change its width and height, so its margin is checked against
        // the window again.
        control.CheckBoundaries();
      }
    }

    /// <summary>
    /// Button text visible dependency property
    /// </summary>
    public static readonly DependencyProperty ButtonTextVisibleProperty =
      DependencyProperty.Register("ButtonTextVisible", typeof(bool), typeof(CommandButtonToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(false,
                                  FrameworkPropertyMetadataOptions.Inherits, OnButtonTextVisibleChanged));
    
    /// <summary>
    /// Button text visible dependency property
    /// </summary>
    public bool ButtonTextVisible 
    {
      get 
      {
         return (bool) GetValue(ButtonTextVisibleProperty); 
      }

      set 
      { 
        // The old value is read before SetValue so the change arguments passed to the callback
        // carry both values.
        bool old = ButtonTextVisible;
        SetValue(ButtonTextVisibleProperty, value);
        OnButtonTextVisibleChanged(this, new DependencyPropertyChangedEventArgs(ButtonTextVisibleProperty,
                                             old, value));
      }
    }

    /// <summary>
    /// Callback for OnButtonTextVisibleChanged change
    /// </summary>
    static void OnButtonTextVisibleChanged(DependencyObject depObj,
                                      DependencyPropertyChangedEventArgs eventArgs)
    {
      CommandButtonToolbar control = depObj as CommandButtonToolbar;
      if (control != null)
      {
        // Any exception while updating the items is shown to the user in an error box, not passed
        // to the caller.
        try 
        {
          // Only CommandButton items take the flag. Null entries and other item types are skipped.
          foreach (object obj in control.Items)
          {
            if (obj != null)
            {
              CommandButton cmd = obj as CommandButton;
              if (cmd != null)
                cmd.ButtonTextVisible = (bool)eventArgs.NewValue;
            }
          }
        }
        catch (Exception e)
        { 
          CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID
                                   ("Msg_Title_Error", "Error"),
                                   InformationBoxButtons.OK, InformationBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Use image background dependency property
    /// </summary>
    public static readonly DependencyProperty UseImageBackgroundProperty =
      DependencyProperty.Register("UseImageBackground", typeof(bool), typeof(CommandButtonToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(false,
                                  FrameworkPropertyMetadataOptions.Inherits, OnUseImageBackgroundChanged));
    
    /// <summary>
    /// Use image background dependency property
    /// </summary>
    public bool UseImageBackground 
    {
      get 
      {
         return (bool) GetValue(UseImageBackgroundProperty); 
      }

      set 
      { 
        // The old value is read before SetValue so the change arguments passed to the callback
        // carry both values.
        bool old = UseImageBackground;
        SetValue(UseImageBackgroundProperty, value);
        OnUseImageBackgroundChanged(this, new DependencyPropertyChangedEventArgs(UseImageBackgroundProperty,
                                             old, value));
      }
    }

    /// <summary>
    /// Callback for OnUseImageBackgroundChanged change
    /// </summary>
    static void OnUseImageBackgroundChanged(DependencyObject depObj,
                                      DependencyPropertyChangedEventArgs eventArgs)
    {
      // This works like OnButtonTextVisibleChanged, but sets UseImageBackground on each
      // CommandButton item.
      CommandButtonToolbar control = depObj as CommandButtonToolbar;
      if (control != null)
      {
        try
        {  
          foreach (object obj in control.Items)
          {
            if (obj != null)
            {
              CommandButton cmd = obj as CommandButton;
              if (cmd != null)
                cmd.UseImageBackground = (bool)eventArgs.NewValue;
            }
          }
        }
        catch (Exception e)
        { 
          // Errors are shown in a localized error box. The title comes from "Msg_Title_Error",
          // with "Error" as the fallback.
          CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID
                                   ("Msg_Title_Error", "Error"),
                                   InformationBoxButtons.OK, InformationBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Check icon resolution dependency property
    /// </summary>
    public static readonly DependencyProperty CheckIconResolutionProperty =
      DependencyProperty.Register("CheckIconResolution", typeof(string), typeof(CommandButtonToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(string.Empty,
                                  FrameworkPropertyMetadataOptions.Inherits, OnCheckIconResolutionChanged));
    
    /// <summary>
    /// Check icon resolution dependency property
    /// </summary>
    public string CheckIconResolution 
    {
      get 
      {
         return (string) GetValue(CheckIconResolutionProperty); 
      }

      set 
      {
        // The old value is read before SetValue so the change arguments passed to the callback
        // carry both values.
        string old = CheckIconResolution;
        SetValue(CheckIconResolutionProperty, value); 
        OnCheckIconResolutionChanged(this, new DependencyPropertyChangedEventArgs(CheckIconResolutionProperty,
                                                                            old, value));
      }
    } 

    /// <summary>
    /// Callback for OnCheckIconResolutionChanged change
    /// </summary>
    static void OnCheckIconResolutionChanged(DependencyObject depObj,
                                      DependencyPropertyChangedEventArgs eventArgs)
    {
      CommandButtonToolbar control = depObj as CommandButtonToolbar;
    }

    /// <summary>
    /// Has visible elements dependency property
    /// </summary>
    public static readonly DependencyProperty HasVisibleElementsProperty =
      DependencyProperty.Register("HasVisibleElements", typeof(bool), typeof(CommandButtonToolbar),
                                  new System.Windows.FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));
    
    /// <summary>
    /// Has visible elements dependency property
    /// </summary>
    public bool HasVisibleElements 
    {
      get 
      {
         return (bool) GetValue(HasVisibleElementsProperty); 
      }

      set 
      {
        // The flag is not kept up to date on its own. It changes only when a value is assigned or
        // CheckHasVisibleElements runs.
        SetValue(HasVisibleElementsProperty, value); 
      }
    } 

	/// <summary>
	/// Check for visible elements
	/// </summary>
	public void CheckHasVisibleElements()
  	{
      // Hidden and Collapsed buttons both count as not visible, and items that are not
      // CommandButtons are ignored. An empty toolbar therefore sets the flag to false.
      bool hasVisible = false;
      foreach (Object obj in Items)
      {
        CommandButton btn = obj as CommandButton;
        if ((btn != null) && (btn.Visibility == Visibility.Visible))
        {
          hasVisible = true;
          // The search stops at the first visible button, because one is enough to set the flag.
          break;
        }
      }

      HasVisibleElements = hasVisible;
  	}
    #endregion

    #region Check boundaries

    /// <summary>
    /// Check boundaries of the tollbar, because it is possible to place the toolbar
    /// outside of the windows client area.
    /// </summary>
    void CheckBoundaries()
    {
      // The clamp needs the host window's control size. The method does nothing while the toolbar
      // is not inside an fmAppWindow.
      fmAppWindow fmWindow = VisualUtil.TryFindParent<fmAppWindow>(this);
      if (fmWindow == null) return;
      
      // Thickness is a struct, so this is a working copy. It only takes effect when it is assigned
      // back to Margin at the end.
      Thickness currMargin = this.Margin;
      // This is the minimum gap, in device-independent units, between the toolbar and each window
      // edge it is anchored to.
      int offs = 10;

      // Only Left alignment positions the toolbar by its left margin. Every other alignment
      // (Right, Center, Stretch) is clamped through the right margin.
      if (this.HorizontalAlignment == HorizontalAlignment.Left)
      {
        if (currMargin.Left < offs)
          currMargin.Left = offs;

        if (currMargin.Top < offs)
          currMargin.Top = offs;

        double maxLeft = fmWindow.ModelView.Controller.ControlWidth;
        double maxTop = fmWindow.ModelView.Controller.ControlHeight;

        // Example: ControlWidth 800, ActualWidth 200 and Left 700 gives a maximum of 800 - 200 -
        // 10 = 590, so Left becomes 590. A Left of 3 was already raised to 10 above.
        if (currMargin.Left > maxLeft - this.ActualWidth - offs)
          currMargin.Left = maxLeft - this.ActualWidth - offs;

        // The upper clamp runs after the lower one, so it wins when the toolbar is too tall to
        // fit. For example, height 595 in 600 gives Top = -5.
        if (currMargin.Top > maxTop - this.ActualHeight - offs)
          currMargin.Top = maxTop - this.ActualHeight - offs;
      }
      else
      {
        if (currMargin.Right < offs)
          currMargin.Right = offs;

        if (currMargin.Top < offs)
          currMargin.Top = offs;

        double maxRight = fmWindow.ModelView.Controller.ControlWidth;
        double maxTop = fmWindow.ModelView.Controller.ControlHeight;

        // This mirrors the left-aligned case on the right margin. For example, width 800, toolbar
        // 300 and Right 600 gives Right = 490.
        if (currMargin.Right > maxRight - this.ActualWidth - offs)
          currMargin.Right = maxRight - this.ActualWidth - offs;

        if (currMargin.Top > maxTop - this.ActualHeight - offs)
          currMargin.Top = maxTop - this.ActualHeight - offs;
      }

      // Writing the margin back moves the toolbar, even when no value changed.
      this.Margin = currMargin;
    }

    #endregion

    #region Image resolution

    /// <summary>
    /// Handle icon resolution
    /// </summary>
    public void HandleIconResolution()
    {
      // Without a resolution key, the buttons keep their current images.
      if (string.IsNullOrEmpty(CheckIconResolution))
        return;

      int useResolution = 0;

      // These are the built-in icon sizes. The application settings can override each of them.
      int mainResolution = 44;
      int viewResolution = 32;
      int subResolution = 16;

      // Each setting that is present replaces its default. A stored value must be a boxed int for
      // the cast to succeed.
      Sylenix.Dental.AppGlobals globals = Sylenix.Dental.AppGlobals.Instance();
      if (globals != null)
      {
        object temp = null;
        temp = globals.GetValue("uiIconRes_main");
        if (temp != null)
          mainResolution = (int)temp;
        temp = globals.GetValue("uiIconRes_view");
        if (temp != null)
          viewResolution = (int)temp;
        temp = globals.GetValue("uiIconRes_sub");
        if (temp != null)
          subResolution = (int)temp;
      }

      // "main" and "operation" share the main size and "view" uses the view size. Any other
      // non-empty key falls back to a fixed 32.
      switch (CheckIconResolution)
      {
        case "main":
        case "operation":
        {
          useResolution = mainResolution;
          break;
        }

        case "view":
        {
          useResolution = viewResolution;
          break;
        }

        default:
        {
          useResolution = 32;
          break;
        }
      }

      try
      {
        // Buttons without an ImageSrc are left unchanged.
        foreach (object obj in Items)
        {
          if (obj != null)
          {
            CommandButton btn = obj as CommandButton;
            if ((btn != null) && (!String.IsNullOrEmpty(btn.ImageSrc)))
            {
              // The size is added to the base image name. For example, ImageSrc "Save" with size
              // 44 gives "Save_44", which is resolved against the application's images path.
              string overlay = ImageHandler.GetOverlayImageName(Globals.GetInstance().ImagesPath,
                                                                btn.ImageSrc + String.Format("_{0}", useResolution));
              // The image is only replaced when a name comes back, and SetButtonImageIfExists is
              // given that name.
              if (!String.IsNullOrEmpty(overlay))
                btn.SetButtonImageIfExists(overlay);
            }
          }
        }
      }
      catch (Exception e)
      { 
        // An exception in the loop stops the remaining buttons from being updated and is shown as
        // a localized error box.
        CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID
                                 ("Msg_Title_Error", "Error"),
                                 InformationBoxButtons.OK, InformationBoxIcon.Error);
      }
    }

    #endregion

    #region IDestroyable Members

    /// <summary>
    /// Clean up all content
    /// </summary>
    public virtual void Destroy()
    {
      // Detaching here covers a toolbar that is destroyed before it is ever loaded, so the handler
      // cannot run on a dead control.
      Loaded -= Control_Loaded;
    }

    #endregion
  }
}
