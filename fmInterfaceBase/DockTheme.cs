/*
 * Builds a complete theme for the WeifenLuo dock panel out of plain parts. The constructor
 * installs a palette of system colours, a blank image service, a brush and pen cache, and a
 * factory for each extender slot. Pane strips draw their contents' tab texts in fixed-width boxes
 * and activate a content on click, and captions draw the pane's caption text. The auto-hide strip
 * has no tabs and is visible only while some pane is auto-hidden. One Factories class serves eight
 * extender interfaces, returning the library's base controls, while the indicators and outline it
 * creates draw nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace fmInterfaceBase
{
    /// <summary>
    /// The plainest theme for the dock panel (a DockPanel needs one to show anything): system
    /// colours, a caption bar with the window title, tabs as plain text boxes, and no images.
    /// </summary>
    public sealed class DockTheme : ThemeBase
    {
        public DockTheme()
        {
            Skin = new DockPanelSkin();
            ColorPalette = new DockPanelColorPalette(new PaletteFactory());
            ImageService = new ImageServiceBlank();
            PaintingService = new PaintingServiceCached();
            Extender.DockPaneStripFactory = new DockPaneStripFactory();
            Extender.DockPaneCaptionFactory = new DockPaneCaptionFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
            // Factories has no fields, so a fresh instance per slot behaves the same as one shared
            // instance.
            Extender.DockPaneSplitterControlFactory = new Factories();
            Extender.WindowSplitterControlFactory = new Factories();
            Extender.DockWindowFactory = new Factories();
            Extender.AutoHideWindowFactory = new Factories();
            Extender.PaneIndicatorFactory = new Factories();
            Extender.PanelIndicatorFactory = new Factories();
            Extender.DockOutlineFactory = new Factories();
            Extender.DockIndicatorFactory = new Factories();
        }

        /// <summary>
        /// The library's own splitters, windows and indicators; the indicators show nothing.
        /// </summary>
        private sealed class Factories : DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IAutoHideWindowFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockIndicatorFactory
        {
            /// <summary>
            /// The two CreateSplitterControl overloads differ by parameter type, one for each
            /// splitter factory interface.
            /// </summary>
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new SplitterBase();
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new PlainDockWindow(dockPanel, dockState);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
            /// <summary>
            /// Both indicator kinds are the same Indicator type.
            /// </summary>
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new Indicator();
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => new Indicator();
            public DockOutlineBase CreateDockOutline() => new Outline();
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) => new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
        }

        /// <summary>
        /// A picture box with no image set; its HitTest always answers DockStyle.None.
        /// </summary>
        private sealed class Indicator : PictureBox, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public DockStyle Status { get; set; } = DockStyle.None;
            /// <summary>
            /// This path is created empty and nothing adds to it.
            /// </summary>
            public GraphicsPath DisplayingGraphicsPath { get; } = new GraphicsPath();
            public DockStyle HitTest(Point pt) => DockStyle.None;
        }

        private sealed class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
            {
            }
        }

        private sealed class Outline : DockOutlineBase
        {
            /// <summary>
            /// Showing and closing the outline do nothing, so no drag outline is drawn.
            /// </summary>
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        private sealed class PaletteFactory : IPaletteFactory
        {
            /// <summary>
            /// Only these five palette entries are set; every other entry keeps the value the
            /// palette starts with.
            /// </summary>
            public void Initialize(DockPanelColorPalette palette)
            {
                palette.MainWindowActive.Background = SystemColors.Control;
                palette.ToolWindowCaptionActive.Background = SystemColors.ActiveCaption;
                palette.ToolWindowCaptionActive.Text = SystemColors.ActiveCaptionText;
                palette.ToolWindowCaptionInactive.Background = SystemColors.InactiveCaption;
                palette.ToolWindowCaptionInactive.Text = SystemColors.InactiveCaptionText;
            }
        }

        private sealed class PaintingServiceCached : IPaintingService
        {
            private readonly Dictionary<Color, SolidBrush> mBrushes = new Dictionary<Color, SolidBrush>();
            private readonly Dictionary<KeyValuePair<Color, int>, Pen> mPens = new Dictionary<KeyValuePair<Color, int>, Pen>();

            /// <summary>
            /// The same SolidBrush object is returned for every request of a colour, so a caller
            /// must not dispose it; CleanUp disposes them all.
            /// </summary>
            public SolidBrush GetBrush(Color color)
            {
                SolidBrush brush;
                if (!mBrushes.TryGetValue(color, out brush))
                    mBrushes[color] = brush = new SolidBrush(color);
                return brush;
            }

            public Pen GetPen(Color color, int thickness = 1)
            {
                Pen pen;
                // The key joins colour and thickness, so red at 1 and red at 2 are two separate
                // cached pens.
                var key = new KeyValuePair<Color, int>(color, thickness);
                if (!mPens.TryGetValue(key, out pen))
                    mPens[key] = pen = new Pen(color, thickness);
                return pen;
            }

            public void CleanUp()
            {
                foreach (SolidBrush brush in mBrushes.Values)
                    brush.Dispose();
                foreach (Pen pen in mPens.Values)
                    pen.Dispose();
                // The dictionaries are cleared after disposing, so a disposed object is never
                // handed out again and the next request creates a new one.
                mBrushes.Clear();
                mPens.Clear();
            }
        }

        /// <summary>
        /// Every image of the theme is the same empty bitmap.
        /// </summary>
        private sealed class ImageServiceBlank : IImageService
        {
            /// <summary>
            /// A single new 16×16 bitmap, never drawn on, is static and therefore shared by every
            /// property and every instance of this service.
            /// </summary>
            private static readonly Bitmap Blank = new Bitmap(16, 16);

            public Bitmap Dockindicator_PaneDiamond => Blank;
            public Bitmap Dockindicator_PaneDiamond_Fill => Blank;
            public Bitmap Dockindicator_PaneDiamond_Hotspot => Blank;
            public Bitmap DockIndicator_PaneDiamond_HotspotIndex => Blank;
            public Image DockIndicator_PanelBottom => Blank;
            public Image DockIndicator_PanelFill => Blank;
            public Image DockIndicator_PanelLeft => Blank;
            public Image DockIndicator_PanelRight => Blank;
            public Image DockIndicator_PanelTop => Blank;
            public Bitmap DockPane_Close => Blank;
            public Bitmap DockPane_List => Blank;
            public Bitmap DockPane_Dock => Blank;
            public Bitmap DockPaneActive_AutoHide => Blank;
            public Bitmap DockPane_Option => Blank;
            public Bitmap DockPane_OptionOverflow => Blank;
            public Bitmap DockPaneActive_Close => Blank;
            public Bitmap DockPaneActive_Dock => Blank;
            public Bitmap DockPaneActive_Option => Blank;
            public Bitmap DockPaneHover_Close => Blank;
            public Bitmap DockPaneHover_List => Blank;
            public Bitmap DockPaneHover_Dock => Blank;
            public Bitmap DockPaneActiveHover_AutoHide => Blank;
            public Bitmap DockPaneHover_Option => Blank;
            public Bitmap DockPaneHover_OptionOverflow => Blank;
            public Bitmap DockPanePress_Close => Blank;
            public Bitmap DockPanePress_List => Blank;
            public Bitmap DockPanePress_Dock => Blank;
            public Bitmap DockPanePress_AutoHide => Blank;
            public Bitmap DockPanePress_Option => Blank;
            public Bitmap DockPanePress_OptionOverflow => Blank;
            public Bitmap DockPaneActiveHover_Close => Blank;
            public Bitmap DockPaneActiveHover_Dock => Blank;
            public Bitmap DockPaneActiveHover_Option => Blank;
            public Image TabActive_Close => Blank;
            public Image TabInactive_Close => Blank;
            public Image TabLostFocus_Close => Blank;
            public Image TabHoverActive_Close => Blank;
            public Image TabHoverInactive_Close => Blank;
            public Image TabHoverLostFocus_Close => Blank;
            public Image TabPressActive_Close => Blank;
            public Image TabPressInactive_Close => Blank;
            public Image TabPressLostFocus_Close => Blank;
        }

        private sealed class DockPaneStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new PlainDockPaneStrip(pane);
        }

        private sealed class DockPaneCaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new PlainDockPaneCaption(pane);
        }

        private sealed class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new PlainAutoHideStrip(panel);
        }

        /// <summary>
        /// The tabs of a pane: its contents' titles side by side; a click activates one.
        /// </summary>
        private sealed class PlainDockPaneStrip : DockPaneStripBase
        {
            /// <summary>
            /// Every tab is this wide whatever its text; a longer text is cut with an ellipsis in
            /// OnPaint.
            /// </summary>
            private const int TabWidth = 120;

            public PlainDockPaneStrip(DockPane pane) : base(pane)
            {
                // UserPaint and AllPaintingInWmPaint leave all drawing to OnPaint, ResizeRedraw
                // repaints the whole strip on resize, and double buffering avoids flicker.
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            /// <summary>
            /// The strip is one line of text plus 8 pixels of padding.
            /// </summary>
            protected override int MeasureHeight() => Font.Height + 8;

            /// <summary>
            /// Tabs never scroll, so a tab beyond the strip's width stays out of sight.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            /// <summary>
            /// Tab i starts at i times 120; the third tab (i = 2) covers x from 240 to 359.
            /// </summary>
            private Rectangle TabRectangle(int index) => new Rectangle(index * TabWidth, 0, TabWidth, Height);

            /// <summary>
            /// Finds the tab by a linear search; a point right of the last tab, or below the strip,
            /// gives -1. For example, x = 250 returns 2.
            /// </summary>
            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (TabRectangle(i).Contains(point))
                        return i;
                }
                return -1;
            }

            /// <summary>
            /// A tab not in the list has index -1, which gives a rectangle starting at x = -120.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab) => TabRectangle(Tabs.IndexOf(tab));

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                // The rectangle goes from strip coordinates to screen coordinates and then into
                // the pane's client coordinates, so the outline is relative to the pane.
                Rectangle r = RectangleToScreen(TabRectangle(index));
                path.AddRectangle(DockPane.RectangleToClient(r));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle r = TabRectangle(i);
                    // The active content's tab is filled with the window colour, the others with
                    // the control colour.
                    bool active = Tabs[i].Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    // Width and height are reduced by one because DrawRectangle covers one pixel
                    // past them; this keeps the right and bottom edges inside the tab.
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                // A mouse release over a tab activates its content; a release beside the tabs
                // changes nothing.
                int index = HitTest(e.Location);
                if (index >= 0)
                    DockPane.ActiveContent = Tabs[index].Content;
            }
        }

        /// <summary>
        /// The caption of a tool window: its title on the caption colour.
        /// </summary>
        private sealed class PlainDockPaneCaption : DockPaneCaptionBase
        {
            public PlainDockPaneCaption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            }

            /// <summary>
            /// The caption is one line of text plus 6 pixels of padding.
            /// </summary>
            protected override int MeasureHeight() => Font.Height + 6;

            protected override void OnPaint(PaintEventArgs e)
            {
                // The background and text colours both follow whether the pane is activated, so
                // active and inactive captions stay readable.
                e.Graphics.Clear(DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle,
                    DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>
        /// Auto-hidden windows are not shown as tabs. The strip spans the whole dock panel, clipped
        /// to its tab rows by a region that Mono does not apply, so it is shown only while a window
        /// is auto-hidden.
        /// </summary>
        private sealed class PlainAutoHideStrip : AutoHideStripBase
        {
            public PlainAutoHideStrip(DockPanel panel) : base(panel)
            {
                // Hidden from the start; OnRefreshChanges is the only place that shows it.
                Visible = false;
            }

            protected override void OnRefreshChanges()
            {
                // Sums the auto-hide panes on all four sides. For example, one left pane and none
                // elsewhere gives 1, which is greater than 0, so the strip is visible.
                Visible = PanesTop.Count + PanesBottom.Count + PanesLeft.Count + PanesRight.Count > 0;
            }

            protected override int MeasureHeight() => Font.Height + 8;

            /// <summary>
            /// An empty rectangle and a null hit mean no auto-hide tab is drawn or can be clicked.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab) => Rectangle.Empty;

            protected override IDockContent HitTest(Point point) => null;
        }
    }
}
