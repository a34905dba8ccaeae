/*
 * Checks the licence lookup when no dongle is present. Each test instance sets its own
 * XDG_CONFIG_HOME, so the settings file written under the application-data folder lands in a fresh
 * temporary folder. Dispose restores the previous variable and deletes that folder. One test
 * expects no licence, no context, no LAN access and no errors. Another reads LAN settings from the
 * settings file and expects an unparsable value to be reported as an error. The third checks that
 * the supported product classes depend on the application name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using telvaVo;
using Xunit;

public class LicenseCheckupTests : IDisposable
{
    // The licence-centre settings are read from the user's roaming folder; the tests give it one of their own.
    readonly string mConfigHome = Path.Combine(Path.GetTempPath(), "telvaVo.Tests." + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// This is the value from before the test, or null when the variable was unset; setting null
    /// removes the variable again, so Dispose leaves the environment as it found it.
    /// </summary>
    readonly string mOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public LicenseCheckupTests()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mConfigHome);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mOldConfigHome);
        // The folder only exists when a test wrote settings, so the check keeps Delete from
        // throwing after tests that never did.
        if (Directory.Exists(mConfigHome))
            Directory.Delete(mConfigHome, true);
    }

    // Mono reads no folder ACLs, so the folder checks add "not readable" notes here; the other messages count.
    static List<InitMessage> Errors(List<InitMessage> messages)
    {
        return messages.Where(m => m.Message.GetStringId() != "Msg_EDirNotReadable").ToList();
    }

    void WriteSettings(string xml)
    {
        // The path is resolved at call time, so it follows the XDG_CONFIG_HOME set by the
        // constructor.
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", "License Center");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "settings.xml"), xml);
    }

    [Fact]
    public void WithoutADongleNoProductIsLicensed()
    {
        List<InitMessage> messages = null;
        // messages goes in as null; Errors calls Where on it below, so the lookup must hand back a
        // list.
        LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(LicenseCheckup.GetSupportedProductClasses("hyperdent"), null,
            out int found, out int context, out bool accessLan, out string lanServer, ref messages);

        Assert.Equal(0, found);
        Assert.Equal(0, context);
        Assert.False(accessLan);
        Assert.Empty(Errors(messages));
        Assert.Null(LicenseCheckup.DetermineMatchingTicketIdFromDongle("hyperdent", null));
        Assert.Null(LicenseCheckup.TicketID);
    }

    [Fact]
    public void LanSettingsAreReadAndBadValuesReported()
    {
        // The baseproduct value has an empty entry between its semicolons; the test expects that
        // to give no error.
        WriteSettings("<settings><accesslan>true</accesslan><lanname>127.0.0.1</lanname><baseproduct>30001;;10011</baseproduct></settings>");
        List<InitMessage> messages = null;
        LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(new List<int> { 1, 3 }, "overlay",
            out int found, out _, out bool accessLan, out string lanServer, ref messages);
        Assert.Equal(0, found);
        Assert.True(accessLan);
        Assert.Equal("127.0.0.1", lanServer);
        Assert.Empty(Errors(messages));

        // "yes" is not a value the reader accepts: accessLan stays false and exactly one message
        // is left after filtering.
        WriteSettings("<settings><accesslan>yes</accesslan></settings>");
        messages = null;
        LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(new List<int> { 1 }, null,
            out found, out _, out accessLan, out _, ref messages);
        Assert.False(accessLan);
        InitMessage message = Assert.Single(Errors(messages));
        Assert.Equal(System.Windows.Forms.MessageBoxIcon.Error, message.Icon);
    }

    [Fact]
    public void ProductClassesFollowTheApplication()
    {
        // The mixed-case name gives the same classes as "hyperdent" in the first test; the lists
        // are compared element by element, so order counts.
        Assert.Equal(new[] { 1, 3 }, LicenseCheckup.GetSupportedProductClasses("HyperDent"));
        Assert.Equal(new[] { 4, 3, 1 }, LicenseCheckup.GetSupportedProductClasses("hyperdentxpr"));
        Assert.Empty(LicenseCheckup.GetSupportedProductClasses("other"));
    }
}
