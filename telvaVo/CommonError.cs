namespace telvaVo
{
    /// <summary>
    /// Codes of CodeMeterTools' CommonMessage; 0 is success.
    /// </summary>
    public enum CommonError
    {
        Success = 0
    }
}
