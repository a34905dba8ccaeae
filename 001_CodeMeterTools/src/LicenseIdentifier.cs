/*
 * Holds a product code and product item reference as a plain pair of values, set through the
 * constructors or the properties with no checks on either value.
 */
using System;

namespace CodeMeterTools
{
  public class LicenseIdentifier
  {
    private UInt32 productCode;
    private UInt16 productItemReference;

    /// <summary>
    /// Both values start at zero when no arguments are given.
    /// </summary>
    public LicenseIdentifier()
    {
      ProductCode = 0;
      ProductItemReference = 0;
    }

    public LicenseIdentifier(UInt32 prodcode, UInt16 prodref)
    {
      ProductCode = prodcode;
      ProductItemReference = prodref;
    }

    public UInt32 ProductCode {
      get {
        return productCode;
      }
      set {
        productCode = value;
      }
    }

    public UInt16 ProductItemReference
    {
      get
      {
        return productItemReference;
      }
      set
      {
        productItemReference = value;
      }
    }
  }
}
