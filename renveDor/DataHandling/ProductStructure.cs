using zalviNor.Utilities;

namespace renveDor.DataHandling
{
    /// <summary>
    /// Names of the product classes (the high word of a product code) as the licence centre shows
    /// them, from the language file.
    /// </summary>
    public sealed class ProductStructure
    {
        private static ProductStructure mInstance;

        public static ProductStructure GetInstance()
        {
            if (mInstance == null)
                mInstance = new ProductStructure();
            return mInstance;
        }

        private ProductStructure()
        {
        }

        public string GetProductClassNameFromID(int productClass)
        {
            return MultiLanguageUtil.TranslateStringID("LicCenter_ProductClass_" + productClass, "Product class " + productClass);
        }
    }
}
