/*
 * Plain enum whose default, zero value is Unknown.
 */
namespace melreLor.Controls
{
  public enum DealerConfigValue
  {
    Unknown,
    Mandatory,
    Optional,
    Uninstall,
    Unconfigured,
    NoDealerConfig
  }
}
