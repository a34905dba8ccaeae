using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Sylenix.Utils;
using zalviNor.Interfaces;
using zalviNor.Utilities;

namespace alroTia.Controls
{
  /// <summary>
  /// Interaction logic for ControlPanel.xaml
  /// </summary>
  public partial class ControlPanel : UserControl
  {
    #region Variables

    LocString mHeader = new LocString("...", "Control panel");
    
    #endregion
    #region Properties
      /// <summary>
    /// Gets or sets the header of control panel
    /// </summary>
    public string Header
    {
      get
      {
          // The text is resolved through LocString on every read, so a header set before a
          // language switch follows the new language.
          return mHeader.GetString();
      }

      set
      {
        // A new LocString is built from the given text each time; the previous header object is
        // dropped.
        mHeader = new LocString("...", value);
      }
    }


    /// <summary>
    /// Gets the drag element of the control panel
    /// </summary>
    public UIElement MoveDragElement
    {
      get
      {
        return HeaderGrid;
      }
    }

    /// <summary>
    /// Set if the control panel is fixed
    /// </summary>
    public bool IsFixed 
    {
      get
      {
        // The fixed state lives only in the visibility of MoveContent, so anything else that
        // collapses it also makes the panel report fixed.
        if (MoveContent.Visibility == Visibility.Collapsed)
          return true;

        return false;
      }

      set
      {
        if (value)
          MoveContent.Visibility = Visibility.Collapsed;
        else
          MoveContent.Visibility = Visibility.Visible;
      }
    }

    #endregion

    #region Manage rows

    /// <summary>
    /// Adds a single choice control row
    /// </summary>
    /// <param name="header"></param>
    /// <param name="iconFile"></param>
    /// <param name="collection"></param>
    /// <returns></returns>
    public SingleChoiceControlRow AddSingleChoiceControlRow(LocString header, string iconFile,
                                                     List<object> collection) 
    {
      SingleChoiceControlRow newRow = new SingleChoiceControlRow(header, iconFile, collection);
      // Rows stack in the order they are added; the row is returned so the caller can fill or wire
      // it further.
      PanelRows.Children.Add(newRow);

      return newRow;
    }

    /// <summary>
    /// Adds a single choice control row
    /// </summary>
    /// <param name="header"></param>
    /// <param name="iconFile"></param>
    /// <returns></returns>
    public SingleChoiceControlRow AddSingleChoiceControlRow(LocString header, string iconFile)
    {
      // Starts with an empty collection so the row never holds a null list.
      SingleChoiceControlRow newRow = new SingleChoiceControlRow(header, iconFile, new List<object>());
      PanelRows.Children.Add(newRow);

      return newRow;
    }

    #endregion

    #region Constructor

     /// <summary>
    /// Constructor
    /// </summary>
    public ControlPanel()
    {
      mHeader = new LocString();

      InitializeComponent();
      // The control is its own binding source, so XAML bindings resolve against these properties.
      this.DataContext = this;
    }
    
    #endregion
  }
}
