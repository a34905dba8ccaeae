/*
 * Turns a license set into a product by looking up each license ID through ProductReader and
 * returning a copy of the first product found. Null is returned when the set is null, its license
 * list is null, or no license resolves to a product.
 */
using System.Collections.Generic;
using cyteRel.ProductStructure;

namespace cyteRel
{
    public class CyteRelUtils
    {
        public Product LicenseSetToProduct(LicenseSet licSet)
        {
            Product prod = null;
            if (licSet == null)
                return prod;

            List<License> lics = licSet.Licenses;
            if (lics == null)
                return prod;

            int i;
            for (i = 0; i < lics.Count; i++)
            {
                License licObj = lics[i];
                if (licObj == null)
                    continue;

                // Licenses are tried in list order and null entries are skipped. With licenses X
                // (unknown) and Y (known), X is passed over and a copy of Y's product is returned.
                Product prodPlus = ProductReader.GetProduct(licObj.ID);
                if (prodPlus != null)
                {
                    prod = prodPlus.Copy;
                    break;
                }
            }

            if (prod != null)
            {
                for (i = 0; i < lics.Count; i++)
                {
                    License licObj = lics[i];
                    if (licObj == null)
                        continue;
                }
            }

            return prod;
        }  
    } // End CyteRelUtils: public class CyteRelUtils
}
