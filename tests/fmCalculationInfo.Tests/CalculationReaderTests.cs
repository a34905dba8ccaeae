/*
 * Reads calculation info folders into CalculationInstance objects and checks how slots, blanks,
 * parts, tools, toolpaths and statistics are linked. The sample comes from a config folder next to
 * the test output. The other tests build temp folders, each with a calcinfo.xml, and delete them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using fmCalculationInfo;
using Xunit;

public class CalculationReaderTests
{
    static readonly string SampleDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "config", "SampleCalculation"));

    [Fact]
    public void SampleIsReadAndSlotsBlanksPartsAndToolsAreLinked()
    {
        // The third argument makes a malformed calcinfo.xml throw instead of giving null, as the
        // broken-info test shows.
        CalculationInstance calc = CalculationReader.ReadCalculationFromDateDirectory(SampleDirectory, false, true);

        Assert.Equal("Mill 5X", calc.Machinetool.Name);
        Assert.Equal(Path.Combine(SampleDirectory, "calcinfo.xml"), calc.InfoFilePath);
        Assert.Equal(new[] { "Zirconia 98x16", "PMMA 98x20" }, calc.FixtureSlots.Select(s => s.Blank.Name));
        Assert.Equal(new[] { "Slot 1|Zirconia 98x16", "Slot 2|PMMA 98x20" }, calc.SlotBlanks.Select(sb => sb.SlotName + "|" + sb.BlankName));
        Assert.Equal(new[] { "Crown 11", "Bridge 24-26" }, calc.Blanks[0].Parts.Select(p => p.Name));

        PartCalcInfo crown = calc.Parts[0];
        Assert.Equal(new[] { "Ball 2.0", "Ball 1.0" }, crown.Tools.Select(t => t.Name));
        // Both toolpaths and both statistics entries carry indices 0 and 1, matching the crown's
        // two tools in order.
        Assert.Equal(new[] { 0, 1 }, crown.ToolPaths.Select(tp => tp.Index));
        Assert.Equal(new[] { 0, 1 }, crown.Statistics.Select(s => s.ToolpathIndex));
        Assert.Equal(2, crown.NCSInfos.Count);
        Assert.Equal(TimeSpan.FromMinutes(54) + TimeSpan.FromSeconds(35), calc.StatSummary.MillingTime);

        // The failed splint still gets its tool through its toolpath, but no statistics.
        PartCalcInfo splint = calc.Parts[2];
        Assert.False(splint.CalcSuccess);
        Assert.Equal("End 2.5", splint.Tools.Single().Name);
        Assert.Null(splint.Statistics);
        Assert.Equal(new[] { "Patient|Poe, E.|True" }, splint.UserProperties.Select(p => p.Label + "|" + p.Value + "|" + p.Hidden));
    }

    [Fact]
    public void SlotsPairWithTheirFirstBlankAndSlotsWithoutBlankAreLeftOut()
    {
        // With slots A, B and C at indices 0 to 2, C pairs with the blank for slot 2, and A pairs
        // with the first of its two blanks in list order. B has no blank and is left out, null
        // entries are skipped, and pairs follow slot order.
        var slots = new List<FixtureSlotCalcInfo> { new FixtureSlotCalcInfo(0, "A"), null, new FixtureSlotCalcInfo(1, "B"), new FixtureSlotCalcInfo(2, "C") };
        var blanks = new List<BlankCalcInfo> { Blank(0, 2, "on C"), null, Blank(1, 0, "first on A"), Blank(2, 0, "second on A") };

        var pairs = SlotBlankCalcInfo.GenerateSlotBlanks(slots, blanks);

        Assert.Equal(new[] { "A|first on A", "C|on C" }, pairs.Select(p => p.SlotName + "|" + p.BlankName));
        // A null blank list gives an empty result, not null.
        Assert.Empty(SlotBlankCalcInfo.GenerateSlotBlanks(slots, null));
    }

    [Fact]
    public void MissingInfoGivesNullAndBrokenInfoThrowsOnlyWhenAsked()
    {
        string dir = Path.Combine(Path.GetTempPath(), "calcreader-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        try
        {
            // A folder without calcinfo.xml gives null.
            Assert.Null(CalculationReader.ReadCalculationFromDateDirectory(dir, false, true));

            File.WriteAllText(Path.Combine(dir, "calcinfo.xml"), "<calcinfo><part index=\"x\" /></calcinfo>");
            // A non-numeric part index gives null unless the throw flag is set, in which case the
            // FormatException surfaces.
            Assert.Null(CalculationReader.ReadCalculationFromDateDirectory(dir, false));
            Assert.Throws<FormatException>(() => CalculationReader.ReadCalculationFromDateDirectory(dir, false, true));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void ReadCalculationsSkipsUnreadableAndOlderThanTheGivenDays()
    {
        string root = Path.Combine(Path.GetTempPath(), "calcreader-" + Guid.NewGuid().ToString("N"));
        // Timestamps are written in the sortable s format, 2 and 20 days back; the broken folder
        // holds unclosed XML.
        Write(root, "new", "<calcinfo timeStamp=\"" + DateTime.Now.AddDays(-2).ToString("s") + "\"/>");
        Write(root, "old", "<calcinfo timeStamp=\"" + DateTime.Now.AddDays(-20).ToString("s") + "\"/>");
        Write(root, "broken", "<calcinfo");
        try
        {
            Assert.Equal(new[] { "new" }, CalculationReader.ReadCalculations(root, 10).Select(c => Path.GetFileName(c.DateDirectory)));
            // A limit of 0 days keeps every readable folder while the broken one is still skipped.
            // The names are sorted because folder order is not fixed.
            Assert.Equal(new[] { "new", "old" }, CalculationReader.ReadCalculations(root, 0).Select(c => Path.GetFileName(c.DateDirectory)).OrderBy(n => n));
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }

    static void Write(string root, string name, string xml)
    {
        Directory.CreateDirectory(Path.Combine(root, name));
        File.WriteAllText(Path.Combine(root, name, "calcinfo.xml"), xml);
    }

    /// <summary>
    /// Builds a blank with the given index, slot and name; the remaining arguments are fixed filler
    /// values.
    /// </summary>
    static BlankCalcInfo Blank(int index, int slot, string name)
    {
        return new BlankCalcInfo(index, slot, name, "", "", "", "", "", 10, 10, 1, false, false, "", "", "", 0, "", null);
    }
}
