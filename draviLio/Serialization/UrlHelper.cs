/*
 * String and Uri helpers for telling absolute URLs apart and for joining or resolving URL parts.
 */
using System;
using System.Runtime.CompilerServices;

namespace draviLio.Serialization
{
    public static class UrlHelper
    {
        public static bool IsAbsoluteUrl(string url)
        {
            Uri dummy;
            return Uri.TryCreate(url, UriKind.Absolute, out dummy);
        }

        /// <summary>
        /// An absolute path is returned as is; otherwise it is resolved against basePath, replacing
        /// basePath's last segment unless that ends with '/'.
        /// </summary>
        public static Uri GetAbsoluteUrl(Uri basePath, string relativeOrAbsolutePath)
        {
            Uri absolute;
            if (Uri.TryCreate(relativeOrAbsolutePath, UriKind.Absolute, out absolute))
            {
                return absolute;
            }
            return new Uri(basePath, relativeOrAbsolutePath);
        }

        /// <summary>
        /// Trims slashes and backslashes at the joint and puts one '/' between, so "dir/" and
        /// "/file.xml" give "dir/file.xml"; an empty part returns the other unchanged.
        /// </summary>
        public static string UrlCombine(this string url1, string url2)
        {
            if (string.IsNullOrEmpty(url1))
            {
                return url2;
            }
            if (string.IsNullOrEmpty(url2))
            {
                return url1;
            }
            return string.Format("{0}/{1}", url1.TrimEnd('/', '\\'), url2.TrimStart('/', '\\'));
        }

        public static Uri UrlCombine(this Uri url1, string url2)
        {
            return new Uri(UrlCombine(url1.ToString(), url2));
        }
    }
}
