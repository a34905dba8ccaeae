namespace landaRex
{
    /// <summary>
    /// fmPrintUtil under the name its callers use.
    /// </summary>
    public class PrintUtil : fmPrintUtil
    {
    }
}
