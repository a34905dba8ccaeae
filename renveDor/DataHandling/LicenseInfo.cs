/*
 * Mutable license record whose product code is also shown split into two 16-bit halves.
 */
namespace renveDor.DataHandling
{
    public sealed class LicenseInfo
    {
        #region Properties
        public long ProductCode { get; set; }
        public string DisplayProductCode
        {
            get
            {
                // The ushort cast keeps only bits 16–31; any higher bits are dropped.
                int hi = (ushort)(ProductCode >> 16);
                int lo = (ushort)(ProductCode & 0xffff);
                // ProductCode 0x20005 gives "2_5"; when the upper half is zero, only the lower
                // number shows, e.g. "7".
                return hi > 0 ? hi + "_" + lo : "" + lo;
            }
        }
        public string ProductName { get; set; }
        public string TicketID { get; set; }
        public string DongleNo { get; set; }
        public string ExpirationDate { get; set; }
        public string ActivationDate { get; set; }
        #endregion
    }
}
