/*
 * Exposes a connector's shape, size, milling-cut and blank-dependence settings as read-write
 * properties. Each getter and setter passes straight to a native call on the connector() handle,
 * so nothing is cached here.
 */
using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{
  public sealed unsafe partial class Connector : DomainObject, IDeleteable
  {
    /// <summary>
    /// ShapeType is passed through as a raw int, with no enum conversion.
    /// </summary>
    public int ShapeType { get { return Module1.ajdz(connector()); } set { Module1.ajdy(connector(), value); } }
    public double Diameter { get { return Module1.ajdv(connector()); } set {  Module1.ajdu(connector(), value); } }
    public double Width { get { return Module1.ajdx(connector()); } set {  Module1.ajdw(connector(), value); } }
    public double MillingCutPercentage { get { return Module1.ajed(connector()); } set { Module1.ajec(connector(), value); } }
    public double MillingCutObjectDist { get { return Module1.ajef(connector()); } set { Module1.ajee(connector(), value); } }
    public bool BlankDependent { get { return Module1.ajdp(connector()); } set { Module1.ajdo(connector(), value); } }
  }
}
