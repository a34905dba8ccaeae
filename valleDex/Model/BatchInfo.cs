using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace valleDex.Model
{
  /// <summary>
  /// What a batch holds, read from its project file (stream "Project") and kept in the queue as
  /// &lt;Info MachineName FixtureName HyperDentVersion ProductContext&gt; with &lt;Blank Name&gt;
  /// elements holding &lt;Part Id Name&gt; elements.
  /// </summary>
  public sealed class BatchInfo
  {
    public string MachineName { get; set; }

    public string FixtureName { get; set; }

    /// <summary>
    /// The version of hyperDENT that wrote the batch.
    /// </summary>
    public string HyperDentVersion { get; set; }

    public int ProductContext { get; set; }

    public List<Blank> Blanks { get; set; } = new List<Blank>();

    public XElement Write()
    {
      return new XElement("Info",
        new XAttribute(nameof(MachineName), MachineName ?? string.Empty),
        new XAttribute(nameof(FixtureName), FixtureName ?? string.Empty),
        new XAttribute(nameof(HyperDentVersion), HyperDentVersion ?? string.Empty),
        new XAttribute(nameof(ProductContext), ProductContext),
        Blanks.Select(b => new XElement(nameof(Blank), new XAttribute(nameof(Blank.Name), b.Name ?? string.Empty),
          b.Parts.Select(p => new XElement(nameof(Part), new XAttribute(nameof(Part.Id), p.Id), new XAttribute(nameof(Part.Name), p.Name ?? string.Empty))))));
    }

    /// <summary>
    /// The blank of a project (&lt;Project&gt; with &lt;Blank&gt; and &lt;NestedPart&gt; elements,
    /// their values as &lt;Value Name Text&gt;) with its nested parts' ids and names.
    /// </summary>
    public static BatchInfo ReadProject(XElement project)
    {
      Func<XElement, string, string> value = (e, name) => (string)e?.Elements("Value").FirstOrDefault(v => (string)v.Attribute("Name") == name)?.Attribute("Text");
      return new BatchInfo
      {
        Blanks = project.Elements(nameof(Blank)).Select(b => new Blank
        {
          Name = value(b, nameof(Blank.Name)),
          Parts = project.Elements("NestedPart").Select(p =>
          {
            Guid id;
            Guid.TryParse(value(p, nameof(Part.Id)), out id);
            return new Part { Id = id, Name = value(p.Element(nameof(Part)), nameof(Part.Name)) };
          }).ToList()
        }).ToList()
      };
    }

    public static BatchInfo Read(XElement element)
    {
      int productContext;
      int.TryParse((string)element.Attribute(nameof(ProductContext)), out productContext);
      return new BatchInfo
      {
        MachineName = (string)element.Attribute(nameof(MachineName)),
        FixtureName = (string)element.Attribute(nameof(FixtureName)),
        HyperDentVersion = (string)element.Attribute(nameof(HyperDentVersion)),
        ProductContext = productContext,
        Blanks = element.Elements(nameof(Blank)).Select(b => new Blank
        {
          Name = (string)b.Attribute(nameof(Blank.Name)),
          Parts = b.Elements(nameof(Part)).Select(p =>
          {
            Guid id;
            Guid.TryParse((string)p.Attribute(nameof(Part.Id)), out id);
            return new Part { Id = id, Name = (string)p.Attribute(nameof(Part.Name)) };
          }).ToList()
        }).ToList()
      };
    }
  }

  public sealed class Blank
  {
    public string Name { get; set; }

    public List<Part> Parts { get; set; } = new List<Part>();

    public override string ToString()
    {
      return Name;
    }
  }

  public sealed class Part
  {
    public Guid Id { get; set; }

    public string Name { get; set; }
  }
}
