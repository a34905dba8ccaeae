/*
 * Immutable message about one part, identified by Guid, carrying a severity and text fixed at
 * construction.
 */
using System;
using System.Diagnostics;


namespace fmHyperDent.API
{

    /// <summary>
    /// The debugger shows each message as part id, severity, then text.
    /// </summary>
    [DebuggerDisplay("{PartId} {Severity}: {Text}")]
    public class PartMessage
    {
        public PartMessage(Guid partId, MsgSeverity severity, string text)
        {
            PartId = partId;
            Severity = severity;
            Text = text;
        }

        public Guid PartId { get; }
        public MsgSeverity Severity { get; }
        public string Text { get; }
    }
}
