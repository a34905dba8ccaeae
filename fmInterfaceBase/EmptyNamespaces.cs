// Namespaces that files of this library name in using directives but that hold nothing the
// library uses; declared empty so the directives resolve.
namespace GRV10 { }
namespace nsDesign { }
namespace fmDesign { }
namespace fmUtils { }
namespace fmCompute { }
namespace fmInterfaceController { }
namespace fmGraphics.Commands { }
namespace fmNonObservables.commands { }
namespace fmInterfaceBase.GUI { }
namespace Sylenix.Database { }
namespace Sylenix.FmGeo { }
namespace Sylenix.Geometry { }
namespace Sylenix.Utilities { }
namespace Sylenix.Dental.Edit { }
namespace Sylenix.Dental.Numerics { }
