// Namespaces the database wrappers import that hold nothing this library uses.
namespace Sylenix.Mfc { }
namespace Sylenix.DentalUtils { }
namespace Sylenix.DentalCoreUtils { }
