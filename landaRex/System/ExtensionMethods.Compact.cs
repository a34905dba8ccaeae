namespace System
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// T[].AzList(): the array's elements as a list (an empty list for a null array).
        /// </summary>
        public static Collections.Generic.List<T> AzList<T>(this T[] source)
        {
            return source == null ? new Collections.Generic.List<T>() : new Collections.Generic.List<T>(source);
        }
    }
}
