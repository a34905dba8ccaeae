/*
 * Provides the shared request pipeline for the web service clients. A subclass calls
 * SendRequestInternal with an address, a verb and an optional request object. That request is
 * checked by the subclass's ValidateRequest, written as JSON and sent through a WebClient with a
 * doubled timeout, and the reply is parsed as JSON or, failing that, as XML. Base URLs come from
 * app settings with built-in fallbacks and are cached per instance. HTTP failures become a
 * localized error text carried by EmptyResponseStringException, a few connection failures raise
 * NoConnectionException, and the Assert helpers give subclasses uniform
 * InvalidRequestValueException messages.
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

namespace fmWebServiceClient {

    /// <summary>
    /// Subclasses supply the address and verb in their own SendRequest methods and implement
    /// ValidateRequest.
    /// </summary>
    public abstract class ApiBase
    {
        private const string kApiBaseUrl = "https://api.licensing.example/";
        private const string kActivityBaseUrl = "https://activity.licensing.example/";

        protected string mToken;
        private string mActivityBaseUrl;
        private string mApiBaseUrl;

        /// <summary>
        /// Holds the raw text of the latest non-null reply; it is set before deserialization, so it
        /// is still readable when DeserializationErrorException is thrown.
        /// </summary>
        public string ResponseAsString { get; private set; }

        protected string ActivityBaseUrl
        {
            get
            {
                // The setting is read once per instance and cached, and a missing or empty value
                // falls back to the built-in address. Callers append paths such as v1/tickets/...
                // directly, so a configured value needs a trailing slash like the built-in one.
                if (mActivityBaseUrl == null)
                {
                    string activityBaseUrl = ConfigurationManager.AppSettings["ActivityBaseUrl"];
                    mActivityBaseUrl = string.IsNullOrEmpty(activityBaseUrl) == false ?
                                       activityBaseUrl :
                                       kActivityBaseUrl;
                }
                return mActivityBaseUrl;
            }
        }

        protected string ApiBaseUrl
        {
            get
            {
                // Same lazy lookup and fallback as ActivityBaseUrl, using the ApiBaseUrl setting.
                if (mApiBaseUrl == null)
                {
                    string apiBaseUrl = ConfigurationManager.AppSettings["ApiBaseUrl"];
                    mApiBaseUrl = string.IsNullOrEmpty(apiBaseUrl) == false ?
                                  apiBaseUrl :
                                  kApiBaseUrl;
                }
                return mApiBaseUrl;
            }
        }

        #region Constructors

        /// <summary>
        /// Leaves mToken null, so no Authorization header is sent; GetDealerByTicket,
        /// GetUpdateStatus and SetUpdateStatus declare no constructor and so always come through
        /// here.
        /// </summary>
        public ApiBase()
        {
        }

        public ApiBase(string token)
        {
            // Null and empty tokens are rejected, but whitespace-only ones are accepted.
            if (string.IsNullOrEmpty(token))
            {
                throw new InvalidTokenException("The token must not be null or empty.");
            }
            mToken = token;
        }

        #endregion

        #region Methods

        /// <exception cref="InvalidRequestValueException" />
        protected T SendRequestInternal<T>(string address, Verb method, object request = null)
        {
            // Validation runs before anything is serialized or sent, so a bad request throws
            // without any network traffic.
            ValidateRequest(request);

            // ServerRequest returns false only for a few connection failures with no server
            // response; every other WebException leaves response null and is handled by the next
            // step.
            if (ServerRequest(address, method, request, out string response, out LocString detailedErrorText) == false)
            {
                throw new NoConnectionException();
            }

            // A null response means an HTTP or network error. The thrown exception carries the
            // formatted error text, or null when none could be built, and ResponseAsString keeps
            // its previous value.
            ResponseAsString = response ?? throw new EmptyResponseStringException(detailedErrorText);

            try
            {
                // JSON is tried first. If it throws, the same text is parsed as XML for T, and
                // only when both fail is the JSON exception wrapped together with the raw reply.
                return JsonConvert.DeserializeObject<T>(response);
            }
            catch (Exception jsonException)
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                    StringReader stringReader = new StringReader(response);
                    return (T)xmlSerializer.Deserialize(stringReader);
                }
                catch
                {
                    /* fall-through */
                }

                throw new DeserializationErrorException("error deserializing \"" + response + "\"", jsonException);
            }
        }

        /// <exception cref="InvalidRequestValueException" />
        private bool ServerRequest(string address, Verb method, object request, out string response, out LocString detailedErrorText)
        {
            // Both out values start as null, so a caught WebException leaves response null for the
            // caller to detect.
            response = null;
            detailedErrorText = null;

            // Requests are written as compact JSON with null properties left out and every string
            // trimmed by TrimConverter; a null request gives a null body.
            string requestAsString = request != null ?
                                     JsonConvert.SerializeObject(request, new JsonSerializerSettings()
                                     {
                                         Converters = new List<JsonConverter> { new TrimConverter() },
                                         Formatting = Formatting.None,
                                         NullValueHandling = NullValueHandling.Ignore
                                     }) :
                                     null;

            try
            {
                using (WebClientWithLongerTimeout webClient = new WebClientWithLongerTimeout())
                {
                    webClient.Encoding = Encoding.UTF8;
                    // The JSON content type is set for every verb, including GET and DELETE, which
                    // send no body.
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    if (string.IsNullOrEmpty(mToken) == false)
                    {
                        webClient.Headers[HttpRequestHeader.Authorization] = "Bearer " + mToken;
                    }

                    response = SendData(webClient, method, address, requestAsString);
                }
            }
            catch (WebException exception)
            {
                try
                {
                    // Any failure while building the error text falls to the inner catch and
                    // leaves detailedErrorText null. Examples are a null Response after a timeout,
                    // which makes the next line throw, or a response that is not HTTP.
                    HttpWebResponse httpWebResponse = (HttpWebResponse)exception.Response;
                    HttpStatusCode httpStatusCode = httpWebResponse.StatusCode;

                    // Example: a 404 reply fills number with 404 and text with NotFound, and the
                    // body follows "Server response:".
                    detailedErrorText = new LocString("UsageDataCollection_TicketValidationFailedDetails", "HTTP error: [number] ([text])\n\nServer response:\n[response]");
                    detailedErrorText.InsertParameter("number", (int)httpStatusCode);
                    detailedErrorText.InsertParameter("text", httpStatusCode.ToString());

                    // The placeholder is used when the server sent no body or an empty one.
                    string responseText = "--";
                    Stream stream = httpWebResponse.GetResponseStream();
                    if (stream != null)
                    {
                        string streamText = new StreamReader(stream).ReadToEnd();
                        if (streamText.Length > 0)
                        {
                            responseText = streamText;
                        }
                    }
                    detailedErrorText.InsertParameter("response", responseText);
                }
                catch
                {
                    detailedErrorText = null;
                }

                // A DNS failure with no response returns false, which leads to
                // NoConnectionException. A timeout with no response returns true, so the caller
                // raises EmptyResponseStringException with a null error text instead.
                return exception.Response != null ||
                       exception.Status != WebExceptionStatus.NameResolutionFailure &&
                       exception.Status != WebExceptionStatus.KeepAliveFailure &&
                       exception.Status != WebExceptionStatus.UnknownError;
            }

            return true;
        }

        /// <exception cref="WebException" />
        protected virtual string SendData(WebClient webClient, Verb method, string address, string data)
        {
            string response;

            // Only POST uses data: GET ignores it and DELETE sends an empty body. Undefined or any
            // other value returns an empty string without contacting the server.
            switch (method)
            {
                case Verb.Get:
                    response = webClient.DownloadString(address);
                    break;

                case Verb.Post:
                    response = webClient.UploadString(address, data);
                    break;

                case Verb.Delete:
                    response = webClient.UploadString(address, "DELETE", string.Empty);
                    break;

                default:
                    response = string.Empty;
                    break;
            }

            return response;
        }

        protected void AssertAreTicketIds(List<string> value, string valueName)
        {
            // The list is checked first, then each entry under an indexed name such as Tickets[2],
            // so the message points at the failing entry.
            AssertIsNotEmpty(value, valueName);
            for (int i = 0, count = value.Count; i < count; i++)
            {
                AssertIsTicketId(value[i], $"{valueName}[{i}]");
            }
        }

        protected void AssertIsDate(string value, string valueName)
        {
            AssertIsNotNullOrEmpty(value, valueName);
            // The trim applies only to this local copy, so a padded value passes here but reaches
            // the caller unchanged.
            value = value.Trim();
            // The pattern enforces the shape and TryParse rejects impossible values, so a month of
            // 13 fits the pattern but still fails.
            if (Regex.IsMatch(value, "^[0-9]{4}-[0-9]{2}-[0-9]{2}$") == false ||
                DateTime.TryParse(value, out DateTime date) == false)
            {
                throw new InvalidRequestValueException("Field " + valueName + " must contain a date.\nExpected: YYYY-MM-DD\nActual: " + value);
            }
        }

        protected void AssertIsNotEmpty(string value, string valueName)
        {
            // Only the exact empty string is rejected; null and whitespace-only values pass.
            if (value == string.Empty)
            {
                throw new InvalidRequestValueException(valueName + " must not be empty.");
            }
        }

        protected void AssertIsNotEmpty<T>(List<T> value, string valueName)
        {
            if (value.IsNullOrEmpty())
            {
                throw new InvalidRequestValueException(valueName + " must not be empty.");
            }
        }

        protected void AssertIsNotNegative(int value, string valueName)
        {
            // Zero passes.
            if (value < 0)
            {
                throw new InvalidRequestValueException(valueName + " must not be negative.");
            }
        }

        protected void AssertIsNotNull(object value, string valueName)
        {
            if (value == null)
            {
                throw new InvalidRequestValueException(valueName + " must not be null.");
            }
        }

        protected void AssertIsNotNullOrEmpty(string value, string valueName)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidRequestValueException(valueName + " must not be null or empty.");
            }
        }

        protected void AssertIsPositive(long value, string valueName)
        {
            // Zero is rejected, unlike in AssertIsNotNegative.
            if (value <= 0)
            {
                throw new InvalidRequestValueException(valueName + " must be positive");
            }
        }

        protected void AssertIsTicketId(string value, string valueName)
        {
            AssertIsNotNullOrEmpty(value, valueName);
            // Callers trim separately, as GetDealerByTicket does directly and TrimConverter does
            // for serialized requests.
            value = value.Trim();
            // Requires five groups of five digits or uppercase letters joined by hyphens, 29
            // characters in all; lowercase letters fail.
            if (Regex.IsMatch(value, "^[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}-[0-9A-Z]{5}$") == false)
            {
                throw new InvalidRequestValueException("Field " + valueName + " must contain a ticket id.\nExpected: XXXXX-XXXXX-XXXXX-XXXXX-XXXXX\nActual: " + value);
            }
        }

        #endregion

        #region Implementation

        /// <exception cref="InvalidRequestValueException" />
        protected abstract void ValidateRequest(object request);

        #endregion

        #region Nested Type

        /// <summary>
        /// The origin WebClient class has a timeout of 100 seconds.
        /// This class has timeout of 200 seconds.
        /// </summary>
        public class WebClientWithLongerTimeout : WebClient
        {
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest webRequest = base.GetWebRequest(address);
                // Doubles whatever timeout the base request carries rather than setting a fixed
                // value, so the result follows the WebRequest default.
                webRequest.Timeout *= 2;
                return webRequest;
            }
        }

        #endregion
    }
}
