// Namespaces that files of this program name in using directives but that hold nothing the
// program uses; declared empty so the directives resolve.
namespace fmHyperDentBase { }
namespace fmHyperDentBase.Controls { }
namespace fmHyperDentBase.Companion { }
namespace fmGeometry { }
namespace Sylenix.IO { }
namespace Sylenix.General { }
namespace Sylenix.Dental.AppLogic { }
namespace fmInterfaceBase.GlobalSettings { }
namespace RangeSelector { }
namespace fmHyperDentCompact.AppLogic { }
namespace fmHyperDentWPF.Utilities { }
namespace fmHyperDentWPF.Elements { }
namespace fmHyperDentWPF.UserInterface { }
namespace fmHyperDentWPF.Helpers { }
namespace fmHyperDentWPF.Elements.Selection { }
namespace fmHyperDentBase.Database { }
