using System;
using System.Collections.Generic;


namespace CodeMeterTools
{
  // Class with information about a license of a user.
  [System.Diagnostics.DebuggerDisplay("{ProductName}")]
  public class UserLicenseInformation
  {
    private List<EntryData> mData;


    /// <summary>
    /// ID of the TicketLicense the BildLicense was created from
    /// </summary>
    public string TicketID { get; set; }

    /// <summary>
    /// Product code of a license
    /// </summary>
    public uint ProductCode
    {
      get
      {
        // ProductCode and ProductItemReference are stored in LicenseID and not kept separately.
        // Replacing LicenseID, or setting it to null, changes or breaks both properties.
        return LicenseID.ProductCode;
      }
      set
      {
        LicenseID.ProductCode = value;
      }
    }

    /// <summary>
    /// Product item reference of a license
    /// </summary>
    public ushort ProductItemReference
    {
      get
      {
        return LicenseID.ProductItemReference;
      }
      set
      {
        LicenseID.ProductItemReference = value;
      }
    }


    /// <summary>
    /// Feature map  of a license.
    /// </summary>
    public uint FeatureMap { get; set; }

    /// <summary>
    /// Checks if a flag or bit is set in the FeatureMap.
    /// </summary>
    /// <param name="idx">Index of the flag in the range from 0 to 31.</param>
    /// <returns>True means that this flag or bit is set in the FeatureMap.</returns>
    public bool FeatureMap_IsBitSet(int idx)
    {
      // Negative indexes return false instead of reaching BitArray, which would throw.
      if (idx < 0)
      {
        return false;
      }
      // BitArray puts bit 0 at the least significant bit, so 0x80000000 has only index 31 set.
      System.Collections.BitArray ba = new System.Collections.BitArray(new int[] { (int)FeatureMap });
      return ba.Get(idx);
    }

    /// <summary>
    /// Name of the product of a license.
    /// </summary>
    public string ProductName { get; set; }

    /// <summary>
    /// Information in the license identification part.
    /// </summary>
    public LicenseIdentifier LicenseID { get; set; } = new LicenseIdentifier();

    /// <summary>
    /// Generic container for license add-on information.
    /// </summary>
    public List<EntryData> Data
    {
      get
      {
        // The list is created on first read, so Data never returns null. It has no setter; add
        // entries to the list it returns.
        if (mData == null)
        {
          mData = new List<EntryData>();
        }
        return mData;
      }
    }

    /// <summary>
    /// License used counter.
    /// </summary>
    public uint UnitCounter { get; set; }

    /// <summary>
    /// Expiration time.
    /// </summary>
    public DateTime ExpirationTime { get; set; }

    /// <summary>
    /// Start date of the maintenance period.
    /// </summary>
    public DateTime MaintenancePeriodStart { get; set; }

    /// <summary>
    /// End date of the maintenance period.
    /// </summary>
    public DateTime MaintenancePeriodEnd { get; set; }

    /// <summary>
    /// Time when the license was activated.
    /// </summary>
    public DateTime ActivationTime { get; set; }

    /// <summary>
    /// Amount of units of this license
    /// </summary>
    public uint LicenseQuantity { get; set; }
  }

  // Entry of license add-on information.
  public class EntryData
  {
    /// <summary>
    /// Gets the ID
    /// </summary>
    public uint ID { get; }

    /// <summary>
    /// Gets the value 
    /// </summary>
    public string Value { get; }

    /// <summary>
    /// Constructor for entry data
    /// </summary>
    /// <param name="id">ID of the item</param>
    /// <param name="value">Value of the item</param>
    public EntryData(uint id, string value)
    {
      // ID and Value are fixed once the object is built; to change an entry, replace it in the
      // list.
      ID = id;
      Value = value;
    }
  }
}
