/*
 * Holds the layout state of the control bar beside the 3D view and keeps the scene's visible area
 * clear of the bar. The bar's width depends on ControlPanelSizeMode: in Default mode it is the
 * user-set width, and toolbars or expanded calculation messages use fixed widths. Whenever mode,
 * width or expanded state changes, OnControlBarFocusChanged passes that width to the current scene
 * as a resize offset on the aligned side. When the scene is not ready yet, it waits for the
 * controller's SceneReady event. Splitter and expander sizes grow when touch manipulation is
 * enabled.
 */
using System.ComponentModel;

using fmHyperDentWPF;
using fmHyperDentWPF.Controls;
using fmHyperDentWPF.AppLogic;
using Sylenix.Dental;
using Sylenix.Utils;
using System.Windows;
using Sylenix.Graphics;

namespace fmHyperDentCompact
{
  public partial class FmHyperDentCompactViewModel : INotifyPropertyChanged
  {
    public FmHyperDentCompactViewModel()
    {
      ModelViewHandler.Instance.ModelViewChangedEvent += OnModelViewChanged;
    }

    /// <summary>
    /// Subscribes to static control events; each call adds another subscription.
    /// </summary>
    public void OnLoaded()
    {
      CalculationControl.CalcMessagesExpanded += OnCalcMessagesExpanded;
      EnvironmentSelectionControl.EnvironmentSelectionLoaded += OnToolbarSelectionLoaded;
      PartSelectionControl.PartSelectionLoaded += OnToolbarSelectionLoaded;
    }

    #region General controlbar settings
    private ControlBarMode mControlPanelSizeMode;

    public ControlBarMode ControlPanelSizeMode
    {
      get { return mControlPanelSizeMode; }
      set
      {
        // Switching mode notifies both ControlBarSize and ControlBarShown because both getters
        // derive from the mode, then reapplies the scene offset.
        if (mControlPanelSizeMode != value)
        {
          mControlPanelSizeMode = value;
          NotifyPropertyChanged(nameof(ControlBarSize));
          NotifyPropertyChanged(nameof(ControlBarShown));

          OnControlBarFocusChanged();
        }
      }
    }

    public bool ControlBarShown
    {
      get { return (ControlPanelSizeMode == ControlBarMode.Default); }
    }

    public double ControlBarSize
    {
      get
      {
        // For example, Toolbars gives 290, CalculationMessages gives 975, and Default or any other
        // mode gives the user width, which starts at 390.
        switch (ControlPanelSizeMode)
        {
          case ControlBarMode.Default:
            return mControlBarSize;
          case ControlBarMode.Toolbars:
            return ControlBarToolsSmallSize;
          case ControlBarMode.CalculationMessages:
            return ControlBarMaxSize;
          default:
            return mControlBarSize;
        }
      }
      set
      {
        // Only the user width in Default mode can be set. Values outside 390 to 975 are ignored
        // rather than clamped, so setting 1000 leaves the width unchanged.
        if (ControlPanelSizeMode != ControlBarMode.Default)
          return;

        if (value < ControlBarMinSize)
          return;
        if (value > ControlBarMaxSize)
          return;

        if (mControlBarSize != value)
        {
          mControlBarSize = value;
          NotifyPropertyChanged(nameof(ControlBarSize)); 
          OnControlBarFocusChanged();
        }
      }
    }

    private void OnGetFocusOffset(out int widthFocusBeginOffset, out int heightFocusBeginOffset, out int widthFocusEndOffset, out int heightFocusEndOffset)
    {
      widthFocusBeginOffset = 0;
      heightFocusBeginOffset = 0;
      widthFocusEndOffset = 0;
      heightFocusEndOffset = 0;

      // Offsets apply only while the bar is expanded: a left-aligned bar shifts the start and a
      // right-aligned one the end, while height offsets stay 0. For example, expanded,
      // left-aligned and 390 wide gives (390, 0, 0, 0).
      if (ControlBarExpanded == true)
      {
        if (Globals.GetInstance().OperationAlignment == System.Windows.HorizontalAlignment.Left)
        {
          widthFocusBeginOffset = (int)ControlBarSize;
        }
        else
        {
          widthFocusEndOffset = (int)ControlBarSize;
        }
      }
    }

