namespace fmInterfaceBase.Interaction
{
    /// <summary>
    /// A position in a view's client area, in pixels.
    /// </summary>
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public Point(double x, double y)
            : this((int)x, (int)y)
        {
        }

        public static implicit operator System.Drawing.Point(Point p)
        {
            return new System.Drawing.Point(p.X, p.Y);
        }
    }

    /// <summary>
    /// A size in pixels.
    /// </summary>
    public struct Size
    {
        public int Width;
        public int Height;

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }
}
