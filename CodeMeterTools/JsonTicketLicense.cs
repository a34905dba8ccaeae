/*
 * Holds one ticket license record as public fields with no logic of its own; any field not
 * assigned keeps its default of 0, false or null.
 */
namespace CodeMeterTools
{
  #region JsonEntries

  public class JsonTicketLicense
  {
    public int TicketLicenseId;
    public string Name;
    public string ItemIdentification;
    public bool ReturnAllowed;
    public string ReturnType;
    public bool SplitAllowed;
    public string ActivationType;
    public int ActivationCountCurrent;
    public string NextActivation;
    /// <summary>
    /// Either array stays null until outside code assigns it, and may also be empty.
    /// </summary>
    public JsonLicensingSystem[] LicensingSystem;
    public JsonActivation[] Activation;
    public int SplitLicenseQuantity;
    public bool LicensingSystemSwitchAllowed;
    public bool CanBeActivated;
    public string ProductCode;
    public string ProductText;
    public string Coli;
  }

  #endregion JsonEntries
}
