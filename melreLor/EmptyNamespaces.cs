// Namespaces the update centre's files import that hold nothing it uses.
namespace draviLio.AppLogic.Updates { }
namespace Sylenix.Dental.Logic { }
namespace Sylenix.Core { }
namespace zalviNor.Controls.ViewModel { }
namespace melreLor.Controls.BaseClasses { }
