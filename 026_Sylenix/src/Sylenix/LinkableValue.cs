/*
 * Holds a native linkableValue pointer that starts as null. The constructor reads the static
 * converter field, which makes the runtime run that class's static initializer. That initializer
 * builds the single converter, whose constructor registers it with PropConv. Dispose(bool) does
 * nothing.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed class LinkableValue : IDisposable
{
  unsafe veltezo.linkableValue * mpLinkableValue;

  unsafe public LinkableValue()
  {
    mpLinkableValue = null;
    LinkedValuePropertyDataConverter converter = LinkedValuePropertyDataConverter.linkedValuePropdataConverter;
  }

  protected void Dispose(bool disposing)
  {
  }

  public void Dispose()
  {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }


}

}
}

public sealed class LinkedValuePropertyDataConverter : Sylenix.Dental.PropertyDataConverter
{
  LinkedValuePropertyDataConverter()
  {
    Sylenix.Dental.PropConv.registerDataConverter((Sylenix.Dental.PropertyDataConverter) this);
  }

  public static LinkedValuePropertyDataConverter linkedValuePropdataConverter = new LinkedValuePropertyDataConverter();
}
