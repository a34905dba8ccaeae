/*
 * Provides a full-size overlay that keeps a given element floating just below the mouse cursor.
 * The constructor puts the element on the control's canvas, spreads the control across every cell
 * of a Grid parent, and subscribes to the controller's mouse-move event. Destroy undoes the
 * subscription and the Grid placement, so it must be called to release the control.
 */
using System.Windows;
using System.Windows.Controls;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Graphics;
using zalviNor.Interfaces;

namespace alroTia.Controls
{
  /// <summary>
  /// Interaction logic for DragContentControl.xaml
  /// </summary>
  public partial class DragContentControl : UserControl, IDestroyable
  {
    #region Variables

    CommandContext mCc;
    UIElement mParentContainer;
    FrameworkElement mDragElement;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public DragContentControl(CommandContext cc, UIElement parentContainer,
                              FrameworkElement dragElement)
    {
      mCc = cc;
      mParentContainer = parentContainer;
      mDragElement = dragElement;

      InitializeComponent();
      // A null drag element is allowed. The overlay is then still added, but it shows nothing and
      // mouse moves have no effect.
      if (mDragElement != null)
        canvas.Children.Add(mDragElement);

      if (mParentContainer != null)
      {
        Grid container = mParentContainer as Grid;
        if (container != null)
        {
          // Spanning all columns and rows, with a minimum of 1 when none are defined, makes the
          // canvas cover the whole parent grid. The element can then be drawn anywhere over it.
          Grid.SetColumnSpan(this, container.ColumnDefinitions.Count > 0 ? 
                                   container.ColumnDefinitions.Count : 1);
          Grid.SetRowSpan(this, container.RowDefinitions.Count > 0 ? 
                                container.RowDefinitions.Count : 1);
          // The control inserts itself into the container. Parents that are not Grids are kept but
          // never get the control as a child.
          container.Children.Add(this); 
        }
      }
      
      if (mCc != null && mCc.Controller != null)
        mCc.Controller.MouseInfoMove += OnMouseInfoMove;
    }

    #endregion

    #region Mouse move

    /// <summary>
    /// Handles events of mouse move
    /// </summary>
    void OnMouseInfoMove(object sender, MouseEventArgs e)
    {
      if (mDragElement != null)
      {
        Point p = System.Windows.Input.Mouse.GetPosition(this);
        // Example: an element 40 wide, the mouse at (100, 50) and a cursor height of 32 give left
        // 80 and top 84. The element is centered under the cursor and placed 2 units below the
        // cursor image.
        double x = p.X - mDragElement.ActualWidth / 2;
        double y = p.Y + SystemParameters.CursorHeight + 2;
        Canvas.SetLeft(mDragElement, x);
        Canvas.SetTop(mDragElement, y);
      }
    }
    #endregion

    #region IDestroyable Members

    /// <summary>
    /// Clean up all content
    /// </summary>
    public void Destroy()
    {
      // This detaches the same controller that was subscribed in the constructor, so the control
      // stops reacting to mouse moves.
      if (mCc != null && mCc.Controller != null)
        mCc.Controller.MouseInfoMove -= OnMouseInfoMove;

      if (mParentContainer != null)
      {
        Grid container = mParentContainer as Grid;
        if (container != null)
          container.Children.Remove(this);
      }
    }

    #endregion
  }
}
