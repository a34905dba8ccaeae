namespace telvaVo
{
    /// <summary>
    /// Product class: the leading digit of the product value, which is the high word of a licence's
    /// product code.
    /// </summary>
    public enum ProductClass
    {
        CarrierProfile = 1,
        ProductExtension = 3,
        KamCam,
        Monitoring
    }
}
