/*
 * Declares the Wi-Fi Display contracts and the enums and event delegate they pass around. A
 * display device interface builds on DCDevice, adding session, stream and capture-rect calls that
 * each report a DDStatus. A second interface lists paired displays and accepts ten write-only
 * sub-element values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Pritebex.DCWlan;

namespace Pritebex.DCWiFiDisplay
{
    /// <summary>
    /// The interface exposes the reached DDState through CurrentState, but it does not itself
    /// enforce any order among the session and stream calls.
    /// </summary>
    public interface DCDisplayDevice : DCDevice
    {
        /// <summary>
        /// hdl is a DDEventHandler, so callbacks arrive with a single DDEventArgs argument and no
        /// sender object.
        /// </summary>
        DDStatus StartSession(DCDisplayConfig config, DDEventHandler hdl);
        DDStatus StopSession();
        DDStatus StartStream();
        DDStatus StopStream();
        DDStatus SetCaptureRect(DCDisplayCapRect capRect);
        DDStatus OpenFilterGraphView();
        DDStatus CloseFilterGraphView();
        DDState CurrentState { get; }
    }

    public enum DCDisplayType
    {
        Source = 0,
        PrimarySink,
        SecondarySink,
        SourceAndSink
    }

    /// <summary>
    /// The ten setters below match the DCWFDSubElementID members 0 to 9 in name and order. They are
    /// set-only, so callers can supply each sub-element but cannot read any back through this
    /// interface.
    /// </summary>
    public interface DCWFDInterface
    {
        List<DCRawDevice> GetPairedDisplays();
        /// <summary>
        /// U1 marshals the Boolean as one byte for native or COM callers instead of the default
        /// four-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean ConnectDisplay(DCRawDevice device);
        DCWFDDeviceInfo DCWFDDeviceInfoSub { set; }
        DCWFDAssociatedBSSID DCWFDAssociatedBSSIDSub { set; }
        DCWFDAudioFormats DCWFDAudioFormatsSub { set; }
        DCWFDVideoFormats DCWFDVideoFormatsSub { set; }
        DCWFD3DVideoFormats DCWFD3DVideoFormatsSub { set; }
        DCWFDContentProtection DCWFDContentProtectionSub { set; }
        DCWFDCoupledSinkInfo DCWFDCoupledSinkInfoSub { set; }
        DCWFDExtendedCapability DCWFDExtendedCapabilitySub { set; }
        DCWFDLocalIPAddress DCWFDLocalIPAddressSub { set; }
        DCWFDSessionInfo DCWFDSessionInfoSub { set; }
    }

    public enum DCWFDSubElementID
    {
        DCWFDDeviceInfo = 0,
        DCWFDAssociatedBSSID,
        DCWFDAudioFormats,
        DCWFDVideoFormats,
        DCWFD3DVideoFormats,
        DCWFDContentProtection,
        DCWFDCoupledSinkInfo,
        DCWFDExtendedCapability,
        DCWFDLocalIPAddress,
        DCWFDSessionInfo,
        /// <summary>
        /// DCWFDMaxSize is 10, which equals the count of named sub-elements before it. DCWFDUnknown
        /// sits apart at 255, so it never collides with a real index.
        /// </summary>
        DCWFDMaxSize,
        DCWFDUnknown = 255
    }

    public enum DDAudioEncoderType
    {
        DDAudioEncoderMPEG = 0,
        DDAudioEncoderAAC,
        DDAudioEncoderLPCM,
        DDAudioEncoderAUTO
    }

    public delegate void DDEventHandler(DDEventArgs e);

    public enum DDEventType
    {
        DD_Event_Play_Complete = 0,
        DD_Event_Stop_Complete,
        DD_Event_Open_Complete,
        DD_Event_Close_Complete,
        DD_Event_Invalid
    }

    public enum DDServerState
    {
        DD_ServerState_ServerNotFound = 0,
        DD_ServerState_ServerNotInited,
        DD_ServerState_ServerInited,
        DD_ServerState_ServerStartFailed
    }

    public enum DDSessionMgmtType
    {
        DDSessionMgmtSDP = 0,
        DDSessionMgmtRTSP
    }

    public enum DDState
    {
        /// <summary>
        /// NotInited is 0, so default(DDState) and an unassigned field of this type both read as
        /// NotInited.
        /// </summary>
        NotInited = 0,
        CommandPending,
        SessionStarted,
        StreamStared
    }

    public enum DDStatus
    {
        DD_ServerNotFound = 0,
        DD_ConnectWithOtherDevice,
        /// <summary>
        /// DD_Success is 2, not 0, so success must be tested by equality with DD_Success. A zero
        /// result means DD_ServerNotFound.
        /// </summary>
        DD_Success,
        DD_Error
    }

    public enum DDTransportType
    {
        DDTransportUDP = 0,
        DDTransportRTP
    }

    public enum DDVideoEncoderType
    {
        DDVideoEncoderMPEG2 = 0,
        DDVideoNecoderAVC,
        DDVideoEncoderIntelH264
    }

    public enum NativeResolutionRefreshRateIndexes
    {
        IndexToCEA = 0,
        IndexToVESA,
        IndexToHH
    }
}
