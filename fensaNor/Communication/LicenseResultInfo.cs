/*
 * Pairs a text message with a list of DongleInfo entries.
 */
using System.Collections.Generic;

namespace fensaNor.Communication
{
  public class LicenseResultInfo
  {
    #region
    public string Message { get; set; }

    public List<DongleInfo> DongleInfos { get; set; }
    #endregion
  }
}
