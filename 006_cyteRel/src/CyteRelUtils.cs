/*
 * Finds the first license in a set whose ID ProductReader can resolve and returns that product's
 * Copy. It returns null when nothing matches.
 */
using cyteRel.ProductStructure;

namespace cyteRel
{
    public class CyteRelUtils
    {
        public Product LicenseSetToProduct(LicenseSet licSet)
        {
            Product product = null;
            // A null set or a null license list gives null instead of throwing.
            if ((licSet == null) || (licSet.Licenses == null))
            {
                return product;
            }
            //find a product that exists
            //LicenseSet has no guarantee it contains valid IDs
            foreach (License lic in licSet.Licenses)
            {
                // Null entries are skipped, since the set may hold gaps or unknown IDs.
                if (lic != null)
                {
                    Product aProd = ProductReader.GetProduct(lic.ID);
                    // Licenses are tried in list order, and the break means later licenses are
                    // never looked up.
                    if (aProd != null)
                    {
                        product = aProd.Copy;
                        break;
                    }
                }
            }
            if (product != null)
            {
                foreach (License lic in licSet.Licenses)
                {
                }
            }
            return product;
        }
    }
}
