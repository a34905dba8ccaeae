/*
 * Command-line switches; AppId, Overlay and AutoStart are also written into the autostart command
 * line.
 */
using landaRex;

namespace valleDex
{
  public sealed class CommandLineOptions : CommandLineOptionsBase
  {
    public string AppId { get; set; }
    public bool AutoStart { get; set; }
    public bool DeleteActivityLog { get; set; }
    public string Overlay { get; set; }
    public int ProdClass { get; set; }
    public bool ShowHdWindow { get; set; }
  }
}
