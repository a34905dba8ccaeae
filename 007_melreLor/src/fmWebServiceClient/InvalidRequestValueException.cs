/*
 * Raised by the Assert helpers with a message naming the failing field.
 */
using System;

namespace fmWebServiceClient
{
  public class InvalidRequestValueException: Exception
  {
    public InvalidRequestValueException( string message ): base( message )
    {
    }
  }
}
