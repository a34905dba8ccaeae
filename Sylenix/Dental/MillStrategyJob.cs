/*
 * Makes a mill strategy job's string form its Name.
 */
using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{ 
  public sealed partial class MillStrategyJob : DomainObject
  { 
    public sealed override string ToString()
    {
      return(Name);
    }
  }
}
