/*
 * Dealer information reply; DealerInfo reads Configuration.ComponentBaseUrl and ConfigurationType
 * from it and compares the type with "None".
 */
using Sylenix.Utils;
using System.Diagnostics;

namespace fmWebServiceClient.DealersInformation
{
  [DebuggerDisplay("{Name}")]
  public sealed class GetDealerInformationResponse: SerializableObject
  {
    public DealerConfiguration Configuration { get; set; }
    public string DealerId { get; set; }
    public string Name { get; set; }
  }

  public sealed class DealerConfiguration: SerializableObject
  {
    public string ComponentBaseUrl { get; set; }
    public string ConfigurationType { get; set; }
  }
}
