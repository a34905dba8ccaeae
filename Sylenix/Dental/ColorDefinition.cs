using System;
using fmAppBase.SWIG;
using velteZo;
using Sylenix.Dental;

namespace Sylenix.Dental
{
  /// <summary>
  /// Models the union of colors and schemes. Often colors and schemes are mixed
  /// in the UI. ColorDefinition helps to provide alternatives to a color pick list.
  /// Note that per case only one of both has to be available
  /// </summary>
  public sealed class ColorDefinition : IComparable
  {
    private Color mColor;
    private BlankColorScheme mScheme;

  /// <summary>
  /// Create a color definition from a color scheme
  /// </summary>
    public ColorDefinition(BlankColorScheme sch)
    {
      // Exactly one of color and scheme is set by either constructor, which is what IsValid
      // checks.
      mColor = null;//no color
      mScheme = sch;
    }

    /// <summary>
    /// Create a color definition from a color
    /// </summary>
    public ColorDefinition(Color color)
    {
      mColor = color;
      mScheme = null;//no scheme

    }
    public int CompareTo(object obj)
    {
      // Null sorts first, so Equals(null) is false.
      if (obj == null)
        return -1;

      ColorDefinition rhs = obj as ColorDefinition;
      if (rhs != null)
      {
        if (mColor != null && rhs.mColor != null)
        {//compare colors
          // Comparison is only defined between two of the same kind; a color against a scheme
          // falls through to -1 both ways, so that ordering is not symmetric.
          return mColor.CompareTo(rhs.mColor);
        }
        if (mScheme != null && rhs.mScheme != null)
        {//compare schemes
          return mScheme.CompareTo(rhs.mScheme);
        }
      }

      return -1;
    }

    public Color ColorPlain { get { return mColor; } }
    public BlankColorScheme ColorScheme { get { return mScheme; } }
    public string Name { get
    {
      Color lhs = mColor;
      if ( lhs != null )
      {
        return lhs.Name;
      }

      BlankColorScheme rhs = mScheme;
      if( rhs != null )
      {
        return rhs.Name;
      }
      // Returns an empty string, never null, when neither member is set.
      return string.Empty;
    } }

    public string ObjectDisplayName { get
    {
      Color lhs = mColor;
      if ( lhs != null && !string.IsNullOrEmpty(lhs.ObjectDisplayName) )
      {
        return mColor.ObjectDisplayName;
      }

      BlankColorScheme rhs = mScheme;
      if( rhs != null && !string.IsNullOrEmpty(rhs.ObjectDisplayName) )
      {
        return mScheme.ObjectDisplayName;
      }
      // Falls back to Name when both display names are empty.
      return Name;
    }  }
    public string ObjectID { get
    {
      Color lhs = mColor;
      if ( lhs != null )
      {
        return lhs.ID;
      }

      BlankColorScheme rhs = mScheme;
      if( rhs != null )
      {
        return rhs.ID;
      }
      // Empty when neither member is set, so GetHashCode still gets a string to hash.
      return string.Empty;
    }  }

    public bool IsValid { get
    {
      // True only when exactly one of the two members is set.
      if (mColor != null && mScheme == null)
        return true;

      if (mScheme != null && mColor == null)
        return true;

      return false;
    }  }

    public sealed override string ToString()
    {
      return ObjectDisplayName;
      }
    public sealed override bool Equals(object obj)
    {
      return(CompareTo(obj) == 0);
    }

    public sealed override int GetHashCode()
    {
      // Hashes the ID while Equals goes by CompareTo, so a null ID throws here.
      return(ObjectID.GetHashCode());
    }
  }
}
