namespace zalviNor.DataBinding
{
    /// <summary>
    /// The outcome of a ticket activation as the licence centre reports it.
    /// </summary>
    public enum ActivationResult
    {
        Success,
        NoNetwork,
        NoAccount,
        WrongTicketId,
        AlreadyActivated,
        LicenseCenterAlreadyRunning,
        CommunicationProblem
    }
}
