using System;

namespace valleDex.Model
{
  /// <summary>
  /// One line of a batch's log, kept as a JSON object per line in the batch's log file.
  /// </summary>
  public sealed class BatchLogMessage
  {
    public DateTime CreatedAt { get; set; }

    public BatchLogMessageClient Client { get; set; }

    public BatchLogMessageLevel Level { get; set; }

    public string Text { get; set; }

    /// <summary>
    /// The line replaces the one before it (e.g. a progress text).
    /// </summary>
    public bool OverwriteLast { get; set; }

    public override string ToString()
    {
      return CreatedAt.ToString("G") + "\t" + Client + "\t" + Level + "\t" + Text;
    }
  }
}
