/*
 * Drag thumb for toolbars. On each drag step it finds the CommandButtonToolbar above its
 * data-context control and the fmAppWindow above that, then sets the toolbar's Margin from
 * MoveThumb.GetThumbChange. Toolbars therefore follow the same margin-based moving and 10-unit
 * edge limits as panels. A missing control, toolbar or window makes the step a no-op, and Destroy
 * detaches the handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using zalviNor.Interfaces;
using zalviNor.Utilities;

namespace alroTia.Controls
{
    public class MoveThumbToolbar : Thumb, IDestroyable
    {
        public MoveThumbToolbar()
        {
            DragDelta += new DragDeltaEventHandler(Thumb_DragDelta);
        }

        private void Thumb_DragDelta(object sender, RoutedEventArgs e)
        {
            DragDeltaEventArgs args = e as DragDeltaEventArgs;
            Control designerItem = this.DataContext as Control;

            if (designerItem == null)
                return;

            CommandButtonToolbar toolbar = designerItem.TryFindParent<CommandButtonToolbar>();

            if (toolbar == null)
                return;

            fmAppWindow wndCanvas = toolbar.TryFindParent<fmAppWindow>();

            if (wndCanvas == null)
                return;

            toolbar.Margin = MoveThumb.GetThumbChange(args.HorizontalChange, args.VerticalChange, toolbar, wndCanvas);
        }

        public virtual void Destroy()
        {
            DragDelta -= new DragDeltaEventHandler(Thumb_DragDelta);
        }
    }
}
