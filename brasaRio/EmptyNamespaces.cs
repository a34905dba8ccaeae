// Namespaces that `using` lines of this program name and that no assembly declares.
// Declared empty so that those lines compile; they hold no types.
namespace Sylenix.fmHyperDent.HDBase.AppGlobal { }
