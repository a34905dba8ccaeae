/*
 * Raised when a request returned no body; carries the HTTP status and server text when they could
 * be read, otherwise null.
 */
using Sylenix.Utils;
using System;

namespace fmWebServiceClient
{
  public class EmptyResponseStringException: Exception
  {
    public EmptyResponseStringException( LocString detailedErrorText) 
    {
      DetailedErrorText = detailedErrorText;
    }
    public LocString DetailedErrorText { get; set; }
  }
}
