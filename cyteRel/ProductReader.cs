using System.Collections.Generic;
using cyteRel.ProductStructure;
using landaRex;

namespace cyteRel
{
    /// <summary>
    /// Looks up products in the product sets loaded into ProductData.
    /// </summary>
    public class ProductReader
    {
        /// <summary>
        /// Returns the first product, in set and list order, that holds a licence with this ID, or
        /// null when none does.
        /// </summary>
        public static Product GetProduct(string licenseID)
        {
            foreach (ProductSet set in ProductData.ProductSets.WhereNotNull())
            {
                foreach (Product prod in set.Products.WhereNotNull())
                {
                    foreach (License lic in prod.AllLicenses().Licenses.WhereNotNull())
                    {
                        if (lic.ID == licenseID)
                            return prod;
                    }
                }
            }
            return null;
        }
    }
}
