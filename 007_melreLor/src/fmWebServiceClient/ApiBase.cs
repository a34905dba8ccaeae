/*
 * Base for typed clients of a JSON web service: a subclass builds a URL, calls SendRequestInternal
 * and gets the reply body back as T. SendRequestInternal first runs the subclass's
 * ValidateRequest. ServerRequest then serializes the request object and sends it through SendData,
 * adding the bearer token if one was given, and turns web errors into either a connection failure
 * or a null body with error details. The raw body is kept in ResponseAsString, then parsed as
 * JSON, with XML as a fallback. Base URLs come from app settings, read once per instance, with
 * built-in defaults.
 */
using Sylenix.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace fmWebServiceClient
{
  /// <summary>
  /// Abstract base; each subclass supplies ValidateRequest and its own public SendRequest.
  /// </summary>
  public abstract class ApiBase
  {
    /// <summary>
    /// Defaults used when the ActivityBaseUrl or ApiBaseUrl app setting is missing or empty.
    /// </summary>
    private const string kApiBaseUrl = "https://api.service-portal.example/";
    private const string kActivityBaseUrl = "https://activity.service-portal.example/";

    /// <summary>
    /// Sent as a bearer token when not null or empty; the parameterless constructor leaves it null,
    /// so no Authorization header is added.
    /// </summary>
    protected string mToken;
    private string mActivityBaseUrl;
    private string mApiBaseUrl;

    public ApiBase()
    {
    }

    /// <summary>
    /// Rejects a null or empty token up front rather than sending requests without authorization.
    /// </summary>
    public ApiBase( string token )
    {
      if ( String.IsNullOrEmpty( token ) )
        throw new InvalidTokenException( "The token must not be null or empty." );

      mToken = token;
    }
    
    /// <summary>
    /// Throws NoConnectionException when ServerRequest reports the host unreachable. Throws
    /// EmptyResponseStringException, with HTTP details when available, when a web error left no
    /// body, and DeserializationErrorException when neither JSON nor XML parsing succeeds.
    /// </summary>
    protected T SendRequestInternal<T>( string address, Verb method, object request = null )
    {
      ValidateRequest( request );

      string data;
      if ( !ServerRequest( address, method, request, out data, out LocString detailedErrorText ) )
      {
        throw new NoConnectionException();
      }

      // Stored before parsing, so the raw body is still readable through ResponseAsString after a
      // deserialization failure.
      ResponseAsString = data ?? throw new EmptyResponseStringException( detailedErrorText );

      try
      {
        return JsonConvert.DeserializeObject<T>( data );
      }
      catch ( Exception ex )
      {
        // XML fallback; if it also fails, its own error is dropped and the JSON error becomes the
        // inner exception.
        try
        {
          XmlSerializer x = new XmlSerializer( typeof( T ) );
          var stringReader = new StringReader( data );
          return ( T )x.Deserialize( stringReader );
        }
        catch
        {
          // oops stick with original exception from json deserialization
        }
        throw new DeserializationErrorException( "error deserializing \"" + data + "\"", ex );
      }
    }

    /// <summary>
    /// Returns false only for a WebException with no response whose status is
    /// NameResolutionFailure, KeepAliveFailure or UnknownError; every other outcome returns true,
    /// with response left null after any WebException.
    /// </summary>
    private bool ServerRequest( string address, Verb method, object request, out string response, out LocString detailedErrorText )
    {
      response = null;
      detailedErrorText = null;

      // A null request sends no body; otherwise strings are trimmed by TrimConverter and null
      // properties are left out of the JSON.
      string data = request == null ? null : JsonConvert.SerializeObject( request, Formatting.None, new JsonSerializerSettings()
      {
        Converters = new TrimConverter[] { new TrimConverter() },
        Formatting = Formatting.None,
        NullValueHandling = NullValueHandling.Ignore
      } );
      using ( WebClientWithLongerTimeout webClient = new WebClientWithLongerTimeout() )
      {
        webClient.Encoding = Encoding.UTF8;
        webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
        if ( !String.IsNullOrEmpty( mToken ) )
        {
          webClient.Headers[HttpRequestHeader.Authorization] = "Bearer " + mToken;
        }

        try
        {
          response = SendData( webClient, method, address, data );
        }
        catch ( WebException exception )
        {
          // Builds the localized detail text from the HTTP status and body; when there is no
          // response the cast gives null, the next line throws, and the catch resets the detail to
          // null.
          try
          {
            HttpWebResponse httpResponse = ( HttpWebResponse )exception.Response;
            HttpStatusCode statusCode = httpResponse.StatusCode;
            // For example, a 404 reply fills number with 404 and text with NotFound.
            detailedErrorText = new LocString( "UsageDataCollection_TicketValidationFailedDetails", "HTTP error: [number] ([text])\n\nServer response:\n[response]" );
            detailedErrorText.InsertParameter( "number", ( int )statusCode );
            detailedErrorText.InsertParameter( "text", statusCode.ToString() );
            // Placeholder kept when the error response has no readable body.
            string serverResponse = "--";
            Stream responseStream = httpResponse.GetResponseStream();
            if ( ( responseStream != null ) && ( responseStream.Length > 0 ) )
            {
              serverResponse = new StreamReader( responseStream ).ReadToEnd();
            }
            detailedErrorText.InsertParameter( "response", serverResponse );
          }
          catch
          {
            detailedErrorText = null;
          }

          // A WebException that carried a response, or that failed with any other status such as a
          // timeout, counts as reached; the caller then sees the null response.
          return exception.Response != null || ( exception.Status != WebExceptionStatus.NameResolutionFailure &&
                                                 exception.Status != WebExceptionStatus.KeepAliveFailure &&
                                                 exception.Status != WebExceptionStatus.UnknownError );
        }
      }
      return true;
    }

    /// <summary>
    /// Virtual so subclasses can change how a verb is sent; Post uses UploadString's default POST
    /// method, Delete sends an empty body, and Undefined yields an empty string without any
    /// request.
    /// </summary>
    protected virtual string SendData( WebClient webClient, Verb method, string address, string data )
    {
      switch ( method )
      {
        case Verb.Get:
          return webClient.DownloadString( address );
        case Verb.Post:
          return webClient.UploadString( address, data );
        case Verb.Delete:
          return webClient.UploadString( address, "DELETE", String.Empty );
        default:
          return String.Empty;
      }
    }

    /// <summary>
    /// Doubles whatever timeout the base request carries, so the usual 100 seconds of an
    /// HttpWebRequest becomes 200.
    /// </summary>
    public class WebClientWithLongerTimeout: WebClient
    {
      protected override WebRequest GetWebRequest( Uri address )
      {
        var request = base.GetWebRequest( address );
        request.Timeout *= 2;
        return request;
      }
    }
    

    #region AssertMethods
    /// <summary>
    /// Called before every request with the object to be sent, which is null for GET endpoints;
    /// implementations throw to stop the request.
    /// </summary>
    protected abstract void ValidateRequest( object request );
    /// <summary>
    /// Requires a non-empty list and checks each entry, naming a failure like "ids[2]" for the
    /// third item.
    /// </summary>
    protected void AssertAreTicketIds( List<string> value, string valueName )
    {
      AssertIsNotEmpty( value, valueName );
      for ( int index = 0, count = value.Count; index < count; index++ )
      {
        AssertIsTicketId( value[index], string.Format( "{0}[{1}]", valueName, index ) );
      }
    }

    protected void AssertIsDate( string value, string valueName )
    {
      AssertIsNotNullOrEmpty( value, valueName );
      // Trimming only affects the checks here; the caller's string is unchanged.
      value = value.Trim();
      DateTime valueAsDateTime;
      // The pattern fixes the shape, and TryParse rejects impossible values such as month 13.
      if ( !Regex.IsMatch( value, "^[0-9]{4}-[0-9]{2}-[0-9]{2}$" ) || !DateTime.TryParse( value, out valueAsDateTime ) )
        throw new InvalidRequestValueException( "Field " + valueName + " must contain a date.\nExpected: YYYY-MM-DD\nActual: " + value );
    }

    protected void AssertIsNotEmpty( string value, string valueName )
    {
      // Only the empty string fails; null passes, unlike AssertIsNotNullOrEmpty.
      if ( value == string.Empty )
        throw new InvalidRequestValueException( valueName + " must not be empty." );
    }

    protected void AssertIsNotEmpty<T>( List<T> value, string valueName )
    {
      if ( value.IsNullOrEmpty() )
        throw new InvalidRequestValueException( valueName + " must not be empty." );
    }

    protected void AssertIsNotNegative( int value, string valueName )
    {
      if ( value < 0 )
        throw new InvalidRequestValueException( valueName + " must not be negative." );
    }

    protected void AssertIsNotNull( object value, string valueName )
    {
      if ( value == null )
        throw new InvalidRequestValueException( valueName + " must not be null." );
    }

    protected void AssertIsNotNullOrEmpty( string value, string valueName )
    {
      if ( String.IsNullOrEmpty( value ) )
        throw new InvalidRequestValueException( valueName + " must not be null or empty." );
    }

    protected void AssertIsPositive( long value, string valueName )
    {
      if ( value <= 0 )
        throw new InvalidRequestValueException( valueName + " must be positive" );
    }

    protected void AssertIsTicketId( string value, string valueName )
    {
      AssertIsNotNullOrEmpty( value, valueName );
      value = value.Trim();
      // Five groups of five uppercase letters or digits joined by hyphens; lowercase input fails,
      // and surrounding spaces are tolerated by the Trim above.
      if ( !Regex.IsMatch( value, "^[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}$" ) )
        throw new InvalidRequestValueException( "Field " + valueName + " must contain a ticket id.\nExpected: XXXXX-XXXXX-XXXXX-XXXXX-XXXXX\nActual: " + value );
    }
    #endregion AssertMethods
    #region Properties

    protected string ActivityBaseUrl
    {
      get
      {
        // Cached on first read per instance, so a later settings change is not seen by the same
        // instance.
        if ( mActivityBaseUrl == null )
        {
          string activityBaseUrl = ConfigurationManager.AppSettings[ "ActivityBaseUrl" ];
          mActivityBaseUrl = String.IsNullOrEmpty( activityBaseUrl ) ? kActivityBaseUrl : activityBaseUrl;
        }
        return mActivityBaseUrl;
      }
    }

    protected string ApiBaseUrl
    {
      get
      {
        if ( mApiBaseUrl == null )
        {
          string apiBaseUrl = ConfigurationManager.AppSettings["ApiBaseUrl"];
          mApiBaseUrl = String.IsNullOrEmpty( apiBaseUrl ) ? kApiBaseUrl : apiBaseUrl;
        }
        return mApiBaseUrl;
      }
    }

    /// <summary>
    /// Raw body of the last request that returned one; stays unchanged when a request fails before
    /// a body arrives.
    /// </summary>
    public string ResponseAsString { get; private set; }
    #endregion Properties

  }
}
