/*
 * Reports a component result as its name, a status, a progress percentage and a list of
 * ComponentInfo entries, each carrying its own install outcome.
 */
using System.Collections.Generic;

namespace fensaNor.Communication
{
  public class ComponentResultInfo
  {
    #region
    public string Name { get; set; }

    public enum eStatus
    {
      Error,
      Installed,
      Updated
    }

    public eStatus Status { get; set; }

    public int ProgressPercentage { get; set; }

    public List<ComponentInfo> ComponentInfos { get; set; }
    #endregion
  }
}
