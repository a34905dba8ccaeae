using System.Diagnostics;

namespace melreLor.Controls
{
   /// <summary>
   /// Represents a line of content for presentation.
   /// </summary>
   [DebuggerDisplay("{DisplayText}")]
   public sealed class ContentItem
   {
      /// <summary>
      /// Actual text to display.
      /// </summary>
      public string DisplayText { get; set; }

      /// <summary>
      /// Indicates if this content item has to be displayed as a headline.
      /// </summary>
      public bool IsHeadline { get; set; }
   }
}
