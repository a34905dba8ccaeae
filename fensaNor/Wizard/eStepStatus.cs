namespace fensaNor.Wizard
{
    /// <summary>
    /// State of a wizard step: not started, running, waiting for the user, or how it ended.
    /// </summary>
    public enum eStepStatus
    {
        None,
        Processing,
        Request,
        Skipped,
        Error,
        Warning,
        Cancelled,
        Success
    }
}
