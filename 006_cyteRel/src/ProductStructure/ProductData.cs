/*
 * Holds one program-wide list of product sets in a static field and looks up a set by its file
 * identifier. The lookup returns the first set whose FileID equals the given string, or null when
 * the list is empty or nothing matches.
 */
using System.Collections.Generic;

namespace cyteRel.ProductStructure
{
  public class ProductData
  {
    // statics
    private static List<ProductSet> prodSets;

    public static List<ProductSet> ProductSets
    {
      get
      {
        if (prodSets == null)
          prodSets = new List<ProductSet>();
        return prodSets;
      }
      set
      {
        if (prodSets != null)
        {
          prodSets.Clear();
          prodSets = null;
        }
        prodSets = value;
      }
    }

    public ProductData()
    {
    }

    public static ProductSet GetProducts(string fileID)
    {
      if (ProductSets == null || ProductSets.Count == 0) return null;

      foreach (ProductSet ps in ProductSets)
      {
        if (ps != null && ps.FileID == fileID)
        {
          return ps;
        }
      }
      return null;
    }
  }
}
