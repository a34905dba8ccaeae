/*
 * Raised by ValidateRequest when the request object is not of the type the endpoint expects, which
 * it records.
 */
using System;

namespace fmWebServiceClient
{
  public class InvalidRequestTypeException: Exception
  {
    public InvalidRequestTypeException( Type expectedRequestType )
    {
      ExpectedRequestType = expectedRequestType;
    }

    public Type ExpectedRequestType { get; set; }
  }
}
