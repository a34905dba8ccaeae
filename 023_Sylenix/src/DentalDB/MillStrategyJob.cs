/*
 * Mill strategy job domain object whose string form is its Name.
 */
using System;

namespace Sylenix.DentalDB
{
  public sealed class MillStrategyJob : Dental.DomainObject
  {
    
    #region overrides
    #region Object.ToString

    public sealed override String ToString()
    {
      return Name;
    }
    #endregion
    #endregion
  }
}
