/*
 * Lists six file content kinds numbered implicitly from zero, with None as the default value.
 */
namespace Sylenix.DentalDB
{
    public enum FileContentType
    {
        None,
        ImplantInterface,
        Mdf,
        LSMachine,
        Fixture,
        DBConfig
    }
}
