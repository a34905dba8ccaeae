/*
 * Shapes of the dealer-by-ticket JSON, nested as Configuration.Permissions and per-contact
 * Permissions; Newtonsoft maps fields by name, and absent fields stay null, so the nullable flags
 * and Id can tell a missing value from false or zero. ToString prints any of them as indented
 * JSON.
 */
using Sylenix.Utils;

namespace fmWebServiceClient.DealerTickets
{
  public sealed class GetDealerByTicketResponse: SerializableObject
  {
    /// <summary>
    /// Numeric id passed on to the dealer-information lookup; DealerInfo reads .Value, which throws
    /// when the field was absent.
    /// </summary>
    public long? Id { get; set; }
    public string DealerId { get; set; }
    public string Name { get; set; }
    public Logo Logo { get; set; }
    public Configuration Configuration { get; set; }
    public ContactData SupportContact { get; set; }
    public ContactData SalesContact { get; set; }
  }

  public sealed class Configuration : SerializableObject
  {
    public ConfigurationPermissions Permissions { get; set; }
    public string ConfigurationType { get; set; }
  }

  public sealed class ConfigurationPermissions : SerializableObject
  {
    public bool? StrictModeConfiguration { get; set; }
  }

  public sealed class Logo : SerializableObject
  {
    public string Url { get; set; }
  }

  public sealed class ContactData : SerializableObject
  {
    public string Phone { get; set; }
    public string Email { get; set; }
    public string WebUrl { get; set; }
    public ContactPermissions Permissions { get; set; }
  }

  public sealed class ContactPermissions : SerializableObject
  {
    public bool? ShowInfoToOutOfMaintenanceUsers { get; set; }
  }
}
