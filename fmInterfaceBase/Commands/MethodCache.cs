using System.Reflection;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// class that caches a MethodInfo, in order to support multiple search runs
    /// </summary>
    public class MethodCache
    {
        /// <summary>
        /// MethodInfo of a search
        /// </summary>
        public MethodInfo Method
        {
            get => methodInfo;
            // Setting the method, even to null, marks the search as done, so a search that found
            // nothing is not run again.
            set
            {
                methodInfo = value;
                WasSearched = true;
            }
        }

        private MethodInfo methodInfo = null;

        /// <summary>
        /// if true: the method was already searched for on the target type
        /// this enables multiple search run with different target types
        /// </summary>
        public bool WasSearched { get; private set; } = false;
    }
}
