using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using OpenMcdf;
using fmHyperDent.API;
using Xunit;

public class ApiTests
{
    // A stand-in for the hyperDENT side: an API on the process's own "hyperDENT<pid>_srv" pipe
    // that answers the instance id and application name requests.
    static API StartInstance(string instanceId)
    {
        API instance = new API("hyperDENT", true);
        instance.HandleServerXMLRequest += (XmlNode request) =>
        {
            switch (request.Name)
            {
                case "getInstanceId": return "<id>" + instanceId + "</id>";
                case "getappname": return "<name>hyperDENT</name>";
                default: return "<ok/>";
            }
        };
        return instance;
    }

    [Fact]
    public void AClientConnectsToARunningInstanceByItsProcessIdAndAsksIt()
    {
        API instance = StartInstance("inst-1");
        API client = new API("client", true);
        try
        {
            HyperDentInstance connected = client.ConnectTo(Process.GetCurrentProcess().Id);

            Assert.NotNull(connected);
            Assert.Equal("hyperDENT", connected.AppName);
            // The same instance id gives the same object.
            Assert.Same(connected, client.ConnectTo(Process.GetCurrentProcess().Id));
        }
        finally
        {
            client.Release();
            instance.Release();
        }
    }

    [Fact]
    public void ConnectingToAProcessWithoutInstanceFails()
    {
        API client = new API("client", true);
        try
        {
            Assert.ThrowsAny<Exception>(() => client.ConnectTo(Process.GetCurrentProcess().Id));
        }
        finally
        {
            client.Release();
        }
    }
}

public class BatchEngineSessionTests
{
    static readonly Guid PartWithWarning = Guid.NewGuid();
    static readonly Guid PartWithoutMessages = Guid.NewGuid();

    // A project file as the production center receives it: a compound document whose "Project"
    // stream describes the blanks and parts.
    static string WriteProject()
    {
        string path = Path.Combine(Path.GetTempPath(), "session" + Guid.NewGuid().ToString("N") + ".hdproj");
        string project = "<Info MachineName=\"M5\" FixtureName=\"F1\"><Blank Name=\"Zr 98\">"
            + "<Part Id=\"" + PartWithWarning + "\" Name=\"Crown 11\"><Message Severity=\"Warning\">Wall too thin</Message></Part>"
            + "<Part Id=\"" + PartWithoutMessages + "\" Name=\"Crown 21\"/></Blank></Info>";
        using (RootStorage root = RootStorage.Create(path))
        using (CfbStream stream = root.CreateStream("Project"))
        {
            byte[] bytes = Encoding.UTF8.GetBytes(project);
            stream.Write(bytes, 0, bytes.Length);
        }
        return path;
    }

    static HyperDentInstance Connect(API api, Process engine, bool addToBroadcast)
    {
        for (int i = 0; i < 30; i++)
        {
            HyperDentInstance instance = api.ConnectTo(engine.Id, addToBroadcast);
            if (instance != null)
                return instance;
            Thread.Sleep(500);
        }
        return null;
    }

    [Fact]
    public void TheSessionOpensSelectsReadsMessagesAndCalculationFailsWithTheKernelText()
    {
        string project = WriteProject();
        Process engine = Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fmHyperDentBB.exe"), "-overlay:ProductionCenter -ns -hidden");
        // The session's two pipes, named per run so that parallel runs do not meet.
        string run = Guid.NewGuid().ToString("N");
        API apiOut = new API("ProdCenterOut" + run);
        API apiIn = new API("ProdCenterIn" + run);
        try
        {
            HyperDentInstance instanceOut = Connect(apiOut, engine, false);
            HyperDentInstance instanceIn = Connect(apiIn, engine, true);
            Assert.NotNull(instanceOut);
            Assert.NotNull(instanceIn);
            var texts = new List<TextMessage>();
            instanceIn.HandleTextMessageRequest += msg => { lock (texts) texts.Add(msg); };

            Assert.False(instanceOut.SelectModels());
            Assert.False(instanceOut.OpenCalculationProject(project + ".missing"));
            File.WriteAllText(project + ".txt", "not a project");
            Assert.False(instanceOut.OpenCalculationProject(project + ".txt"));
            Assert.True(instanceOut.OpenCalculationProject(project));
            Assert.True(instanceOut.SelectModels());

            var messages = new List<PartMessage>();
            Assert.True(instanceOut.GetPartMessages(PartWithWarning, messages));
            Assert.True(instanceOut.GetPartMessages(PartWithoutMessages, messages));
            PartMessage message = Assert.Single(messages);
            Assert.Equal(PartWithWarning, message.PartId);
            Assert.Equal(MsgSeverity.Warning, message.Severity);
            Assert.Equal("Wall too thin", message.Text);

            var errors = new List<string>();
            Assert.False(instanceOut.Calculate(errors));
            string error = Assert.Single(errors);
            Assert.Contains("kernel", error);
            lock (texts)
                Assert.Contains(texts, t => t.Severity == MsgSeverity.Error && t.Text == error);

            Assert.True(instanceOut.SaveProject());
            Assert.Contains("Selected=\"1\"", Encoding.UTF8.GetString(Sylenix.Utils.CompoundDocUtils.ExtractStream(project, "Project")));
            Assert.True(instanceOut.CloseInstance());
            Assert.True(engine.WaitForExit(10000));
        }
        finally
        {
            apiOut.Release();
            apiIn.Release();
            if (!engine.HasExited)
                engine.Kill();
            File.Delete(project);
            File.Delete(project + ".txt");
        }
    }
}
