/*
 * Holds a native profile set pointer. Disposing clears the pointer and calls Module1.akmf. A
 * second Dispose finds null and skips the call.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed class LabeledTagProfileSet : IDisposable
{
  unsafe veltezo.labeledTagProfileSet * mpInstance;

  unsafe void ReleaseInstance()
  {
    if (mpInstance != null)
    {
      mpInstance = null;
      Module1.akmf();
    }

    GC.KeepAlive(this);
  }

  unsafe protected void Dispose(bool disposing)
  {
    if (disposing)
      ReleaseInstance();
  }

  public void Dispose()
  {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }


}

}
}
