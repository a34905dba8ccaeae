/*
 * Provides string and Uri helpers that resolve relative paths against a base URL and join two URL
 * parts.
 */
using System;

namespace draviLio.Serialization
{
    public class UrlHelper
    {
        public static bool IsAbsoluteUrl(string url)
        {
            Uri result;
            return Uri.TryCreate(url, UriKind.Absolute, out result);
        }

        public static Uri GetAbsoluteUrl(Uri basePath, string relativeOrAbsolutePath)
        {
            Uri result;
            if (Uri.TryCreate(relativeOrAbsolutePath, UriKind.Absolute, out result))
            {
                return result;
            }
            return new Uri(basePath, relativeOrAbsolutePath);
        }

        public static string UrlCombine(string url1, string url2)
        {
            if (string.IsNullOrEmpty(url1)) return url2;
            if (string.IsNullOrEmpty(url2)) return url1;

            // Exactly one slash joins the parts, so "a/" and "/b" give "a/b"; an empty part
            // returns the other part unchanged.
            return $"{url1.TrimEnd('/', '\\')}/{url2.TrimStart('/', '\\')}";
        }
        public static Uri UrlCombine(Uri url1, string url2)
        {
            return new Uri(UrlCombine(url1.ToString(), url2));
        }
    }
}
