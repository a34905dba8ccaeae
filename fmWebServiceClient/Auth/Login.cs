/*
 * Posts the identifier and password as JSON to auth/local under ApiBaseUrl and returns the Jwt
 * from the reply. Validation requires a LoginRequest with both fields set; the default constructor
 * means no bearer header is sent.
 */
using Newtonsoft.Json;

namespace fmWebServiceClient.Auth
{
  public sealed class Login: ApiBase
  {
    public LoginResponse SendRequest( LoginRequest request )
    {
      return SendRequestInternal<LoginResponse>( ApiBaseUrl + "auth/local", Verb.Post, request );
    }

    protected override void ValidateRequest( object request )
    {
      LoginRequest loginRequest = request as LoginRequest;
      if ( loginRequest == null )
        throw new InvalidRequestTypeException( typeof( LoginRequest ) );
      AssertIsNotNullOrEmpty( loginRequest.Identifier, "Identifier" );
      AssertIsNotNullOrEmpty( loginRequest.Password, "Password" );
    }
  }
  
  public sealed class LoginRequest: SerializableObject
  {
    [ JsonProperty( "identifier" ) ]
    public string Identifier { get; set; }
    /// <summary>
    /// Serialized as lowercase "password"; TrimConverter strips leading and trailing spaces from it
    /// before sending.
    /// </summary>
    [ JsonProperty( "password" ) ]
    public string Password { get; set; }
  }
  
  public sealed class LoginResponse: SerializableObject
  {
    public string Jwt { get; set; }
  }
}
