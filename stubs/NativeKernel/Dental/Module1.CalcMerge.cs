/*
 * Stand-in for the native dental kernel: the calculation merger and the fixture type set that
 * the Calculation Merge program calls. The merge is plain work on the calculations' files: the
 * calcinfo.xml of the added calculations are read in order, and the target folder gets one
 * calcinfo.xml in their form: a new time stamp, the first one's machine tool, fixture and fixture
 * slots, the successfully calculated parts (a part name once, the first kept) with their blanks
 * (a blank name per fixture slot once), their toolpaths and statistics, the tools (a tool name
 * once) and NC origins these use, all renumbered; and one NC output "<blank name>.nc" that holds
 * the inputs' NC output files in order (those that are there), with a statSummary (tool changes
 * and milling time summed over the inputs' statSummary) and one ncFile (that NC output, status OK,
 * lengths and times summed over the inputs' ncFile). Where every input has an NC info file
 * (*.calcxml beside its calcinfo.xml), the target folder also gets "<blank name>.calcxml" in its
 * form: the merged calcinfo.xml's time stamp, machine tool, blanks, parts, tools and toolpaths with
 * their indices, and as its database file the NC output. An input that cannot be read ends the
 * merge with an error message and no merged calculation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

internal unsafe partial class Module1
{
	/// <summary>
	/// The fixture types of the catalogue.
	/// </summary>
	internal static global::Sylenix.Dental.FixtureType[] fixtureTypeSet_getAll()
	{
		return global::veltezo.Module1.catalogue("fixtureTypeSet").ConvertAll(o => (global::Sylenix.Dental.FixtureType)o).ToArray();
	}

	internal static global::fmdental.calculationMerger* calculationMerger_new(string blankName, string targetDirectory)
	{
		void* p = DentalKernel.New("calculationMerger");
		NativeKernel.Set(p, "BlankName", blankName);
		NativeKernel.Set(p, "TargetDirectory", targetDirectory);
		return (global::fmdental.calculationMerger*)p;
	}

	internal static void calculationMerger_addCalculation(global::fmdental.calculationMerger* p0, string dateDirectory)
	{
		DentalKernel.Add(p0, "calculations", dateDirectory);
	}

	/// <summary>
	/// The merge runs after the call has returned, as the kernel's does, and reports on the
	/// caller's thread: started, a message per calculation taken (or the error), ended; Success is
	/// Complete when the merged calculation was written.
	/// </summary>
	internal static void calculationMerger_mergeCalculations(global::fmdental.calculationMerger* p0)
	{
		IntPtr merger = (IntPtr)p0;
		SendOrPostCallback run = state =>
		{
			void* p = (void*)merger;
			DentalKernel.Raise(p, "raise_MergerStatusChanged", global::Sylenix.Dental.MergerStatus.Started);
			NativeKernel.Set(p, "Success", mergeCalculations(p) ? global::Sylenix.Dental.CalculationSuccess.Complete : global::Sylenix.Dental.CalculationSuccess.None);
			DentalKernel.Raise(p, "raise_MergerStatusChanged", global::Sylenix.Dental.MergerStatus.Ended);
		};
		SynchronizationContext context = SynchronizationContext.Current;
		if (context != null)
			context.Post(run, null);
		else
			run(null);
	}

	private static bool mergeCalculations(void* p)
	{
		List<string> dirs = NativeKernel.List(p, "calculations").ConvertAll(o => (string)o);
		List<XElement> inputs = new List<XElement>();
		foreach (string dir in dirs)
		{
			try
			{
				XElement root = XDocument.Load(Path.Combine(dir, "calcinfo.xml")).Root;
				if (root.Name != "calcinfo")
					throw new FormatException();
				inputs.Add(root);
			}
			catch (Exception)
			{
				DentalKernel.Raise(p, "raise_MessageOutput", string.Format("The calculation '{0}' could not be read. The calculations were not merged.", dir), false, true);
				return false;
			}
		}
		string target = NativeKernel.Get<string>(p, "TargetDirectory");
		string blankName = NativeKernel.Get<string>(p, "BlankName");
		string ncOutput = blankName + ".nc";
		XElement merged = new XElement("calcinfo", new XAttribute("timeStamp", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
			new XAttribute("ncOutput", ncOutput), new XAttribute("jobCount", 1));
		if (inputs.Count > 0)
			merged.Add(inputs[0].Elements("machinetool"), inputs[0].Elements("fixture"), inputs[0].Elements("fixtureSlot"));
		Dictionary<string, int> kept = new Dictionary<string, int>();
		using (FileStream nc = File.Create(Path.Combine(target, ncOutput)))
		{
			for (int i = 0; i < inputs.Count; i++)
			{
				XElement input = inputs[i];
				Dictionary<int, int> blanks = new Dictionary<int, int>(), parts = new Dictionary<int, int>(), tools = new Dictionary<int, int>(),
					ncss = new Dictionary<int, int>(), toolpaths = new Dictionary<int, int>();
				foreach (XElement part in input.Elements("part"))
				{
					string success = (string)part.Attribute("calcSuccess");
					if (!(success == "1" || "true".Equals(success, StringComparison.OrdinalIgnoreCase)) || kept.ContainsKey("part|" + (string)part.Attribute("name")))
						continue;
					XElement blank = input.Elements("blank").FirstOrDefault(b => index(b, "index") == index(part, "blankIndex"));
					if (blank != null)
						blanks[index(blank, "index")] = keep(merged, kept, blank, (string)blank.Attribute("name") + "|" + index(blank, "fixtureSlotIndex"));
					parts[index(part, "index")] = keep(merged, kept, part, (string)part.Attribute("name"), "blankIndex", blanks);
					merged.Elements("part").Last().SetAttributeValue("ncOutName", ncOutput);
				}
				foreach (XElement toolpath in input.Elements("toolpath").Where(t => parts.ContainsKey(index(t, "partIndex"))))
				{
					XElement tool = input.Elements("tool").FirstOrDefault(t => index(t, "index") == index(toolpath, "toolIndex"));
					if (tool != null)
						tools[index(tool, "index")] = keep(merged, kept, tool, (string)tool.Attribute("name"));
					XElement ncs = input.Elements("ncs").FirstOrDefault(n => index(n, "index") == index(toolpath, "ncsIndex"));
					if (ncs != null)
						ncss[index(ncs, "index")] = keep(merged, kept, ncs, string.Join("|", ncs.Attributes().Where(a => a.Name != "index").Select(a => a.Value)));
					toolpaths[index(toolpath, "index")] = keep(merged, kept, toolpath, null, "partIndex", parts, "toolIndex", tools, "ncsIndex", ncss);
				}
				foreach (XElement statistic in input.Elements("statistic").Where(s => toolpaths.ContainsKey(index(s, "toolpathIndex"))))
					keep(merged, kept, statistic, null, "partIndex", parts, "toolIndex", tools, "toolpathIndex", toolpaths, "ncsIndex", ncss);
				string inputNc = Path.Combine(dirs[i], (string)input.Attribute("ncOutput") ?? string.Empty);
				if (File.Exists(inputNc))
					using (FileStream source = File.OpenRead(inputNc))
						source.CopyTo(nc);
				DentalKernel.Raise(p, "raise_MessageOutput", string.Format("Calculation '{0}' merged.", dirs[i]), false, false);
			}
		}
		List<XElement> summaries = inputs.SelectMany(i => i.Elements("statSummary")).ToList(), ncFiles = inputs.SelectMany(i => i.Elements("ncFile")).ToList();
		merged.Add(new XElement("statSummary", new XAttribute("toolChanges", summaries.Sum(s => (int?)s.Attribute("toolChanges") ?? 0)), new XAttribute("millingTime", sumTime(summaries, "millingTime").ToString("c", CultureInfo.InvariantCulture))),
			new XElement("ncFile", new XAttribute("name", ncOutput), new XAttribute("status", "OK"),
				new XAttribute("g0Length", ncFiles.Sum(n => (double?)n.Attribute("g0Length") ?? 0.0)), new XAttribute("g1Length", ncFiles.Sum(n => (double?)n.Attribute("g1Length") ?? 0.0)),
				new XAttribute("g0Time", sumTime(ncFiles, "g0Time").ToString("c", CultureInfo.InvariantCulture)), new XAttribute("g1Time", sumTime(ncFiles, "g1Time").ToString("c", CultureInfo.InvariantCulture))));
		string[] order = { "machinetool", "fixture", "fixtureSlot", "blank", "part", "tool", "ncs", "toolpath", "statistic", "statSummary", "ncFile" };
		merged.ReplaceNodes(merged.Elements().OrderBy(e => Array.IndexOf(order, e.Name.LocalName)).ToList());
		new XDocument(new XDeclaration("1.0", "utf-8", null), merged).Save(Path.Combine(target, "calcinfo.xml"));
		if (dirs.All(d => Directory.GetFiles(d, "*.calcxml").Length > 0))
		{
			string[][] forms = { new[] { "machinetool", "name", "value" }, new[] { "blank", "index", "fixtureSlotIndex", "name", "height", "nominalHeight", "toolpathLengthFactor" },
				new[] { "part", "index", "blankIndex", "name", "calcSuccess" }, new[] { "tool", "index", "id", "type", "name", "radius", "length" },
				new[] { "toolpath", "id", "index", "name", "partIndex", "toolIndex", "g0Time", "g1Time" } };
			XElement ncInfo = new XElement("ncinfo", merged.Attribute("timeStamp"), new XAttribute("database", ncOutput),
				forms.SelectMany(f => merged.Elements(f[0]).Select(e => new XElement(f[0], f.Skip(1).Select(a => e.Attribute(a)).Where(a => a != null)))));
			new XDocument(new XDeclaration("1.0", "utf-8", null), ncInfo).Save(Path.Combine(target, blankName + ".calcxml"));
		}
		return true;
	}

	private static int index(XElement record, string attribute) => (int?)record.Attribute(attribute) ?? 0;

	/// <summary>
	/// The sum of the records' times (hh:mm:ss) in the attributes.
	/// </summary>
	private static TimeSpan sumTime(IEnumerable<XElement> records, params string[] attributes)
	{
		return records.SelectMany(r => attributes.Select(a => (string)r.Attribute(a))).Where(t => !string.IsNullOrEmpty(t))
			.Aggregate(TimeSpan.Zero, (sum, t) => sum + TimeSpan.Parse(t, CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The merged index of the record: a record of the same kind and key taken before gives its
	/// index; else (and always without a key) a copy is added as the next of its kind (toolpaths and
	/// statistics also numbered by their id), its references (attribute, the input's map to merged
	/// indices) mapped.
	/// </summary>
	private static int keep(XElement merged, Dictionary<string, int> kept, XElement record, string key, params object[] references)
	{
		string kind = record.Name.LocalName;
		if (key != null && kept.TryGetValue(kind + "|" + key, out int found))
			return found;
		int next = merged.Elements(kind).Count();
		XElement copy = new XElement(record);
		if (copy.Attribute("index") != null)
			copy.SetAttributeValue("index", next);
		if (kind == "toolpath" || kind == "statistic")
			copy.SetAttributeValue("id", next + 1);
		for (int r = 0; r < references.Length; r += 2)
		{
			Dictionary<int, int> map = (Dictionary<int, int>)references[r + 1];
			if (map.TryGetValue(index(record, (string)references[r]), out int mapped))
				copy.SetAttributeValue((string)references[r], mapped);
		}
		merged.Add(copy);
		if (key != null)
			kept.Add(kind + "|" + key, next);
		return next;
	}
}
