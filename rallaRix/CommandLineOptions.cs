/*
 * Adds an Overlay option, marked MakeValueLowerCase, to the base options.
 */
using landaRex;

namespace rallaRix {
  public sealed class CommandLineOptions : CommandLineOptionsBase {
    [MakeValueLowerCase]
    public string Overlay { get; set; }
  }
}
