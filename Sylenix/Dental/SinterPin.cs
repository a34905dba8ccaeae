/*
 * Exposes a sinter pin's diameter, read and written through native calls on pin().
 */
using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{
  public sealed unsafe partial class SinterPin : DomainObject, IDeleteable
  {
    public double Diameter { get { return Module1.ajmw(pin()); } set { Module1.ajmv(pin(), value); } }
  }
}
