/*
 * Tests several shared utilities. They cover option parsing from the process's own command line,
 * relative and combined path helpers, and an AES encryption round trip. They also cover the font
 * and bitmap cache, text row, page-break and drawing layout for printing, and change events from
 * reloadable data. The printing tests draw onto bitmaps and count dark pixels within column ranges
 * to check where content lands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using landaRex;
using Xunit;

// ObjectCache keeps its fonts and bitmaps in static dictionaries that are not made for parallel use.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CommandLineOptionsTests
{
    // The parser reads the process's own command line: the test runner is started with
    // "<assembly> -noshadow -xml <file>" by test.sh.
    class RunnerOptions : CommandLineOptionsBase
    {
        /// <summary>
        /// Set by the runner's -noshadow switch, which is matched through the property name.
        /// </summary>
        public bool NoShadow { get; set; }
        /// <summary>
        /// The attribute maps this property to -xml; the "unset" default shows that the parser
        /// overwrote it.
        /// </summary>
        [CommandLineOption("xml")] public string Results { get; set; } = "unset";
        /// <summary>
        /// No switch has this name, so the property keeps 7.
        /// </summary>
        public int Missing { get; set; } = 7;
    }

    [Fact]
    public void SwitchesAreMatchedByNameOrAttributeAndValuesNeedAColon()
    {
        var options = new RunnerOptions();
        Assert.True(options.NoShadow);
        Assert.Null(options.Results);   // "-xml" without ':' sets the string to null
        Assert.Equal(7, options.Missing);
    }

    class LevelOptions : CommandLineOptionsBase
    {
        public enum Level { Off, Low, High }
        /// <summary>
        /// The switch name is the same as above, but for an enum property a switch without a colon
        /// value leaves Low in place.
        /// </summary>
        public Level NoShadow { get; set; } = Level.Low;
    }

    [Fact]
    public void AnEnumSwitchWithoutValueKeepsItsDefault()
    {
        Assert.Equal(LevelOptions.Level.Low, new LevelOptions().NoShadow);
    }
}

public class PathUtilTests
{
    static readonly string S = Path.DirectorySeparatorChar.ToString();

    [Fact]
    public void RelativePathWalksUpToTheCommonRoot()
    {
        // From /a/b to /a/c/d.txt: the common root is /a, so the path goes up one level and then
        // down to c/d.txt.
        Assert.Equal(".." + S + "c" + S + "d.txt", PathUtil.RelativePathTo(S + "a" + S + "b", S + "a" + S + "c" + S + "d.txt"));
        Assert.Equal("x.txt", PathUtil.RelativePathTo(S + "a" + S + "B", S + "A" + S + "b" + S + "x.txt"));
        // With no common root, the target comes back unchanged.
        Assert.Equal("rel" + S + "x", PathUtil.RelativePathTo("other", "rel" + S + "x"));
        Assert.Throws<ArgumentNullException>(() => PathUtil.RelativePathTo(null, "x"));
    }

    [Fact]
    public void CombinedPathAndValidityCheckTheFileSystem()
    {
        string dir = Path.GetTempPath();
        // GetTempFileName creates the file, so the combined path exists; a name that does not
        // exist gives an empty string.
        string file = Path.GetFileName(Path.GetTempFileName());
        Assert.Equal(Path.Combine(dir, file), PathUtil.GetCombinedPath(dir, file));
        Assert.Equal("", PathUtil.GetCombinedPath(dir, "no-such-file-here"));
        // An absolute path counts as valid, a relative one does not.
        Assert.True(PathUtil.IsPathValid(Path.GetFullPath(dir)));
        Assert.False(PathUtil.IsPathValid("relative" + S + "path"));
    }
}

public class EncryptionUtilTests
{
    [Fact]
    public void AesRoundTripGivesThePlainTextBack()
    {
        string key = EncryptionUtil.SymmetricAes_GenerateKey();
        string iv = EncryptionUtil.SymmetricAes_GenerateIv();
        // Encrypt takes the IV, yet Decrypt below recovers the plain text from the cipher and the
        // key alone.
        string cipher = EncryptionUtil.SymmetricAes_Encrypt("milling job 42", key, iv);
        Assert.NotEqual("milling job 42", cipher);
        Assert.Equal("milling job 42", EncryptionUtil.SymmetricAes_Decrypt(cipher, key));
        // A different random key must not give the plain text back; SafeDecrypt turns a thrown
        // exception into null, which also passes.
        Assert.NotEqual("milling job 42", SafeDecrypt(cipher, EncryptionUtil.SymmetricAes_GenerateKey()));
    }

    static string SafeDecrypt(string cipher, string key)
    {
        try { return EncryptionUtil.SymmetricAes_Decrypt(cipher, key); }
        catch (Exception) { return null; }
    }
}

public class ObjectCacheTests
{
    [Fact]
    public void FontsAreSharedPerKey()
    {
        // The same family and size return the same instance, and another size returns a different
        // one.
        Font regular = ObjectCache.GetFont("Arial", 10f);
        Assert.Same(regular, ObjectCache.GetFont("Arial", 10f));
        Assert.NotSame(regular, ObjectCache.GetFont("Arial", 11f));
        // A bold font derived from a cached font is cached as well.
        Font bold = ObjectCache.GetFont(regular, FontStyle.Bold);
        Assert.True(bold.Bold);
        Assert.Same(bold, ObjectCache.GetFont(regular, FontStyle.Bold));
    }

    [Fact]
    public void ResizedAndMergedCopiesOfOneImageAreCachedPerLayout()
    {
        using (var image = new Bitmap(200, 100))
        {
            image.SetResolution(96, 96);
            // GetResizedBitmap stretches to 50 × 50. The aspect-keeping variant scales 200 × 100
            // by 0.25, giving 50 × 25.
            Assert.Equal(new Size(50, 50), ObjectCache.GetResizedBitmap(image, 50, 50).Size);
            Assert.Equal(new Size(50, 25), ObjectCache.GetResizedBitmapKeepAspectRatio(image, 50, 50).Size);
        }

        using (var canvas = new Bitmap(30, 30))
        using (var mark = new Bitmap(10, 10))
        {
            using (var g = Graphics.FromImage(mark))
                g.Clear(Color.Black);
            var images = new List<Image> { canvas, mark };
            // Without centring, the 10 × 10 black mark sits at the top left, so pixel (0, 0) is
            // opaque.
            Assert.Equal(255, ObjectCache.GetMergedBitmap(images, false).GetPixel(0, 0).A);
            // Centred on the 30 × 30 canvas, the mark covers 10..19, leaving (0, 0) transparent
            // and (15, 15) opaque.
            Bitmap centred = ObjectCache.GetMergedBitmap(images, true);
            Assert.Equal(0, centred.GetPixel(0, 0).A);
            Assert.Equal(255, centred.GetPixel(15, 15).A);
        }
    }
}

public class PrintUtilTests
{
    static readonly Font Font = new Font(FontFamily.GenericSansSerif, 10f);

    /// <summary>
    /// Counts pixels below half brightness in columns fromX up to, but not including, toX, over the
    /// full height.
    /// </summary>
    static int DarkPixels(Bitmap bitmap, int fromX, int toX)
    {
        int count = 0;
        for (int x = fromX; x < toX; x++)
            for (int y = 0; y < bitmap.Height; y++)
                if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f) count++;
        return count;
    }

    [Fact]
    public void TableRowPutsEachCellInItsColumn()
    {
        using (var bitmap = new Bitmap(400, 40))
        using (var g = Graphics.FromImage(bitmap))
        using (var brush = new SolidBrush(Color.Black))
        {
            g.Clear(Color.White);
            // The first column is 100 pixels wide; the second, at 100 percent, takes the remaining
            // 300 of 400.
            var styles = new List<ColumnStyle> { new ColumnStyle(SizeType.Absolute, 100), new ColumnStyle(SizeType.Percent, 100) };
            var alignments = new List<HorizontalAlignment> { HorizontalAlignment.Left, HorizontalAlignment.Right };
            var line = new fmPrintUtil.TextLine(new List<string> { "Tool", "12" }, false, false, false,
                fmPrintUtil.TextLine.TableType.Content, styles, alignments);
            line.DrawTextLine(g, Font, brush, new Rectangle(0, 0, 400, 40), 5, new float[] { 50 }, out int lines);
            Assert.Equal(1, lines);
            Assert.True(DarkPixels(bitmap, 0, 100) > 0);       // first column, left aligned
            Assert.Equal(0, DarkPixels(bitmap, 100, 300));     // nothing between the columns
            Assert.True(DarkPixels(bitmap, 300, 400) > 0);     // second column, right aligned
        }
    }

    [Fact]
    public void GroupDrawingStopsAtTheBottomMarginAndKeepsTheRestForTheNextPage()
    {
        using (var bitmap = new Bitmap(400, 200))
        using (var g = Graphics.FromImage(bitmap))
        using (var brush = new SolidBrush(Color.Black))
        {
            var group = new fmPrintUtil.TextLineGroup();
            // Twenty lines in one group; the margin is five font heights tall, so at most five
            // lines fit.
            for (int i = 0; i < 20; i++) group.Add(new fmPrintUtil.TextLine("Part " + i, "ok", false, true));
            var groups = new fmPrintUtil.GraphicalGroups();
            groups.Add(group);
            float fontHeight = Font.GetHeight(g);
            var margin = new Rectangle(10, 10, 380, (int)(fontHeight * 5));
            // Drawn lines are taken out of the group, so the count left shows how many were drawn.
            // The return value is the vertical position after the last drawn line.
            float end = groups.DrawGroup(0, true, g, Font, brush, margin, new float[] { 50 }, margin.Top);
            int drawn = 20 - group.Count;
            Assert.InRange(drawn, 1, 5);
            // For example, five drawn lines end at 10 + 5 × fontHeight.
            Assert.Equal(margin.Top + drawn * fontHeight, end, 3);
            Assert.False(groups.IsGroupEmpty(0));
        }
    }

    [Fact]
    public void ATooTallDrawingIsScaledToAWholeRatioThatFitsAndDrawnCentred()
    {
        var drawing = new fmPrintUtil.Drawing();
        // The bounding box is 100 wide and 400 high.
        drawing.AddLine(new PointF(-50, -50), new PointF(50, 350));
        // 400 high into 150: 1:2.67 becomes 1:3, as 1:2 would still be too tall.
        drawing.ScaleToFit(200, 150, true, true);
        Assert.Equal(1f / 3, drawing.ScaleFactor, 5);

        using (var bitmap = new Bitmap(400, 300))
        using (var g = Graphics.FromImage(bitmap))
        using (var brush = new SolidBrush(Color.Black))
        {
            g.Clear(Color.White);
            var groups = new fmPrintUtil.GraphicalGroups();
            groups.Add(drawing);
            // Drawing starts at y = 100, so it ends 400 / 3 ≈ 133.33 lower.
            float end = groups.DrawGroup(0, false, g, Font, brush, new Rectangle(0, 100, 400, 200), new float[] { 50 }, 100);
            Assert.Equal(100 + 400f / 3, end, 2);
            // 100 wide at 1:3, centred on 200.
            Assert.True(DarkPixels(bitmap, 180, 220) > 0);
            Assert.Equal(0, DarkPixels(bitmap, 0, 180) + DarkPixels(bitmap, 220, 400));
        }
    }
}

public class BaseDynamicDataTests
{
    class Folder : BaseDynamicData
    {
        public int Loads;
        public override int RefreshTimerInterval => 60000;
        protected override void ReloadData()
        {
            Interlocked.Increment(ref Loads);
            // Each reload sends a non-empty Added list and an empty Deleted list; only the first
            // should reach DataChanged.
            NotifyDataChanged(DataChangedEventType.Added, new object[] { "a.stl" });
            NotifyDataChanged(DataChangedEventType.Deleted, new object[0]);
        }
    }

    [Fact]
    public void ReloadRaisesDataChangedForNonEmptyItemLists()
    {
        var folder = new Folder();
        var events = new List<DataChangedEventArgs>();
        // The handler locks the list because the events may be raised on a thread other than the
        // test's.
        folder.DataChanged += (s, e) => { lock (events) events.Add(e); };
        folder.ReloadAndPauseUpdate();
        lock (events)
        {
            Assert.Contains(events, e => e.Type == DataChangedEventType.Added && ((object[])e.Items)[0].Equals("a.stl"));
            Assert.DoesNotContain(events, e => e.Type == DataChangedEventType.Deleted);
        }
        Assert.True(folder.Loads >= 1);
    }
}
