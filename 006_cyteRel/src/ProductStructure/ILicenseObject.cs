namespace cyteRel.ProductStructure
{
  public enum PPDefinition
  {
    DefaultPP,
    FixedPP,
    UserDefinedPP
  }

  public interface ILicenseObject
  {
    /// <summary>
    /// CodeMeter Time-bomb.
    /// </summary>
    bool TimeBomb { get; set; }
    bool LicenseCountUsed { get; set; }
    uint LicenseCount { get; set; }
    LicenseDate LicenseExpirationDate { get; set; }
    LicenseDate LicenseMaintenanceDate { get; set; }
    ExtendedProtectedDataSet EPD { get; set; }
    LicensePermission Permission { get; set; }
    /// <summary>
    /// If the license can be used commercially.
    /// </summary>
    bool IsCommercial { get; set; }
    /// <summary>
    /// If the license is a network license.
    /// </summary>
    bool IsNetworkLicence { get; set; }
    /// <summary>
    /// If the object represents a product.
    /// </summary>
    bool IsProduct { get; set; }
    /// <summary>
    /// Changes a property
    /// </summary>
    void ChangeProperty(string propName, object value);
    /// <summary>
    /// Package passes the old value down to every nested package; the two-argument overload calls
    /// this one with a null old value.
    /// </summary>
    void ChangeProperty(string propName, object newValue, object oldValue);
  }
}
