/*
 * Holds a component's name together with the outcome of installing it: error, installed or
 * updated.
 */
namespace fensaNor.Communication
{
  public class ComponentInfo
  {
    #region
    public string Name { get; set; }

    public enum eInstallResult
    {
      Error,
      Installed,
      Updated
    }

    public eInstallResult InstallResult { get; set; }
    #endregion
  }
}
