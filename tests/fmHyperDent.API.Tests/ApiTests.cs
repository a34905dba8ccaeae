using System;
using System.Diagnostics;
using System.Xml;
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
