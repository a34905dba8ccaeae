namespace fmWebServiceClient
{
    /// <summary>
    /// From System.Net.WebRequestMethods.Http declaration
    /// </summary>
    public enum Verb
    {
        /// <summary>
        /// Undefined is the default value and makes SendData send nothing.
        /// </summary>
        Undefined = 0,
        Get = 1,
        Post = 2,
        Delete = 3,
    }
}
