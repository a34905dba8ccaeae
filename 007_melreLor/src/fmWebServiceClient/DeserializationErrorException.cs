/*
 * Raised when a response body parses as neither JSON nor XML; the message quotes the body and the
 * JSON error is the inner exception.
 */
using System;

namespace fmWebServiceClient
{
  public class DeserializationErrorException: Exception
  {
    public DeserializationErrorException( string message, Exception innerException ): base( message, innerException )
    {
    }
  }
}
