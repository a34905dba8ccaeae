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
