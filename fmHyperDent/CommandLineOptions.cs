/*
 * Adds Overlay and ProdClass option properties to those inherited from CommandLineOptionsBase.
 */
using landaRex;

namespace fmHyperDent
{
  public sealed class CommandLineOptions : CommandLineOptionsBase
  {
    [CommandLineOptionsBase.MakeValueLowerCaseAttribute]
    public string Overlay { get; set; }

    /// <summary>
    /// Holds -1 until something assigns a value.
    /// </summary>
    public int ProdClass { get; set; } = -1;

  }
}
