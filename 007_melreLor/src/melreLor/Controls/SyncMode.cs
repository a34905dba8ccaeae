/*
 * Plain enum whose default, zero value is Undefined.
 */
namespace melreLor.Controls
{
  public enum SyncMode
  {
    Undefined,
    Uninstall,
    Update,
    Install
  }
}