    private void OnControlBarFocusChanged()
    {
      // Either link may be null. Without a view or controller nothing happens; with a controller
      // but no scene yet, SceneReady is subscribed so this method runs again once the scene
      // exists.
      var controller = ModelViewHandler.Instance.CurrentSceneView?.ModelView.Controller;
      Scene currScene = controller?.Scene;

      if (currScene != null)
      {
        // Drops any deferred SceneReady subscription now that the scene is available, so the
        // offset is not reapplied later by that event.
        controller.SceneReady -= OnSceneReady;

        int widthFocusBeginOffset = 0;
        int heightFocusBeginOffset = 0;
        int widthFocusEndOffset = 0;
        int heightFocusEndOffset = 0;

        // Same offset rule as OnGetFocusOffset, here applied to the scene.
        if (ControlBarExpanded == true)
        {
          if (Globals.GetInstance().OperationAlignment == System.Windows.HorizontalAlignment.Left)
          {
            widthFocusBeginOffset = (int)ControlBarSize;
          }
          else
          {
            widthFocusEndOffset = (int)ControlBarSize;
          }
        }

        currScene.ResizeOffset(widthFocusBeginOffset, heightFocusBeginOffset, widthFocusEndOffset, heightFocusEndOffset);
      }
      else if (controller != null)
      {
        controller.SceneReady += OnSceneReady;
      }
    }

    private void OnSceneReady()
    {
      OnControlBarFocusChanged();
    }

    /// <summary>
    /// React on a change in horizontal alignment of control panel
    /// </summary>
    public void ReactOnOperationAlignment()
    {
      OnControlBarFocusChanged();
    }

    #endregion

    #region ControlBar size

    public double GetUserControlBarSize()
    {
      return mControlBarSize;
    }

    /// <summary>
    /// The user-chosen width for Default mode; it starts at 390, which is both the default and the
    /// minimum.
    /// </summary>
    private double mControlBarSize = 390;
    public const double ControlBarSizeDefault = 390;

    public double ControlBarMinSize
    {
      get { return ControlBarSizeDefault; }
    }

    public double ControlBarMaxSize
    {
      get { return 975; }
    }

    public double ControlBarToolsSmallSize
    {
      get { return 290; }
    }

    /// <summary>
    /// Gets/Sets an indication if the controlbar is to be shown or hidden / expanded or collapsed.
    /// </summary>
    private bool mControlBarExpanded = true;
    public bool ControlBarExpanded
    {
      get { return mControlBarExpanded; }
      set
      {
        if (mControlBarExpanded != value)
        {
          mControlBarExpanded = value;
          NotifyPropertyChanged(nameof(ControlBarExpanded));
          OnControlBarFocusChanged();
        }
      }
    }

    /// <summary>
    /// Toggle expanded state of the controlbar
    /// </summary>
    public void ToggleControlBarExpander()
    {
      ControlBarExpanded = !ControlBarExpanded;
    }

    /// <summary>
    /// Expanding the calculation messages widens the bar to its maximum, and collapsing them
    /// returns it to the user width.
    /// </summary>
    private void OnCalcMessagesExpanded(object sender, bool isExpanded)
    {
      ControlPanelSizeMode = isExpanded ? ControlBarMode.CalculationMessages : ControlBarMode.Default;
    }

    public void OnShowAdditionalFunctionsChanged(object sender, bool additionalFunctions)
    {
      // Only re-raises the notification so bindings re-read ControlBarSize; the value itself is
      // unchanged.
      NotifyPropertyChanged("ControlBarSize");
    }

    private void OnToolbarSelectionLoaded(object sender, bool loaded)
    {
    }

    #endregion

    #region ViewSplitter

    public double ViewsSplitterSize
    {
      get
      {
        if (AppGlobals.Instance() != null)
        {
          var value = AppGlobals.Instance().GetValue("enableTouchManipulation");
          // The setting is cast to bool; when it is null or false, the smaller mouse-oriented size
          // is used.
          if (value != null && (bool)value == true)
          {
            return 20;
          }
        }
        return 5;
      }
    }

    public double ExpanderThumbWidth
    {
      get
      {
        if (AppGlobals.Instance() != null)
        {
          var value = AppGlobals.Instance().GetValue("enableTouchManipulation");
          if (value != null && (bool)value == true)
          {
            return 20;
          }
        }
        return 12;
      }
    }

    public double ExpanderThumbHeight
    {
      get
      {
        if (AppGlobals.Instance() != null)
        {
          var value = AppGlobals.Instance().GetValue("enableTouchManipulation");
          if (value != null && (bool)value == true)
          {
            return 48;
          }
        }
        return 32;
      }
    }

    public void HandleTouchManipulation(bool enableTouchManipulation)
    {
      // The getters read the touch setting from AppGlobals themselves, so these notifications make
      // bindings fetch the new sizes.
      NotifyPropertyChanged(nameof(ViewsSplitterSize));
      NotifyPropertyChanged(nameof(ExpanderThumbWidth));
      NotifyPropertyChanged(nameof(ExpanderThumbHeight));
    }

    #endregion

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(string propertyName)
    {
      // Take a copy to prevent thread issues
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
  }
}
