/*
 * Names two sort directions; Ascending is 0, so it is the enum's default value.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace MoreLinq
{
    public enum OrderByDirection
    {
        Ascending = 0,
        Descending = 1
    }
}
