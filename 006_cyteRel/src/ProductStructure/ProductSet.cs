/*
 * Groups products under a file identifier and can produce a copy whose product list holds a Copy
 * of each product.
 */
using System.Collections.Generic;

namespace cyteRel.ProductStructure
{
  public class ProductSet
  {
    public string FileID { get; set; }

    private List<Product> products;
    public List<Product> Products
    {
      get
      {
        if (products == null)
          products = new List<Product>();
        return products;
      }
      // Replacing the list empties the old one in place, and a null value makes the next read
      // create an empty list.
      set
      {
        if (products != null)
        {
          products.Clear();
          products = null;
        }
        products = value;
      }
    }

    public ProductSet()
    {
    }

    public ProductSet(string fileid, List<Product> prods)
    {
      FileID = fileid;
      Products = prods;
    }

    /// <summary>
    /// Makes a copy of this product set and returns it
    /// </summary>
    public ProductSet Copy
    {
      get
      {
        // Null entries in Products are dropped from the copy.
        ProductSet prodsNew = new ProductSet(this.FileID, null);
        if (Products != null && Products.Count > 0)
        {
          foreach (Product p in Products)
          {
            if (p != null)
              prodsNew.Products.Add(p.Copy);
          }
        }
        return prodsNew;
      }
    }

  }
}
