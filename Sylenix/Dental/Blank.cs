/*
 * Derives a display name from Name by replacing each "$$G" with "G".
 */
using System;
using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{
  public partial class Blank : DomainObject
  {
    public string DisplayName { get { return Name.Replace("$$G","G"); } }
  }
}
