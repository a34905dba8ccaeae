/*
 * Creates one tool property data converter in a static field; its constructor registers it with
 * PropConv.
 */
namespace Sylenix.DentalDB
{
  public sealed class ToolPropConv : Sylenix.Dental.PropertyDataConverter
  {
    private ToolPropConv() 
    { 
      Sylenix.Dental.PropConv.registerDataConverter(this);
    }
    public static ToolPropConv toolPropdataConverter = new ToolPropConv();
  }
}
