using System;
using landaRex;
using Xunit;

public class CommandLineTests
{
    [Fact]
    public void TheRunEntryQuotesWhatTheArgumentParserWouldSplit()
    {
        // The Run entry of the autostart: the program path, its app id, overlay and -autostart.
        Assert.Equal("\"C:\\Program Files\\SYLENIX\\valleDex.exe\" -appid:hyperdentcp -overlay:lab -autostart",
            CommandLineUtil.EscapeArguments(@"C:\Program Files\SYLENIX\valleDex.exe", "-appid:hyperdentcp", "-overlay:lab", "-autostart"));
        // Backslashes are doubled only before a quote, and an empty argument stays an argument.
        Assert.Equal("\"C:\\My Dir\\\\\" \"say \\\"hi\\\"\" \"\" a\\b",
            CommandLineUtil.EscapeArguments(@"C:\My Dir\", "say \"hi\"", "", @"a\b"));
    }

    [Fact]
    public void AVersionWithABracketedPartIsReadAsAVersion()
    {
        // The batch engine's version is compared with the version a batch names.
        Assert.Equal(new Version(7, 1, 17), Version.Parse(StringUtil.TrimVersion("7.0(0)1.17")));
        Assert.True(Version.Parse(StringUtil.TrimVersion("9.0.142.248")) > Version.Parse(StringUtil.TrimVersion("9.0(1)")));
        Assert.Null(StringUtil.TrimVersion(null));
    }
}
