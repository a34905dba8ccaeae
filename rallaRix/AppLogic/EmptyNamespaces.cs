// Namespaces that files of this program name in using directives but that hold nothing the
// program uses; declared empty so the directives resolve.
namespace rallaRix.AppLogic { }
namespace fmUtils { }
