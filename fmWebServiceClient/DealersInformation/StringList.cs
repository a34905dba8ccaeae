/*
 * List of strings with a case-insensitive lookup by id, by shortcut or by both; null entries are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace fmWebServiceClient.DealersInformation
{
  public sealed class StringList: List<string>
  {
    public bool Contains( string id, string shortcut )
    {
      bool isIdNullOrEmpty = String.IsNullOrEmpty( id );
      bool isCountryShortcutNullOrEmpty = String.IsNullOrEmpty( shortcut );
      // With both arguments empty there is nothing to match, so the result is false; otherwise an
      // empty argument is ignored, so a list holding "AB" gives true for Contains("", "ab").
      if ( isIdNullOrEmpty && isCountryShortcutNullOrEmpty )
        return false;

      id = id?.ToLower();
      shortcut = shortcut?.ToLower();

      return this.WhereNotNull().Select( s => s.ToLower() ).Any( isIdNullOrEmpty ? (Func<string, bool>)( ( s ) => s == shortcut ) :
                                                isCountryShortcutNullOrEmpty ? (Func<string, bool>)( s => s == id ) : ( s => s == id || s == shortcut ) );
    }
  }
}
