// Namespaces that files of this library name in using directives but that hold nothing the
// library uses; declared empty so the directives resolve.
namespace fmAppBase.TLSData.Reports { }
namespace fmAppBase.TLSData.Enums { }
namespace fmAppBase.Database { }
namespace velteZo { }
namespace fmUtils { }
namespace fmUtils.Graphics { }
namespace fmCompute { }
namespace fmInterfaceBase.Interfaces.Dental { }
namespace fmInterfaceBase.Interaction.ControlProgramming { }
namespace fmInterfaceBase.AppViews { }
namespace fmInterfaceBase.AppLogic.Utilities { }
namespace fmInterfaceBase.AppLogic.OpConditions { }
namespace fmInterfaceBase.AppLogic.Commands { }
namespace Sylenix.Utilities { }
namespace Sylenix.Utilities.Extensions { }
namespace Sylenix.Utils.UndoRedo { }
namespace Sylenix.Dental.UndoRedo { }
namespace Sylenix.MiscMeasures { }
namespace Sylenix.Graph { }
namespace zalviNor.Interaction { }
namespace zalviNor.Custom.Pricing { }
namespace alroTia.Property_Grid { }
