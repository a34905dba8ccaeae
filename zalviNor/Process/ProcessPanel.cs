/*
 * While a ProcessPanel exists, its element is disabled, shows a wait cursor and is covered by a
 * translucent grey adorner; Dispose puts the saved IsEnabled and Cursor values back and removes
 * the adorner.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace zalviNor.Process
{
    /// <summary>
    /// While it exists, the element is disabled and covered by a grey busy layer with a wait
    /// cursor; Dispose gives it back.
    /// </summary>
    public sealed class ProcessPanel : IDisposable
    {
        private readonly FrameworkElement mElement;
        private readonly bool mWasEnabled;
        private readonly Cursor mCursor;
        private BusyAdorner mAdorner;

        public ProcessPanel(FrameworkElement element)
        {
            mElement = element;
            // With a null element nothing is changed, and Dispose then also does nothing.
            if (mElement == null)
            {
                return;
            }
            // Saved before disabling, so an element that was already disabled stays disabled after
            // Dispose.
            mWasEnabled = mElement.IsEnabled;
            mCursor = mElement.Cursor;
            mElement.IsEnabled = false;
            mElement.Cursor = Cursors.Wait;
            var layer = AdornerLayer.GetAdornerLayer(mElement);
            // An element with no adorner layer above it is still disabled and given the wait
            // cursor, but gets no grey cover.
            if (layer != null)
            {
                mAdorner = new BusyAdorner(mElement);
                layer.Add(mAdorner);
            }
        }

        public void Dispose()
        {
            if (mElement == null)
            {
                return;
            }
            if (mAdorner != null)
            {
                AdornerLayer.GetAdornerLayer(mElement)?.Remove(mAdorner);
                mAdorner = null;
            }
            mElement.IsEnabled = mWasEnabled;
            mElement.Cursor = mCursor;
        }

        private sealed class BusyAdorner : Adorner
        {
            public BusyAdorner(UIElement element) : base(element)
            {
                // Being hit-test visible, the cover takes mouse input meant for the element
                // beneath it.
                IsHitTestVisible = true;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                // Alpha 0x40 is 64 of 255, about 25 % opaque.
                var brush = new SolidColorBrush(Color.FromArgb(0x40, 0xC0, 0xC0, 0xC0));
                drawingContext.DrawRectangle(brush, null, new Rect(AdornedElement.RenderSize));
            }
        }
    }
}
