/*
 * Holds the support types shared by the web service clients. These are a base class whose ToString
 * prints indented JSON, the exceptions that ApiBase and its subclasses throw at each failure
 * point, and the string-trimming converter used when requests are serialized.
 */
using Sylenix.Utils;
using Newtonsoft.Json;
using System;

namespace fmWebServiceClient
{
    public class SerializableObject
    {
        /// <summary>
        /// Usage:
        /// Console.WriteLine(response);
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);                
        }
    }

    public class DeserializationErrorException : Exception
    {
        public DeserializationErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class EmptyResponseStringException : Exception
    {
        /// <summary>
        /// DetailedErrorText is null when no HTTP response could be read, for example after a
        /// timeout.
        /// </summary>
        public EmptyResponseStringException(LocString detailedErrorText)
        {
            DetailedErrorText = detailedErrorText;
        }

        public LocString DetailedErrorText { get; set; }
    }

    public class InvalidRequestTypeException : Exception
    {
        /// <summary>
        /// Thrown by ValidateRequest overrides when the request is null or of another type;
        /// ExpectedRequestType names the type that was required.
        /// </summary>
        public InvalidRequestTypeException(Type expectedRequestType)
        {
            ExpectedRequestType = expectedRequestType;
        }

        public Type ExpectedRequestType { get; set; }
    }

    public class InvalidRequestValueException : Exception
    {
        public InvalidRequestValueException(string message) : base(message)
        {
        }
    }

    public class InvalidTokenException : Exception
    {
        public InvalidTokenException(string message) : base(message)
        {
        }
    }

    public class NoConnectionException : Exception
    {
        /// <summary>
        /// Thrown by ApiBase only for connection failures with no server response, such as a failed
        /// name lookup.
        /// </summary>
        public NoConnectionException()
        {
        }
    }

    public sealed class TrimConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Every string in a request is written trimmed, so ticket ids that passed the trimming
            // validation are also sent trimmed.
            writer.WriteValue(((string)value).Trim());
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        /// <summary>
        /// Reading is not supported; the converter appears only in the serializer settings used to
        /// write requests.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
