/*
 * Hands out a new stateless Logger on each call to GetCurrentClassLogger.
 */
using Sylenix.Utils;

namespace CodeMeterTools
{
    public class LogManager
    {
        public static Logger GetCurrentClassLogger()
        {
            return new Logger();
        }
    }
}
