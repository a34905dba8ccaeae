// Namespaces that the program's files name in using lines and that hold nothing it uses.
namespace DataBinding { }
namespace valleDex.Resources { }
namespace Sylenix.Dental.OK4 { }
namespace Sylenix.Dental.Commands { }
namespace zalviNor.MessageBox { }
