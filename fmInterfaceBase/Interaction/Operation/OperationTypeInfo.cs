namespace fmInterfaceBase.Interaction
{
    /// <summary>
    /// Information on the operation types; callers import it with `using static`, and use none of
    /// its members so far.
    /// </summary>
    public static class OperationTypeInfo
    {
    }
}
