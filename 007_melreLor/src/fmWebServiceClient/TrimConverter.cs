/*
 * JSON converter that trims string values on write; reading throws NotSupportedException, so it
 * suits serialization only, as in ApiBase's request settings.
 */
using Newtonsoft.Json;
using System;

namespace fmWebServiceClient
{
  public sealed class TrimConverter: JsonConverter
  {
    public override bool CanConvert( Type objectType )
    {
      return objectType == typeof( string );
    }

    public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
    {
      throw new NotSupportedException();
    }

    public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer )
    {
      writer.WriteValue( ( ( string )value ).Trim() );
    }
  }
}
