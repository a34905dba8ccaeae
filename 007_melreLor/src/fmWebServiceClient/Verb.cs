/*
 * HTTP methods that SendData handles; Undefined makes it return an empty string without sending.
 */
namespace fmWebServiceClient
{
  public enum Verb
  {
    Undefined,
    Get,
    Post,
    Delete
  }
}
