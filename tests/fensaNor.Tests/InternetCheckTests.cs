using System;
using System.IO;
using System.Reflection;
using fensaNor.Wizard;
using RegistrationServer;
using Xunit;

/// <summary>
/// The wizard's internet step against the registration server that fensaNor's settings name, in a
/// domain that reads fensaNor's App.config.
/// </summary>
public class InternetCheckTests : IDisposable
{
    readonly AppDomain mDomain = AppDomain.CreateDomain("fensaNor", null, new AppDomainSetup
    {
        ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
        ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fensaNor.exe.config")
    });

    public void Dispose()
    {
        AppDomain.Unload(mDomain);
    }

    public class Runner : MarshalByRefObject
    {
        public string BaseUrl
        {
            get { return Sylenix.Registration.Globals.Instance().BaseURL; }
        }

        /// <summary>
        /// The step's check, run as Start runs it off the UI thread (Start itself reaches the WPF
        /// message box and Globals, which do not load under Mono).
        /// </summary>
        public string RunCheck()
        {
            var step = new CheckInternetExistStep();
            typeof(CheckInternetExistStep).GetMethod("CheckInternetExistRun", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(step, null);
            return step.Status.ToString();
        }
    }

    [Fact]
    public void TheCheckPassesWhileTheRegistrationServerAnswers()
    {
        var runner = (Runner)mDomain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
        using (new RegistrationServerStandIn(new Uri(runner.BaseUrl).Port))
            Assert.Equal("Success", runner.RunCheck());
        Assert.Equal("Request", runner.RunCheck());
    }
}
