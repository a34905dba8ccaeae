/*
 * Reads and writes the settings of a natively stored labeled-tag profile, reached through
 * labeledTagProfile(). The settings include content type and pattern, maximum characters, text
 * height and depth, distances, thicknesses, connector count and radius, offsets, and active state.
 * Each accessor forwards to one Module1 function and then calls GC.KeepAlive(this). Profiles show
 * as their Name and sort by it.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed partial class LabeledTagProfile : Properties, IComparable
{
  /// <summary>
  /// Both directions are plain casts between TagContentType and veltezo.eTagContentType. They
  /// depend on the two enums sharing numeric values. ContentPattern works the same way.
  /// </summary>
  unsafe public TagContentType ContentType
  {
    get
    {
      veltezo.eTagContentType result = Module1.akko(labeledTagProfile());

      GC.KeepAlive(this);
      return (TagContentType) result;
    }
    set
    {
      Module1.akkn(labeledTagProfile(), (veltezo.eTagContentType) value);

      GC.KeepAlive(this);
    }
  }

  unsafe public TagContentPattern ContentPattern
  {
    get
    {
      veltezo.eTagContentPattern result = Module1.akkq(labeledTagProfile());

      GC.KeepAlive(this);
      return (TagContentPattern) result;
    }
    set
    {
      Module1.akkp(labeledTagProfile(), (veltezo.eTagContentPattern) value);

      GC.KeepAlive(this);
    }
  }

  unsafe public int ContentMaxChars
  {
    get
    {
      int result = Module1.akks(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akkr(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public bool OutlineClosed
  {
    get
    {
      bool result = Module1.akky(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akkx(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double TextHeight
  {
    get
    {
      double result = Module1.akla(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akkz(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double TextDepth
  {
    get
    {
      double result = Module1.aklc(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.aklb(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double PartDistance
  {
    get
    {
      double result = Module1.akle(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akld(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double PlaneThickness
  {
    get
    {
      double result = Module1.aklg(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.aklf(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// The count is unsigned, so a negative number cannot be passed in.
  /// </summary>
  unsafe public uint ConnectorCount
  {
    get
    {
      uint result = Module1.aklk(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.aklj(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double ConnectorRadius
  {
    get
    {
      double result = Module1.aklm(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akll(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double SafetyOffset
  {
    get
    {
      double result = Module1.akls(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.aklr(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public double DistToPrep
  {
    get
    {
      double result = Module1.aklu(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.aklt(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  unsafe public bool IsActive
  {
    get
    {
      bool result = Module1.aklw(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.aklv(labeledTagProfile(), value);

      GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// This property is read-only, with no setter in this file.
  /// </summary>
  unsafe public bool IsUserdefined
  {
    get
    {
      bool result = Module1.aklz(labeledTagProfile());

      GC.KeepAlive(this);
      return result;
    }
  }

  /// <summary>
  /// Returns Name, so a profile appears as its name wherever it is turned into text.
  /// </summary>
  override public sealed string ToString()
  {
    return Name;
  }


  /// <summary>
  /// A null argument, or one that is not a LabeledTagProfile, returns -1, which puts this profile
  /// first. Otherwise String.Compare does a case-sensitive, culture-aware name comparison. For
  /// example, "Alpha" against "Beta" gives a negative number, and equal names give 0.
  /// </summary>
  override public sealed int CompareTo(object obj)
  {
    LabeledTagProfile other = obj as LabeledTagProfile;

    if ((object) other == null)
      return -1;
    return String.Compare(Name, other.Name);
  }


}

}
}
