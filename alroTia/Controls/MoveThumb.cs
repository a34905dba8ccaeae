/*
 * Lets the user drag a panel around inside its window. A Thumb whose data context is the dragged
 * control reacts to each drag step by finding the enclosing ControlPanel and the fmAppWindow above
 * it, then replacing the panel's Margin. The margin arithmetic lives in the static GetThumbChange,
 * which MoveThumbToolbar also calls for toolbars. Moving works by changing the margin on the side
 * the element is aligned to, and the result is held at least 10 units inside the window. Destroy
 * removes the drag handler attached in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using zalviNor.Interfaces;
using zalviNor.Utilities;

namespace alroTia.Controls
{
    public class MoveThumb : Thumb, IDestroyable
    {
        public MoveThumb()
        {
            // The handler stays attached for the thumb's lifetime until Destroy detaches it.
            DragDelta += new DragDeltaEventHandler(MoveThumb_DragDelta);
        }

        /// <summary>
        /// Each drag step walks up from the data-context control to the ControlPanel and then to
        /// the window. If any of these three is missing, the step is ignored and the margin stays
        /// as it was.
        /// </summary>
        void MoveThumb_DragDelta(object sender, RoutedEventArgs e)
        {
            DragDeltaEventArgs args = e as DragDeltaEventArgs;
            Control designerItem = this.DataContext as Control;

            if (designerItem == null)
                return;

            ControlPanel controlPanel = designerItem.TryFindParent<ControlPanel>();

            if (controlPanel == null)
                return;

            fmAppWindow wndCanvas = controlPanel.TryFindParent<fmAppWindow>();

            if (wndCanvas == null)
                return;

            controlPanel.Margin = GetThumbChange(args.HorizontalChange, args.VerticalChange, controlPanel, wndCanvas);
        }

        /// <summary>
        /// Returns the margin movedElement should get after a drag of the given size. A null
        /// element yields an empty Thickness and a null window returns the current margin
        /// unchanged, so callers can assign the result without further checks.
        /// </summary>
        public static Thickness GetThumbChange(double horizontalChange, double verticalChange, FrameworkElement movedElement, System.Windows.Window wndCanvas)
        {
            if (movedElement == null)
                return new Thickness();

            if (wndCanvas == null)
                return movedElement.Margin;

            Thickness margin = movedElement.Margin;

            // For a left-aligned element, a rightward drag grows the left margin. For any other
            // alignment the element is anchored at the right, so the same drag shrinks the right
            // margin; for example, Right 100 with a horizontal change of +30 gives 70.
            if (movedElement.HorizontalAlignment == HorizontalAlignment.Left)
                margin.Left += horizontalChange;
            else
                margin.Right -= horizontalChange;

            if (movedElement.VerticalAlignment == VerticalAlignment.Top)
                margin.Top += verticalChange;
            else
                margin.Bottom -= verticalChange;

            // The anchored edges are clamped to the range 10 to (window size − element size − 10).
            // Example: left-aligned, window 800 wide, element 200 wide; Left −15 becomes 10 and
            // Left 650 becomes 590. Top is clamped in both branches, whatever the vertical
            // alignment.
            int edgeDistance = 10;

            if (movedElement.HorizontalAlignment == HorizontalAlignment.Left)
            {
                if (margin.Left < edgeDistance)
                    margin.Left = edgeDistance;

                if (margin.Top < edgeDistance)
                    margin.Top = edgeDistance;

                double width = wndCanvas.ActualWidth;
                double height = wndCanvas.ActualHeight;

                if (margin.Left > width - movedElement.ActualWidth - edgeDistance)
                    margin.Left = width - movedElement.ActualWidth - edgeDistance;

                if (margin.Top > height - movedElement.ActualHeight - edgeDistance)
                    margin.Top = height - movedElement.ActualHeight - edgeDistance;
            }
            else
            {
                if (margin.Right < edgeDistance)
                    margin.Right = edgeDistance;

                if (margin.Top < edgeDistance)
                    margin.Top = edgeDistance;

                double width = wndCanvas.ActualWidth;
                double height = wndCanvas.ActualHeight;

                if (margin.Right > width - movedElement.ActualWidth - edgeDistance)
                    margin.Right = width - movedElement.ActualWidth - edgeDistance;

                if (margin.Top > height - movedElement.ActualHeight - edgeDistance)
                    margin.Top = height - movedElement.ActualHeight - edgeDistance;
            }

            // Elements not aligned to the top are moved through Bottom, so Bottom gets the same
            // range check against the window height.
            if (movedElement.VerticalAlignment != VerticalAlignment.Top)
            {
                if (margin.Bottom < edgeDistance)
                    margin.Bottom = edgeDistance;

                if (margin.Bottom > wndCanvas.ActualHeight - movedElement.ActualHeight - edgeDistance)
                    margin.Bottom = wndCanvas.ActualHeight - movedElement.ActualHeight - edgeDistance;
            }
            
            return margin;
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when their
        /// target and method match.
        /// </summary>
        public virtual void Destroy()
        {
            DragDelta -= new DragDeltaEventHandler(MoveThumb_DragDelta);
        }
    }
}
