/*
 * Tests the pipe-based API between processes. ApiTests runs a server API and a client API in the
 * same process and checks that the client finds the server by the current process id, and that
 * connecting fails when no server answers. BatchEngineSessionTests first writes a project file
 * through DomainModel and ModelDatabase and starts the fmHyperDentBB executable. It then connects
 * two API objects to that process: one without broadcast that sends every request, and one added
 * to broadcast whose text message event is watched. Through these it drives open, select, message,
 * calculate, save and close requests, and the finally block always releases the APIs, kills a
 * surviving process and deletes the files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using fmHyperDent.API;
using Sylenix.Dental;
using Sylenix.Utils;
using Xunit;

public class ApiTests
{
    // A stand-in for the hyperDENT side: an API on the process's own "hyperDENT<pid>_srv" pipe
    // that answers the instance id and application name requests.
    static API StartInstance(string instanceId)
    {
        API instance = new API("hyperDENT", true);
        // The handler turns each request element's name into an XML reply string, and any other
        // name gets "<ok/>", so an unknown request still receives an answer.
        instance.HandleServerXMLRequest += (XmlNode request) =>
        {
            switch (request.Name)
            {
                // The reply carries the instanceId argument, so StartInstance("inst-1") answers
                // "<id>inst-1</id>".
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
            // Server and client both live in this process, so the current process id is the one
            // the client looks up.
            HyperDentInstance connected = client.ConnectTo(Process.GetCurrentProcess().Id);

            Assert.NotNull(connected);
            // AppName is the text the handler returns for "getappname".
            Assert.Equal("hyperDENT", connected.AppName);
            // The same instance id gives the same object.
            Assert.Same(connected, client.ConnectTo(Process.GetCurrentProcess().Id));
        }
        finally
        {
            // Both APIs are released even when an assertion throws.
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
            // Only a client is created here, with no API answering as "hyperDENT", and ThrowsAny
            // accepts an exception of any type, derived ones included.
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
    // A project saved as the main program saves it (ModelDatabase): a blank with two parts, the
    // first with the error its failed inclination optimization leaves, and a thumbnail; the ids of
    // both parts.
    static string WriteProject(out Guid[] parts)
    {
        // A fresh Guid in the name keeps parallel or repeated runs from sharing a project, and the
        // thumbnail is written beside it as path + ".png".
        string path = Path.Combine(Path.GetTempPath(), "session" + Guid.NewGuid().ToString("N") + ".hdproj");
        using (DomainModel model = new DomainModel(true))
        {
            BlankModel blankModel = model.GetBlankmodelAt(0);
            blankModel.SetBlank(new Blank(null, "Zr 98"));
            blankModel.AddPart(new Part("crown11.stl")).OptimizeMachiningInclinations();
            blankModel.AddPart(new Part("crown21.stl"));
            // The bitmap's width of 3 is the value the session test later reads back through
            // ExtractThumbnail.
            using (System.Drawing.Bitmap thumbnail = new System.Drawing.Bitmap(3, 2))
                thumbnail.Save(path + ".png", System.Drawing.Imaging.ImageFormat.Png);
            new ModelDatabase(path).SaveModel(blankModel, path + ".png");
        }
        // Reads the project stream out of the compound file as UTF-8 XML and parses, for each
        // NestedPart element, the Text attribute of the Value whose Name is "Id". Single throws if
        // a part has no Id value or more than one.
        parts = XElement.Parse(Encoding.UTF8.GetString(CompoundDocUtils.ExtractStream(path, CompoundDocUtils.ProjectStream))).Elements("NestedPart")
            .Select(p => Guid.Parse((string)p.Elements("Value").Single(v => (string)v.Attribute("Name") == "Id").Attribute("Text"))).ToArray();
        return path;
    }

    static HyperDentInstance Connect(API api, Process engine, bool addToBroadcast)
    {
        // Up to 30 tries 500 ms apart, about 15 s, give the started engine time to answer, and the
        // null returned after that lets the caller's NotNull report the failure.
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
        Guid[] parts;
        string project = WriteProject(out parts);
        Process engine = Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fmHyperDentBB.exe"), "-overlay:ProductionCenter -ns -hidden");
        // The session's two pipes, named per run so that parallel runs do not meet.
        string run = Guid.NewGuid().ToString("N");
        API apiOut = new API("ProdCenterOut" + run);
        API apiIn = new API("ProdCenterIn" + run);
        try
        {
            // The outgoing instance carries every request, while the incoming one is added to
            // broadcast and is only used for its text message event.
            HyperDentInstance instanceOut = Connect(apiOut, engine, false);
            HyperDentInstance instanceIn = Connect(apiIn, engine, true);
            Assert.NotNull(instanceOut);
            Assert.NotNull(instanceIn);
            var texts = new List<TextMessage>();
            // The event may be raised on another thread, so both the add and the later check lock
            // the list.
            instanceIn.HandleTextMessageRequest += msg => { lock (texts) texts.Add(msg); };

            // With no project open, SelectModels is false, and both a missing path and a plain
            // text file make OpenCalculationProject return false.
            Assert.False(instanceOut.SelectModels());
            Assert.False(instanceOut.OpenCalculationProject(project + ".missing"));
            File.WriteAllText(project + ".txt", "not a project");
            Assert.False(instanceOut.OpenCalculationProject(project + ".txt"));
            Assert.Equal(3, new ModelDatabaseInfo(project).ExtractThumbnail().Width);
            Assert.True(instanceOut.OpenCalculationProject(project));
            Assert.True(instanceOut.SelectModels());

            var messages = new List<PartMessage>();
            // Both parts' messages go into one list, so Single proves that only parts[0] has one.
            Assert.True(instanceOut.GetPartMessages(parts[0], messages));
            Assert.True(instanceOut.GetPartMessages(parts[1], messages));
            PartMessage message = Assert.Single(messages);
            Assert.Equal(parts[0], message.PartId);
            Assert.Equal(MsgSeverity.Error, message.Severity);
            Assert.Equal("The machining inclinations could not be optimized.", message.Text);

            var errors = new List<string>();
            // Calculate must fail and leave exactly one error, and that same text must also arrive
            // as an error TextMessage on the incoming instance.
            Assert.False(instanceOut.Calculate(errors));
            string error = Assert.Single(errors);
            Assert.Contains("kernel", error);
            lock (texts)
                Assert.Contains(texts, t => t.Severity == MsgSeverity.Error && t.Text == error);

            Assert.True(instanceOut.SaveProject());
            // Selected="1" in the saved project stream shows that the earlier SelectModels was
            // written by SaveProject.
            Assert.Contains("Selected=\"1\"", Encoding.UTF8.GetString(CompoundDocUtils.ExtractStream(project, CompoundDocUtils.ProjectStream)));
            Assert.True(instanceOut.CloseInstance());
            // CloseInstance must make the engine end by itself within 10 s.
            Assert.True(engine.WaitForExit(10000));
        }
        finally
        {
            apiOut.Release();
            apiIn.Release();
            // Kill only runs when the engine is still alive, for example after an assertion failed
            // before CloseInstance.
            if (!engine.HasExited)
                engine.Kill();
            File.Delete(project);
            File.Delete(project + ".txt");
            File.Delete(project + ".png");
        }
    }
}
