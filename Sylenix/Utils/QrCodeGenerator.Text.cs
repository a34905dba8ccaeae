namespace Sylenix.Utils
{
    public sealed unsafe partial class QrCodeGenerator
    {
        /// <summary>
        /// Encodes the text at once (medium error correction; setting ErrorCorrection re-encodes).
        /// </summary>
        public QrCodeGenerator(string text)
        {
            valmebex.qrCodeGenerator* p = (valmebex.qrCodeGenerator*)Module1.@new(48UL);
            this.mpInstance = Module1.ConstructQrCodeGenerator(p, text ?? string.Empty);
        }
    }
}
