/*
 * Tests two UI helpers. One looks up XML nodes by name or dotted path and reads child texts
 * without regard to case. The other is a view model that shows a setting's original value and
 * resets to it. The view model test starts its own application, with settings under the user's
 * application data, and removes them in Dispose.
 */
using System;
using System.IO;
using System.Xml;
using Sylenix.AppBase;
using Sylenix.Dental;
using Xunit;
using alroTia.Controls;
using alroTia.UserInterface;

// The settings and the application instance are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class XMLParserTests
{
    [Fact]
    public void OverlayNodesAreFoundByNameOrDottedPathAndTheirTextsReadIgnoringCase()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<ui><toolbar><Main><button>Open</button></Main></toolbar><Options><Main><button>Save</button></Main></Options></ui>");

        // A bare name finds the first Main in document order, the one under toolbar.
        XmlNode main = XMLParser.GetXmlNodeOverlay(doc.DocumentElement, "main");
        Assert.Equal("Open", XMLParser.GetAttribute(main, "BUTTON"));

        // "Options.Main" picks the Main below Options, not the first one found.
        XmlNode optionsMain = XMLParser.GetXmlNodeOverlay(doc.DocumentElement, "Options.Main");
        Assert.Equal("Save", XMLParser.GetAttribute(optionsMain, "button"));

        Assert.Null(XMLParser.GetXmlNodeOverlay(doc.DocumentElement, "missing"));
        // A missing child gives an empty string, not null.
        Assert.Equal(string.Empty, XMLParser.GetAttribute(main, "missing"));
    }
}

public class OverwritePropertyViewModelTests : IDisposable
{
    private const string AppId = "alroTiaTests";
    private readonly string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", AppId);

    public void Dispose()
    {
        Application.Instance?.Exit();
        if (Directory.Exists(dir))
            Directory.Delete(dir, true);
    }

    [Fact]
    public void TheOriginalValueIsShownFormattedAndAResetWritesItOverTheChangedOne()
    {
        Application.Instance?.Exit();
        Application app = new Application(AppId);
        app.InitClassModel();
        app.LoadAppSettings();
        Properties settings = app.AppSettings;

        PropertyInfo angle = settings.GetInfo("tiltingMaxAngleUpperBound", false, false);
        // The value is changed to 12.3456 first, so the original 30.0 shown below is not the
        // current value.
        Assert.True(settings.SetValue(angle.Name, 12.3456, true, false));
        var vm = new OverwritePropertyViewModel(settings, angle, false);
        // Doubles show three decimals; the original value, not the changed one, is shown.
        Assert.Equal(30.0.ToString("0.000"), vm.OrigValStr);

        // ResetToOriginal returns the original value and writes it back into the settings.
        Assert.Equal(30.0, vm.ResetToOriginal());
        Assert.Equal(30.0, settings.GetValue(angle.Name, true, false));

        var flag = new OverwritePropertyViewModel(settings, settings.GetInfo("isfirststart", false, false), false);
        // A boolean original is shown as "Yes"; with no settings and no property the text is "-".
        Assert.Equal("Yes", flag.OrigValStr);
        Assert.Equal("-", new OverwritePropertyViewModel(null, null, false).OrigValStr);
    }
}
