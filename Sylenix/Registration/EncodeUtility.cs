/*
 * Percent-encodes a string one character at a time for use in a URL. UrlEncode walks the input and
 * hands each character to Replace, which looks it up in a fixed table and returns either an escape
 * sequence or the character itself. The pieces are joined in input order. The class keeps no
 * state, so calls do not affect each other.
 */
namespace Sylenix.Registration
  {
  internal class EncodeUtility
    {
    /// <summary>
    /// Maps one character to its URL form. Accented and typographic characters give the
    /// percent-encoded UTF-8 bytes of that character, and reserved ASCII punctuation gives its
    /// single %XX code. Anything not listed comes back unchanged as a one-character string.
    /// </summary>
    private static string Replace(char c)
      {
      switch (c)
        {
          // These typographic characters need two or three UTF-8 bytes, so one input character can
          // become up to nine output characters, as '€' does with "%E2%82%AC".
          case '€':
            return "%E2%82%AC";
          case '‚':
            return "%E2%80%9A";
          case 'ƒ':
            return "%C6%92";
          case '„':
            return "%E2%80%9E";
          case '…':
            return "%E2%80%A6";
          case '†':
            return "%E2%80%A0";
          case '‡':
            return "%E2%80%A1";
          case 'ˆ':
            return "%CB%86";
          case '‰':
            return "%E2%80%B0";
          case 'Š':
            return "%C5%A0";
          case '‹':
            return "%E2%80%B9";
          case 'Œ':
            return "%C5%92";
          case 'Ž':
            return "%C5%BD";
          case '‘':
            return "%E2%80%98";
          case '’':
            return "%E2%80%99";
          case '“':
            return "%E2%80%9C";
          case '”':
            return "%E2%80%9D";
          case '•':
            return "%E2%80%A2";
          case '–':
            return "%E2%80%93";
          case '—':
            return "%E2%80%94";
          case '™':
            return "%E2%84%A2";
          case 'š':
            return "%C5%A1";
          case '›':
            return "%E2%80%BA";
          case 'œ':
            return "%C5%93";
          case 'ž':
            return "%C5%BE";
          case 'Ÿ':
            return "%C5%B8";
          // Latin-1 symbols encode as two bytes starting with C2. Only the listed ones are
          // escaped: a symbol such as '©' has no case, so it falls through to the default and is
          // returned as is.
          case '¡':
            return "%C2%A1";
          case '¢':
            return "%C2%A2";
          case '£':
            return "%C2%A3";
          case '¥':
            return "%C2%A5";
          case '¦':
            return "%C2%A6";
          case '§':
            return "%C2%A7";
          case 'ª':
            return "%C2%AA";
          case '«':
            return "%C2%AB";
          case '¬':
            return "%C2%AC";
          case '¯':
            return "%C2%AF";
          case '±':
            return "%C2%B1";
          case 'µ':
            return "%C2%B5";
          case 'º':
            return "%C2%BA";
          case '»':
            return "%C2%BB";
          case '¼':
            return "%C2%BC";
          case '½':
            return "%C2%BD";
          case '¿':
            return "%C2%BF";
          // Accented Latin letters encode as two bytes starting with C3. For example, 'é' gives
          // "%C3%A9".
          case 'À':
            return "%C3%80";
          case 'Á':
            return "%C3%81";
          case 'Â':
            return "%C3%82";
          case 'Ã':
            return "%C3%83";
          case 'Ä':
            return "%C3%84";
          case 'Å':
            return "%C3%85";
          case 'Æ':
            return "%C3%86";
          case 'Ç':
            return "%C3%87";
          case 'È':
            return "%C3%88";
          case 'É':
            return "%C3%89";
          case 'Ê':
            return "%C3%8A";
          case 'Ë':
            return "%C3%8B";
          case 'Ì':
            return "%C3%8C";
          case 'Í':
            return "%C3%8D";
          case 'Î':
            return "%C3%8E";
          case 'Ï':
            return "%C3%8F";
          case 'Ð':
            return "%C3%90";
          case 'Ñ':
            return "%C3%91";
          case 'Ò':
            return "%C3%92";
          case 'Ó':
            return "%C3%93";
          case 'Ô':
            return "%C3%94";
          case 'Õ':
            return "%C3%95";
          case 'Ö':
            return "%C3%96";
          case 'Ø':
            return "%C3%98";
          case 'Ù':
            return "%C3%99";
          case 'Ú':
            return "%C3%9A";
          case 'Û':
            return "%C3%9B";
          case 'Ü':
            return "%C3%9C";
          case 'Ý':
            return "%C3%9D";
          case 'Þ':
            return "%C3%9E";
          case 'ß':
            return "%C3%9F";
          case 'à':
            return "%C3%A0";
          case 'á':
            return "%C3%A1";
          case 'â':
            return "%C3%A2";
          case 'ã':
            return "%C3%A3";
          case 'ä':
            return "%C3%A4";
          case 'å':
            return "%C3%A5";
          case 'æ':
            return "%C3%A6";
          case 'ç':
            return "%C3%A7";
          case 'è':
            return "%C3%A8";
          case 'é':
            return "%C3%A9";
          case 'ê':
            return "%C3%AA";
          case 'ë':
            return "%C3%AB";
          case 'ì':
            return "%C3%AC";
          case 'í':
            return "%C3%AD";
          case 'î':
            return "%C3%AE";
          case 'ï':
            return "%C3%AF";
          case 'ð':
            return "%C3%B0";
          case 'ñ':
            return "%C3%B1";
          case 'ò':
            return "%C3%B2";
          case 'ó':
            return "%C3%B3";
          case 'ô':
            return "%C3%B4";
          case 'õ':
            return "%C3%B5";
          case 'ö':
            return "%C3%B6";
          case '÷':
            return "%C3%B7";
          case 'ø':
            return "%C3%B8";
          case 'ù':
            return "%C3%B9";
          case 'ú':
            return "%C3%BA";
          case 'û':
            return "%C3%BB";
          case 'ü':
            return "%C3%BC";
          case 'ý':
            return "%C3%BD";
          case 'þ':
            return "%C3%BE";
          case 'ÿ':
            return "%C3%BF";
          // Control characters are not encoded by their own code. Each one becomes an escaped
          // backslash (%5C) followed by a letter, so a tab turns into "%5Ct", which decodes to the
          // two characters backslash and t.
          case '\b':
            return "%5Cb";
          case '\t':
            return "%5Ct";
          case '\n':
            return "%5Cn";
          case '\r':
            return "%5Cr";
          // Space and reserved punctuation get their one-byte ASCII code. '%' must itself be
          // escaped as "%25", or a literal percent sign in the input would be read as the start of
          // an escape.
          case ' ':
            return "%20";
          case '"':
            return "%22";
          case '#':
            return "%23";
          case '$':
            return "%24";
          case '%':
            return "%25";
          case '&':
            return "%26";
          case '+':
            return "%2B";
          case ',':
            return "%2C";
          case '/':
            return "%2F";
          case ':':
            return "%3A";
          case ';':
            return "%3B";
          case '<':
            return "%3C";
          case '=':
            return "%3D";
          case '>':
            return "%3E";
          case '?':
            return "%3F";
          case '@':
            return "%40";
          case '[':
            return "%5B";
          case '\\':
            return "%5C";
          case ']':
            return "%5D";
          case '^':
            return "%5E";
          case '`':
            return "%60";
          case '{':
            return "%7B";
          case '|':
            return "%7C";
          case '}':
            return "%7D";
          // Letters, digits and any character without a case, such as '-', '.', '_', '~', '!' or
          // '*', pass through unchanged.
          default:
            return c.ToString();
        }
      }

    /// <summary>
    /// Returns the encoded form of inputUrl. For example, "a b&amp;c" gives "a%20b%26c". An empty
    /// string gives an empty result, and a null argument throws as soon as its Length is read.
    /// </summary>
    public static string UrlEncode(string inputUrl)
      {
      int i;
      // 100 is only the starting capacity. The builder grows when the encoded text is longer,
      // which escapes make likely.
      System.Text.StringBuilder output = new System.Text.StringBuilder(100);

      for (i = 0; i < (int) inputUrl.Length; i++)
        {
        output.Append(Replace(inputUrl[i]));
        }

      return output.ToString();
      }
    }
}
