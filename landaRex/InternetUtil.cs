using System.Net;

namespace landaRex
{
    /// <summary>provides functions to deal with internet connectivity.</summary>
    public sealed class InternetUtil
    {
        /// <summary>checks for a valid internet connection by trying to establish a website connection.</summary>
        /// <returns>true if successful</returns>
        public static bool CheckForInternetConnection(string url = null)
        {
            if (url == null)
            {
                // Used when no address is given.
                url = "https://www.vendor-portal.example/customreg/";
            }
            try
            {
                using (WebClient client = new WebClient())
                using (client.OpenRead(url))
                {
                    // Opening the response stream is enough to count as reachable, and nothing is
                    // read from it.
                    return true;
                }
            }
            catch
            {
                // Any failure, including a bad URL, counts as no connection.
                return false;
            }
        }
    }
}
