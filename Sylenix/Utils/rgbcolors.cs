namespace Sylenix.Utils
{
    /// <summary>
    /// Named colors; each call gives a new color object.
    /// </summary>
    public sealed class RgbColors
    {
        public static RgbColor Red
        {
            get { return new RgbColor(255, 0, 0); }
        }

        public static RgbColor Black
        {
            get { return new RgbColor(0, 0, 0); }
        }
    }
}
