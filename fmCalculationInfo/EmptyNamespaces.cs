// Namespaces named by using directives in this part that hold no types.
namespace fmGeo.Colors { }
namespace fmGeo.Geos.BezierSplines { }
namespace fmGeo.GeoMathematics { }
namespace fmGeo.Misc { }
