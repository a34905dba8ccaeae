/*
 * Raised when the service host could not be reached at all, such as after a failed name lookup.
 */
using System;

namespace fmWebServiceClient
{
  public class NoConnectionException : Exception
  {
  }
}
