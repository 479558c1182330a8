/*
 * Tests that the one shared DDSourceVInterface.Instance lets only one display hold a session at a
 * time. While display A's session is pending, display B's StartSession, StartStream,
 * SetCaptureRect and StopSession each return DD_ConnectWithOtherDevice, and B's state stays
 * NotInited. After A stops, B can start its own session. The test expects the server in the
 * ServerInited state at the start, so it depends on no earlier test leaving a session open.
 */
using System.Net;
using Pritebex.DCWiFiDisplay;
using Xunit;

public class DisplaySessionTests
{
    [Fact]
    public void OneDisplayHoldsTheSessionUntilItStops()
    {
        ExampleDisplay a = new ExampleDisplay("A", "02-00-00-00-00-0A");
        ExampleDisplay b = new ExampleDisplay("B", "02-00-00-00-00-0B");
        DCDisplayConfig config = new DCDisplayConfig();
        config.DestinationIp = IPAddress.Loopback;
        config.Port = 7236;
        DCDisplayCapRect rect = new DCDisplayCapRect(0, 1280, 0, 720);

        Assert.Equal(DDServerState.DD_ServerState_ServerInited, DDSourceVInterface.Instance.ServerState);
        Assert.Equal(DDStatus.DD_Success, a.StartSession(config, null));
        Assert.Equal(DDState.CommandPending, a.CurrentState);
        Assert.Equal(DDState.NotInited, b.CurrentState);

        // B's calls are turned away because A owns the session, not because of B's own state.
        Assert.Equal(DDStatus.DD_ConnectWithOtherDevice, b.StartSession(config, null));
        Assert.Equal(DDStatus.DD_ConnectWithOtherDevice, b.StartStream());
        Assert.Equal(DDStatus.DD_ConnectWithOtherDevice, b.SetCaptureRect(rect));
        Assert.Equal(DDStatus.DD_ConnectWithOtherDevice, b.StopSession());

        Assert.Equal(DDStatus.DD_Success, a.StartStream());
        Assert.Equal(DDStatus.DD_Success, a.SetCaptureRect(rect));
        Assert.Equal(DDStatus.DD_Success, a.OpenFilterGraphView());
        Assert.Equal(DDStatus.DD_Success, a.CloseFilterGraphView());
        Assert.Equal(DDStatus.DD_Success, a.StopStream());
        Assert.Equal(DDStatus.DD_Success, a.StopSession());
        // StopSession returns A to NotInited, which frees the server for B.
        Assert.Equal(DDState.NotInited, a.CurrentState);

        Assert.Equal(DDStatus.DD_Success, b.StartSession(config, null));
        Assert.Equal(DDState.CommandPending, b.CurrentState);
        Assert.Equal(DDStatus.DD_Success, b.StopSession());
    }
}
