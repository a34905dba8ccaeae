/*
 * Supplies the compact variant's relative UI component folder to the base product distributor.
 */
namespace fmHyperDentCompact
{
  using fmHyperDentWPF;

  public class ProductDistributorCompact : ProductDistributor
  {
    public ProductDistributorCompact()
    {
    }

    #region Overridable methods

    protected override string OnGetUIComponentPath()
    {
      return "UIComponents\\Compact\\";
    }

    #endregion
  }
}
