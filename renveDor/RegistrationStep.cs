
/*
 * Three-value enum; Registration is zero, so it is the default value.
 */
namespace renveDor
{
    public enum RegistrationStep
    {
        Registration,
        Verification,
        ShowData
    }
}
