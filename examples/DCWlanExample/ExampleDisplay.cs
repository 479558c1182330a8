/*
 * Presents a fixed name and hardware address to the Wi-Fi Display SDK as a display device. Each
 * session, stream and capture-rectangle call is forwarded to the shared
 * DDSourceVInterface.Instance together with this object, so the SDK tells devices apart by the
 * instance it is given. The remaining device properties return constants or the constructor's
 * values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using Pritebex.DCWlan;
using Pritebex.DCWiFiDisplay;

// A Wi-Fi Display sink as the SDK's caller knows it: the SDK takes the display device
// from its caller, and the device hands its session calls to DDSourceVInterface.Instance.
public class ExampleDisplay : DCDisplayDevice
{
    private readonly PhysicalAddress _address;
    private readonly string _name;

    public ExampleDisplay(string name, string address)
    {
        _name = name;
        // PhysicalAddress.Parse accepts hyphen-separated hex such as "02-00-00-00-00-01" and
        // throws FormatException on malformed text, so a bad address fails at construction rather
        // than at session start.
        _address = PhysicalAddress.Parse(address);
    }

    /// <summary>
    /// One singleton serves every display, so each call hands over this object, and CurrentState
    /// likewise asks for the state of this particular device.
    /// </summary>
    public DDStatus StartSession(DCDisplayConfig config, DDEventHandler hdl) { return DDSourceVInterface.Instance.StartSession(config, hdl, this); }
    public DDStatus StopSession() { return DDSourceVInterface.Instance.StopSession(this); }
    public DDStatus StartStream() { return DDSourceVInterface.Instance.StartStream(this); }
    public DDStatus StopStream() { return DDSourceVInterface.Instance.StopStream(this); }
    public DDStatus SetCaptureRect(DCDisplayCapRect capRect) { return DDSourceVInterface.Instance.SetCapRect(capRect, this); }
    /// <summary>
    /// Unlike the calls around them, the filter graph view calls pass no device, so they act on the
    /// singleton as a whole rather than on this display.
    /// </summary>
    public DDStatus OpenFilterGraphView() { return DDSourceVInterface.Instance.OpenFilterGraphView(); }
    public DDStatus CloseFilterGraphView() { return DDSourceVInterface.Instance.CloseFilterGraphView(); }
    public DDState CurrentState { get { return DDSourceVInterface.Instance.CurrentState(this); } }

    /// <summary>
    /// Description, name and friendlyName all return the constructor's name, and Address and
    /// macAddress return the same parsed address.
    /// </summary>
    public string Description { get { return _name; } }
    public PhysicalAddress Address { get { return _address; } }
    public DCDeviceType Category { get { return DCDeviceType.DC_Display; } }
    public PhysicalAddress macAddress { get { return _address; } }
    public string name { get { return _name; } }
    public string friendlyName { get { return _name; } }
    /// <summary>
    /// No IP address is known for the sink, so the IPv4 and IPv6 "none" sentinels are returned
    /// instead of null.
    /// </summary>
    public IPAddress ipAddress { get { return IPAddress.None; } }
    public IPAddress ip6Address { get { return IPAddress.IPv6None; } }
    public DCDeviceType type { get { return DCDeviceType.DC_Display; } }
    public long StartTime { get { return 0; } }
    public long LastTime { get { return 0; } }
    public uint AID { get { return 0; } }
    /// <summary>
    /// properties, sharedFolders and p2pDevice return null, so callers reading them must check for
    /// null.
    /// </summary>
    public ReadOnlyObservableCollection<DCDeviceProperties> properties { get { return null; } }
    public List<string> sharedFolders { get { return null; } }
    public bool browsable { get { return false; } }
    public DCP2PDevice p2pDevice { get { return null; } }
    /// <summary>
    /// The empty add and remove accessors discard subscribers, so PropertyChanged is never raised,
    /// matching values that never change.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
}
