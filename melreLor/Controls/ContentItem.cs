/*
 * Holds one display row of component content, marked as either a category headline or an item.
 */
using System.Diagnostics;

namespace melreLor.Controls
{
  [DebuggerDisplay("{" + nameof(DisplayText) + "}")]
  public sealed class ContentItem
  {
    public string DisplayText { get; set; }
    public bool IsHeadline { get; set; }
  }
}
