namespace fmCalculationInfo
{
    /// <summary>
    /// tool types, as stored in ToolCalcInfo.Type
    /// </summary>
    public enum ToolTypes : int
    {
        ENDMILL = 0,
        BALLMILL = 1,
        BULLNOSE = 2,
        DRILL = 3,
        TSLOTCUTER = 4,
        LOLLIPOP = 5
    }
}
