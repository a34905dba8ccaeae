/*
 * Names one product item by product code and optional product item reference, the two values
 * CMTools copies into a CmAccess2 to open that item.
 */
namespace CodeMeterTools
{
    public class LicenseIdentifier
    {
        public uint ProductCode { get; set; }
        public long? ProductItemReference { get; set; }
        public string ItemIdentification { get; set; }
        public string Coli { get; set; }


        public override string ToString()
        {
            return string.Format("ProductCode: {0} - ProductItemReference {1}", ProductCode, ProductItemReference);
        }

        public LicenseIdentifier(long productCode, long? productItemReference)
        {
            // The unchecked cast wraps values outside the uint range, so -1 becomes 4294967295.
            ProductCode = (uint)productCode;
            ProductItemReference = productItemReference;
        }
    }
}
