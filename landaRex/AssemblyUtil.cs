/*
 * Reads the build time stamp from the PE header of the calling assembly's file and returns it in
 * local time.
 */
using System;
using System.IO;
using System.Reflection;


namespace landaRex
{
    public class AssemblyUtil
    {
        public static DateTime RetrieveLinkerTimestamp()
        {
            // GetCallingAssembly gives the assembly whose method called this one, so the file read
            // is the caller's and not this library's.
            string filePath = Assembly.GetCallingAssembly().Location;
            byte[] bytes = new byte[2048];
            Stream file = null;
            try
            {
                file = new FileStream(filePath, FileMode.Open, System.IO.FileAccess.Read);
                file.Read(bytes, 0, 2048);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
            // Offset 60 holds the position of the PE header, and the stamp lies 8 bytes past it;
            // that position must fall within the 2048 bytes read, or ToInt32 throws.
            int location = BitConverter.ToInt32(bytes, 60);
            int time = BitConverter.ToInt32(bytes, location + 8);
            // The stamp counts seconds since the Unix epoch in UTC.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            dt = dt.AddSeconds(time);
            dt = dt.ToLocalTime();
            return dt;
        }
    }
}
