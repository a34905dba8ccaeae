/*
 * Base for request and response types whose ToString gives indented JSON of the object.
 */
using Newtonsoft.Json;

namespace fmWebServiceClient
{
  public class SerializableObject
  {
    public override string ToString()
    {
      return JsonConvert.SerializeObject( this, Formatting.Indented );
    }
  }
}
