namespace fmInterfaceBase.AppLogic
{
    /// <summary>
    /// Licensing answers of the interface; callers name it in a using alias and call none of its
    /// members so far (the checks themselves go through LicenseCheckup and hyperDENT.cl).
    /// </summary>
    public static class LicensingManager
    {
    }
}
