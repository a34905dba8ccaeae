// Namespace named by a using directive in this part that holds no types.
namespace Sylenix.Math { }
