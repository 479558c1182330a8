/*
 * Declares the shared WLAN and P2P contracts: interfaces for adapters, discovered devices, P2P
 * peers, scanned networks and the P2P control surface, plus the enums those members exchange.
 * DCRawDevice holds the identity common to ordinary and P2P devices, so methods that take a
 * DCRawDevice accept either. Event notifications use a DCEventHandler delegate or two dual COM
 * callback interfaces with the same sender-and-args shape, and each event is tagged with a
 * DCEventType code grouped in hundreds. Boolean returns and parameters here are marshaled as one
 * byte.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Management;  // for ManagementEventWatcher
using System.Xml.Serialization;
using System.Data;  // for ADO.NET

using Pritebex.DCWlan;

namespace Pritebex.DCWlan
{
    #region DC MAC Eums and Interface
    /// <summary>
    /// Dual makes the interface callable from COM both through its vtable and late-bound through
    /// IDispatch.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface DCAdapter
    {
        /// <summary>
        /// U1 makes the Boolean a single byte on the native side rather than the four-byte default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean IsAdapterSupported();

        String name { get; }
        Guid guid { get; }
        Boolean vInterface { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean supportDC { [return: MarshalAs(UnmanagedType.U1)] get; }
        DCMode type { get; }
        String Description { get; }
        DCWlanVInterface wlanInterface { get; }
    }

    /// <summary>
    /// DC_Disabled is 0, so an unset DCMode reads as disabled. The P2P modes occupy 4 to 6.
    /// </summary>
    public enum DCMode
    {
        DC_Disabled = 0,
        DC_Host,
        DC_Client,
        DC_Dual,
        DC_P2P_InActive,
        DC_P2P_Client,
        DC_P2P_GO
    }

    public delegate void DCEventHandler(Object sender, DCEventArgs e);

    /// <summary>
    /// IBroadCastEvents and IWlanEvents mirror DCEventHandler's (sender, args) shape for COM sinks.
    /// DispId(1) fixes the dispatch number that late-bound callers use for the single method.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBroadCastEvents
    {
        [DispId(1)]
        void BroadcastEvent(Object sender, DCEventArgs e);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWlanEvents
    {
        [DispId(1)]
        void ProcessEvent(Object sender, DCEventArgs e);
    }

    #region Events defination

    /// <summary>
    /// Values are grouped in blocks of one hundred, so value / 100 names the group: for example,
    /// DC_Event_WPS_Success is 304, giving 3, the WPS block. Members without a number continue from
    /// the previous one. Inserting a member mid-block therefore renumbers every later member of
    /// that block and changes what stored or marshaled integers mean.
    /// </summary>
    public enum DCEventType
    {
        DC_Event_None = 0,
        DC_Event_DeviceAssociating,
        DC_Event_DeviceLeft,
        DC_Event_DeviceAuthenticated,
        DC_Event_HostUp,
        DC_Event_HostDown,

        // Connection failed and success events
        DC_Event_Associating = 100,
        DC_Event_AssociatedToNetwork,
        DC_Event_Authenticating,
        DC_Event_ConnectedToNetwork,
        DC_Event_Disconnecting,
        DC_Event_DisconnectedFromNetwork,
        DC_Event_RadioStateChange,
        DC_Event_SignalChange,

        // Wlan connection event
        DC_Event_Auto_Scan_Complete = 200,
        DC_Event_Auto_Scan_Fail,
        DC_Event_Auto_Connection_Start,
        DC_Event_Auto_Connection_Complete,
        DC_Event_Auto_Connection_Fail,
        DC_Event_Profile_Change,

        // WPS events
        DC_Event_WPS_Timeout = 300,
        DC_Event_WPS_Start,
        DC_Event_WPS_Stop,
        DC_Event_WPS_Error,
        DC_Event_WPS_Success,
        DC_Event_WPS_Busy,
        DC_Event_WPS_DeviceEnrolled,
        DC_Event_WPS_ProfileCreated,

        // Adapter events
        DC_Event_Adapter = 400,
        DC_Event_AdapterArrival,
        DC_Event_AdapterRemove,
        DC_Event_AdapterFault,
        DC_Event_WlanSystemFault,
        DC_Event_AdapterLimit,

        // P2P events
        DC_Event_P2P_Connection_Request = 500,
        DC_Event_P2P_Connection_SUCCESS,
        DC_Event_P2P_Connection_FAILURE,
        DC_Event_P2P_GROUP_STARTED_GO,
        DC_Event_P2P_GROUP_STARTED_Client,
        DC_Event_P2P_GROUP_REMOVED,
        DC_Event_P2P_PROV_DISC_SHOW_PIN,
        DC_Event_P2P_PROV_DISC_ENTER_PIN,
        DC_Event_P2P_PROV_DISC_PBC_REQ,
        DC_Event_P2P_PROV_DISC_PBC_RESP,
        DC_Event_P2P_INVITATION_RECEIVED,
        DC_Event_P2P_INVITATION_RESULT,
        DC_Event_P2P_Invite_PersistedGroup,

        // Device discovery events
        DC_Event_P2P_Device_Discovered = 600,
        DC_Event_P2P_Device_Property_Found,
        DC_Event_P2P_Device_NetworkShare_Found,
        DC_Event_Device_IP_Found,
		DC_Event_Device_Server_IP_Found,
        DC_Event_P2P_Service_Discovered
    }

    #endregion

    #region Event message class

    /// <summary>
    /// Adds a public PIN string field to whatever it inherits from DCP2PConnectionRequest.
    /// </summary>
    public class DCP2PProvDiscRequest : DCP2PConnectionRequest
    {
        public String _pin;
    }
    #endregion

    #region DC Device Definition
    /// <summary>
    /// This is the minimal identity shared by DCDevice and DCP2PDevice. Members that take a
    /// DCRawDevice, such as ConnectDisplay, Reconnect and IsReconnectable, therefore accept either
    /// kind.
    /// </summary>
    public interface DCRawDevice
    {
        String Description { get; }
        System.Net.NetworkInformation.PhysicalAddress Address { get; }
        DCDeviceType Category { get; }
    }

    // DCDevice interface declaration
    public interface DCDevice : DCRawDevice, INotifyPropertyChanged
    {
        #region Device properties
        /// <summary>
        /// Through INotifyPropertyChanged, implementers can announce changes to these values so
        /// that data-bound views refresh.
        /// </summary>
        System.Net.NetworkInformation.PhysicalAddress macAddress { get; }
        String name { get; }
        String friendlyName { get; }
        System.Net.IPAddress ipAddress { get; }
        System.Net.IPAddress ip6Address { get; }

        DCDeviceType type { get; }

        Int64 StartTime { get; }
        Int64 LastTime { get; }

        UInt32 AID { get; }

        /// <summary>
        /// A ReadOnlyObservableCollection lets callers watch for additions and removals through
        /// CollectionChanged but not modify the collection.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyObservableCollection<DCDeviceProperties> properties { get; }

        List<string> sharedFolders { get; }
        Boolean browsable { [return: MarshalAs(UnmanagedType.U1)] get; }
        #endregion

        #region For Direct Connection

        DCP2PDevice p2pDevice { get; }
        #endregion
    }

    // device discovery method definition
    public enum DCDevicePropertyMethod
    {
        DC_WNETSharedFolder = 0,
        DC_SSDPDiscovery,
        DC_WSDDiscovery,
        DC_NetBiosDiscovery,
        DC_AllFDDiscovery,
        DC_BonjourBrowser,
        DC_P2PDiscovery,
        DC_UnknownMethod
    }
    #endregion

    #region P2P Definition
    public interface DCP2PDevice : DCRawDevice
    {
        System.Net.NetworkInformation.PhysicalAddress p2pDeviceAddress { get; }
        String name { get; }
        String model { get; }
        String manufacturer { get; }
        String modelNumber { get; }
        String serialNumber { get; }
        DCDeviceType type { get; }
        Pritebex.DCWiFiDisplay.DCWFDInfoElement DCWFDInfo { get; }
        Int64 StartTime { get; }
        Int64 LastTime { get; }
        List<System.Net.NetworkInformation.PhysicalAddress> networkAddresses { get; }
        System.Net.NetworkInformation.PhysicalAddress HostAddress { get; }
        System.Net.NetworkInformation.PhysicalAddress HostNetworkAddress { get; }
        Boolean isNetworkHost { [return: MarshalAs(UnmanagedType.U1)] get; }
        String networkSSID { get; }
        Boolean configMethodSupportStaticPin { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean configMethodSupportPBC { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean configMethodSupportDisplayPin { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean configMethodSupportEnterPin { [return: MarshalAs(UnmanagedType.U1)] get; }
        System.Collections.ObjectModel.ReadOnlyObservableCollection<String> UpnpServices { get; }
    }

    /// <summary>
    /// The explicit values leave 6 to 9 unassigned, so ShowPin and EnterPin are 10 and 11. Casting
    /// an integer in that gap yields an unnamed value, because C# does not range-check enum casts.
    /// </summary>
    public enum DCP2PDevicePasswordType
    {
        Unknown = 0,
        User = 1,
        Machine = 2,
        ReKey = 3,
        PBC = 4,
        Registra = 5,
        ShowPin = 10,
        EnterPin = 11
    }

    /// <summary>
    /// Each value is a single bit (4, 8, 128, 256), so methods can be combined: Display |
    /// PushButton is 136, and (methods &amp; 128) != 0 tests for PushButton. The enum is internal,
    /// so only this assembly can name it.
    /// </summary>
    internal enum DCConfigurationMethod
    {
        Label = 4,
        Display = 8,
        PushButton = 128,
        Keypad = 256
    }

    public enum WPSMethod
    {
        WPS_PBC = 0,
        WPS_PIN_DISPLAY,
        WPS_PIN_KEYPAD
    }

    /// <summary>
    /// Overloads here are chosen at compile time from the argument's declared type. A variable
    /// typed DCRawDevice calls the DCRawDevice form even when the object also implements
    /// DCP2PDevice.
    /// </summary>
    public interface DCP2PVInterface
    {
        void StartDiscovery();
        /// <summary>
        /// The parameterless overload leaves the timeout and the discovery type to the implementer.
        /// </summary>
        void StartDiscovery(UInt32 timeoutSec, DCP2PVInterface.P2PDiscoveryType type);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean EnableServiceDiscovery(DCP2PVInterface.P2PServiceType type, String service);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean AddP2PService(DCP2PVInterface.P2PServiceType type, String service, String query);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean AddP2PService(DCP2PVInterface.P2PServiceType type, String service);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean QueryDeviceService(DCP2PDevice device, DCP2PVInterface.P2PServiceType type, String service);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean RemoveP2PService(DCP2PVInterface.P2PServiceType type, String service);
        void ConnectPeer(DCP2PDevice peer);
        /// <summary>
        /// This returns a String, whereas the PeerPin and MyPin variants take the PIN as input and
        /// return nothing.
        /// </summary>
        String ConnectPeerUsingRandomPin(DCP2PDevice peer);
        void ConnectPeerUsingPeerPin(DCP2PDevice peer, String pin);
        void ConnectPeerUsingMyPin(DCP2PDevice peer, String pin);
        void JoinPeerGroup(DCP2PDevice peer, String pin);
        void JoinPeerGroup(DCP2PDevice peer);
        String JoinPeerGroupUsingRandomPin(DCP2PDevice peer);
        DCP2PDevice GetPeerInfo(System.Net.NetworkInformation.PhysicalAddress mac);
        DCP2PDevice[] GetPeerList();
        void StopDiscovery();
        void CancelConnecting();
        /// <summary>
        /// persistent crosses interop as one byte. freq is a plain Int32, and no range is expressed
        /// for it here.
        /// </summary>
        void StartNewGroup([MarshalAs(UnmanagedType.U1)] Boolean persistent, Int32 freq);
        void StartNewGroup([MarshalAs(UnmanagedType.U1)] Boolean persistent);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean StartPersistedGroup(P2PProfile myProfile);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean StartPersistedGroup(String name, Int32 freq);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean StartPersistedGroup(String groupName);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean StartPersistedGroup();
        void EnableHT40Mode([MarshalAs(UnmanagedType.U1)] Boolean enable);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean P2PConfigUpdate(DCP2PConfig config);
        void StartListen(UInt32 timeoutSec);
        void StartListen();
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean InvitePeer(DCP2PDevice peer);
        void SendP2PDiscProvRequest(System.Net.NetworkInformation.PhysicalAddress peerAddr, WPSMethod method);
        void RejectP2PConnection(DCP2PDevice peer);
        /// <summary>
        /// The collection is read-only and observable, so UI code can track peers arriving and
        /// leaving without being able to edit the list.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyObservableCollection<DCP2PDevice> peers { get; }
        /// <summary>
        /// Both Reconnect overloads yield a P2PProfile. An argument typed DCP2PDevice binds to the
        /// second overload because it is the more specific type.
        /// </summary>
        P2PProfile Reconnect(DCRawDevice d);
        P2PProfile Reconnect(DCP2PDevice peer);
        P2PProfile AcceptReconnect(DCP2PDevice peer);
        /// <summary>
        /// The two IsReconnectable overloads differ in return type: the DCRawDevice form gives a
        /// Boolean, and the DCP2PDevice form gives a String. The argument's static type therefore
        /// decides which kind of result the caller gets.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean IsReconnectable(DCRawDevice d);
        String IsReconnectable(DCP2PDevice peer);
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean RemoveReconnectable(DCRawDevice peer);
        void CancelPendingConntionRequest();
        List<System.Net.NetworkInformation.PhysicalAddress> GetReconnectableDevices();

        /// <summary>
        /// InternalFailure is -1 and Success is 0, with RequestSent through UserRejected numbered 1
        /// to 12 in the order listed.
        /// </summary>
        enum P2PConnectionResult
        {
            InternalFailure = -1,
            Success = 0,
            RequestSent,
            Incompatible,
            ReachedLimit,
            InvalidParameter,
            UnableToConnect,
            ProtocolError,
            UnknownError,
            NoCommonChannel,
            UnknownGroup,
            GOIntentConflict,
            IncompatibleProvision,
            UserRejected
        }

        enum P2PDiscoveryType
        {
            Full = 0,
            Social,
            Progressive
        }

        /// <summary>
        /// The values are sparse (-1, 0, 1, 8, 100): a raw 8 maps to UnknownGroup, but 2 to 7 have
        /// no name.
        /// </summary>
        enum P2PInvitationResult
        {
            InvitationFailed = -1,
            InvitationSent = 0,
            InvitationAccepted = 1,
            UnknownGroup = 8,
            UnknownError = 100
        }

        enum P2PReconnectAction
        {
            RequestToReconnect = 0,
            AcceptReconnect,
            RejectReconnect
        }

        enum P2PServiceType
        {
            /// <summary>
            /// Service_None is 0, so it is the value of any unset field of this type.
            /// </summary>
            Service_None = 0,
            Service_Upnp,
            Service_DnsSD
        }
    }
    #endregion

    #region DC WLAN Eums

    #region common
    public enum DCProfileUserType
    {
        DC_AllUser = 0,
        DC_GroupPolicy,
        DC_PerUser
    }

    public enum DCAuthMethod
    {
        DC_Auth_Unknown = 0,
        DC_Auth_Open,
        DC_Auth_Share,
        DC_Auth_WPAPSK,
        DC_Auth_WPA2PSK,
        DC_Auth_WPA,
        DC_Auth_WPA2,
        DC_Auth_OneX,
        DC_Auth_CCKM
    }

    public enum DCEncryptionMethod
    {
        DC_Encrypt_Unknown = 0,
        DC_Encrypt_None,
        DC_Encrypt_WEP40,
        DC_Encrypt_WEP104,
        DC_Encrypt_AES,
        DC_Encrypt_Tkip
    }

    public enum DCEapType
    {
        DC_EapUnknown = 0,
        DC_PeapMSChap,
        DC_TLS,
        DC_CiscoLeap,
        DC_CiscoFast,
        DC_CiscoPeapGTC,
        DC_EapSim,
        DC_TTLS
    }

    public enum DCKeyType
    {
        ASCII = 0,
        HEX
    }

    public enum DCConnectionStatus
    {
        /// <summary>
        /// Values rise from DC_Disconnected (1) to DC_Connected (5) in the order named, with 0
        /// reserved for an unknown status.
        /// </summary>
        DC_UnknownStatus = 0,
        DC_Disconnected,
        DC_Associating,
        DC_Associated,
        DC_Authenticating,
        DC_Connected
    }

    public enum DCPowerSetting
    {
        DC_Power_Saving_Unknown = 0,
        DC_Power_Saving_None,
        DC_Power_Saving_Low,
        DC_Power_Saving_High
    }

    public enum DCRadioState
    {
        DC_Radio_Unknown = 0,
        DC_Radio_Off,
        DC_Radio_On
    }

    public enum DCSignalStrength
    {
        /// <summary>
        /// Levels rise from 0 to 4 in the order listed, so DC_Signal_Good (2) compares above
        /// DC_Signal_Weak (1).
        /// </summary>
        DC_Signal_None = 0,
        DC_Signal_Weak,
        DC_Signal_Good,
        DC_Signal_Strong,
        DC_Signal_Excellant
    }

    /// <summary>
    /// Combined bands such as DC_DOT11BG (5) are members of their own, not bitwise unions:
    /// DC_DOT11B | DC_DOT11G is 2 | 3 = 3, which is just DC_DOT11G.
    /// </summary>
    public enum DCWirelessBand
    {
        DC_DOT11_Unknown = 0,
        DC_DOT11A,
        DC_DOT11B,
        DC_DOT11G,
        DC_DOT11N,
        DC_DOT11BG,
        DC_DOT11AN,
        DC_DOT11GN
    }

    public enum DCNetworkType
    {
        DC_Infrastructure = 0,
        DC_AdHoc
    }
    #endregion

    #region DCNetwork
    public interface DCNetwork
    {
        DCSsid ssid { get; }
        /// <summary>
        /// bssid is a raw byte array rather than a PhysicalAddress like the device addresses
        /// elsewhere.
        /// </summary>
        Byte[] bssid { get; }
        Boolean securityEnabled { [return: MarshalAs(UnmanagedType.U1)] get; }
        DCAuthMethod authentication { get; }
        DCEncryptionMethod encryption { get; }
        /// <summary>
        /// signal is typed ValueType, so the number arrives boxed and the caller must cast or
        /// convert it to a concrete numeric type.
        /// </summary>
        ValueType signal { get; }
        DCWirelessBand band { get; }
        UInt32 channel { get; }
        Double[] rates_mbps { get; }
        Boolean wpsEnabled { [return: MarshalAs(UnmanagedType.U1)] get; }
        DCNetworkType type { get; }
        Boolean athSuperG { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean athXR { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean wpa { [return: MarshalAs(UnmanagedType.U1)] get; }
        Boolean dot11n { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
    #endregion

    public enum DCHostServiceType
    {
        ALL_SERVICE = 0,
        DHCP_SERVICE,
        FILESHARING_SERVICE,
        ICS_SERVICE,
    }

    public enum DHCPServerState
    {
        Disabled = 0,
        Running,
        Suspended,
        Failed
    }

    /// <summary>
    /// Each bound is one Byte, from 0 to 255, and nothing in the struct requires from &lt;= to.
    /// [Serializable] marks it for runtime serialization.
    /// </summary>
    [Serializable]
    public struct DCIPRange
    {
        public Byte from;
        public Byte to;
    }

    #region DC Profile defs
    public enum DCPreamble
    {
        DC_LONG_SHORT_Preamble = 0,
        DC_SHORT_Preamble,
    }

    // 11n ...
    public enum DCAPWirelessBand
    {
        /// <summary>
        /// The HT20 and HT40 variants are distinct members (3 to 6), not flags added to a base
        /// band.
        /// </summary>
        DC_AP_DOT11B = 0,
        DC_AP_DOT11G,
        DC_AP_DOT11A,
        DC_AP_DOT11NG_HT20,
        DC_AP_DOT11NG_HT40,
        DC_AP_DOT11NA_HT20,
        DC_AP_DOT11NA_HT40,
    }
    #endregion
    #endregion

    /// <summary>
    /// DC_Xbox and DC_Mp3Player alias DC_GameConsole (6) and DC_IPod (7). Because aliases share a
    /// value, a switch cannot carry case labels for both names of one value. Later members still
    /// count on from the alias, which makes DC_DeviceTypeInvalid 16.
    /// </summary>
    public enum DCDeviceType
    {
        DC_DeviceUnknown,
        DC_MediaDevice,
        DC_DeskTop,
        DC_Notebook,
        DC_Handheld,
        DC_SmartPhone,
        DC_GameConsole, DC_Xbox = DC_GameConsole,
        DC_IPod, DC_Mp3Player = DC_IPod,
        DC_Camera,
        DC_Printer,
        DC_MFD,
        DC_Display,
        DC_InputDevice,
        DC_Storage,
        DC_NetworkInfrastructure,
        DC_DirectDisplay,
        DC_DeviceTypeInvalid,
    }
    #endregion
}
