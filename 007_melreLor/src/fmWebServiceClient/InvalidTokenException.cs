/*
 * Raised when ApiBase is constructed with a null or empty token.
 */
using System;

namespace fmWebServiceClient
{
  public class InvalidTokenException: Exception
  {
    public InvalidTokenException( string message ): base( message )
    {
    }
  }
}
