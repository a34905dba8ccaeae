/*
 * Reads the green and blue bytes at offsets 1 and 2 of the native color.
 */
namespace Sylenix.Utils
{
    /// <summary>
    /// Green and blue follow red in the native 3 bytes.
    /// </summary>
    public sealed unsafe partial class RgbColor
    {
        public byte Green
        {
            get
            {
                byte value = ((byte*)this.mRgbColor)[1];
                // KeepAlive keeps this wrapper reachable until the native read has completed.
                System.GC.KeepAlive(this);
                return value;
            }
        }

        public byte Blue
        {
            get
            {
                byte value = ((byte*)this.mRgbColor)[2];
                System.GC.KeepAlive(this);
                return value;
            }
        }
    }
}
