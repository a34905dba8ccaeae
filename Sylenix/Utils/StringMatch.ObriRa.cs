/*
 * Wildcard matching that keeps one backtracking point: only the most recent '*' is remembered, and
 * on a mismatch that star takes one more character of text.
 */
namespace Sylenix.Utils
{
    public sealed partial class StringMatch
    {
        /// <summary>
        /// Whether text matches pattern, ignoring case: '*' stands for any run of characters,
        /// '?' for one character. Null matches nothing.
        /// </summary>
        public static bool Matches(string text, string pattern)
        {
            if (text == null || pattern == null)
                return false;
            // star is the pattern index of the last '*' (-1 for none), and starText is the text
            // index where its current match ends.
            int t = 0, p = 0, star = -1, starText = 0;
            while (t < text.Length)
            {
                if (p < pattern.Length && (pattern[p] == '?' || char.ToUpperInvariant(pattern[p]) == char.ToUpperInvariant(text[t])))
                {
                    t++;
                    p++;
                }
                else if (p < pattern.Length && pattern[p] == '*')
                {
                    // The star first matches nothing: the pattern moves on while t stays.
                    star = p++;
                    starText = t;
                }
                else if (star >= 0)
                {
                    p = star + 1;
                    // For example, text "abc" with pattern "*c": 'a' and 'b' each fail against
                    // 'c', so the star grows twice, then 'c' matches.
                    t = ++starText;
                }
                else
                {
                    return false;
                }
            }
            // Trailing stars match the empty rest, so "ab" matches "ab**", and empty text matches
            // "*".
            while (p < pattern.Length && pattern[p] == '*')
                p++;
            return p == pattern.Length;
        }
    }
}
