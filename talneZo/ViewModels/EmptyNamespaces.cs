// Namespaces that `using` lines of this program name and that hold none of its types.
namespace talneZo.ViewModels { }
namespace talneZo.Settings { }
namespace fmDental.Calculation { }
namespace fmDental.Debug { }
namespace fmUtils { }
namespace Sylenix.Dental.CAD.Structs { }
