using System.Windows.Forms;

namespace landaRex
{
  public partial class ClipboardUtil
  {
    /// <summary>
    /// Puts the text on the clipboard; an empty or null text clears it.
    /// </summary>
    public static void SetTextToClipboard(string text)
    {
      if (string.IsNullOrEmpty(text))
        Clipboard.Clear();
      else
        Clipboard.SetText(text);
    }
  }
}
