/*
 * Plain enum whose default, zero value is Unknown.
 */
namespace melreLor
{
  public enum Started
  {
    Unknown,
    ByWizard,
    Implicitly,
    Explicitly
  }
}
