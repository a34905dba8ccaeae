namespace rallaRix
{
    /// <summary>
    /// The Express product: its UI components are in UIComponents\Express\.
    /// </summary>
    public class ProductDistributorExpress : fmHyperDentWPF.ProductDistributor
    {
        protected override string OnGetUIComponentPath()
        {
            return "UIComponents\\Express\\";
        }
    }
}
