/*
 * Drag source for an ObjectListView that starts no drag when no row is under the mouse or the row
 * is the first one (index 0).
 */
using System;
using System.Linq;

namespace fmHyperDent
{
    public sealed class MillStrategyDragSource : BrightIdeasSoftware.SimpleDragSource
    {
        public override object StartDrag(BrightIdeasSoftware.ObjectListView olv, System.Windows.Forms.MouseButtons button, BrightIdeasSoftware.OLVListItem item)
        {
            if (item is null || item.Index < 1)
                return null;
            else
                return base.StartDrag(olv, button, item);
        }
    }
}
