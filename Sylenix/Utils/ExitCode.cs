/*
 * Defines fixed process exit codes as static methods, from 0 for success up to 10. The
 * LastErrorCode property reads its value through Module1.czi and writes it through Module1.czj, so
 * the stored code is not held in this struct.
 */
namespace Sylenix.Utils
{
    public struct ExitCode
    {
        public static int EXC_OK()
        {
            return 0;
        }
        public static int EXC_SOFTWARE()
        {
            return 1;
        }
        public static int EXC_LICENSE()
        {
            return 2;
        }
        public static int EXC_PCONTEXT()
        {
            return 3;
        }
        public static int EXC_VERSION()
        {
            return 4;
        }
        public static int EXC_CONFIGDIR()
        {
            return 5;
        }
        public static int EXC_GSETTINGS()
        {
            return 6;
        }
        public static int EXC_CMDLINE()
        {
            return 7;
        }
        public static int EXC_MODULE()
        {
            return 8;
        }
        public static int EXC_INSTRUN()
        {
            return 9;
        }
        public static int EXC_MANIPULATION()
        {
            return 10;
        }

        /// <summary>
        /// Nothing is cached here: each get calls czi and each set calls czj.
        /// </summary>
        public static int LastErrorCode 
        {
            get
            {
                return Module1.czi();
            }
            set
            {
                Module1.czj(value);
            }
        }
    }
}
