/*
 * Describes a single license entry on top of the shared LicenseData fields, adding an identifier,
 * a name, a product code and whether that code is product specific. The product code is turned
 * into display text, the license can be duplicated through Copy, and ToString picks the label
 * shown for it.
 */
using System.Collections;
using System;

namespace cyteRel.ProductStructure
{
  public class License : LicenseData
  {
    public long PC { get; set; }

    /// <summary>
    /// With IsProductSpecific set, bits 16 to 31 and bits 0 to 15 of PC are joined by an
    /// underscore, so PC 131077 (0x00020005) gives "2_5"; otherwise only bits 0 to 15 are shown,
    /// giving "5". Any higher bits are dropped by the casts.
    /// </summary>
    public string DisplayProductCode
    {
      get
      {
        UInt16 upper;
        UInt16 lower;

        if (IsProductSpecific)
        {
          upper = (UInt16)(PC >> 16);
          lower = (UInt16)PC;
          return upper.ToString() + "_" + lower.ToString();
        }
        else
        {
          lower = (UInt16)PC;
          return lower.ToString();
        }
      }
    }
    public bool IsProductSpecific { get; set; }

    public License(string id, string name, string productName, long pc, bool ps,
      bool timeBomb, bool timeBombActivated,
      bool licenseCountUsed, uint licenseCount,
      bool expirationDateUsed, DateTime expirationDate,
      bool maintenanceDateUsed, DateTime maintenanceDate,
      ExtendedProtectedDataSet epd, BitArray bitArray, BitArray bitArrayMandatory) 
      : base (productName, timeBomb, timeBombActivated, licenseCountUsed, licenseCount,
        expirationDateUsed, expirationDate, maintenanceDateUsed, maintenanceDate,
        epd, bitArray, bitArrayMandatory)
    {
      ID = id;
      Name = name;
      PC = pc;
      IsProductSpecific = ps;
    }

    /// <summary>
    /// Makes a copy of this license and returns it
    /// </summary>
    public License Copy
    {
      get
      {
        // The feature bit arrays are cloned, so later edits to the copy's bits do not reach this
        // license.
        return new License(ID, Name, ProductName, PC, IsProductSpecific,
          TimeBomb, TimeBombActivated,
          LicenseCountUsed, LicenseCount,
          LicenseExpirationDate.DateUsed, LicenseExpirationDate.Date,
          LicenseMaintenanceDate.DateUsed, LicenseMaintenanceDate.Date,
          EPD.Copy, (BitArray)FeatureMap_BITS.Clone(),
          (BitArray)FeatureMapMandatory_BITS.Clone());
      }
    }

    public override string ToString()
    {
      if (string.IsNullOrEmpty(ProductName))
        return Name;
      else
        return ProductName;
    }
  }
}
