/*
 * Defines the integer codes used by the diagnostic library: event and test kinds, notification
 * codes, test results and status codes, and the adapter, security, radio and driver settings it
 * reports. Every enum is int-backed with explicit values, so each member keeps a fixed number when
 * cast to or from int, whatever its place in the declaration. Many enums end with an _END member
 * one past their last real value, and a few use -1 as an unknown or reserved marker. A delegate at
 * the end sets the callback shape for diagnostic events.
 */
namespace Pritebex.DCWlan.DiagLib
{
    /// <summary>
    /// Kinds of diagnostic event; zero means no event, which is also the value of an unset field of
    /// this type.
    /// </summary>
    public enum DCEventType : int
    {
        DC_Event_None           =   0,
        DC_Event_ClientTest     =   1,
        DC_Event_NetworkTest    =   2,
    };

    /// <summary>
    /// The reserved member is -1, so it stays apart from the real test kinds, which start at zero.
    /// </summary>
    public enum DC_TEST_TYPE : int
    {
        DC_TEST_RESERVED	=	-1,
        DC_TEST_CLIENT      =    0,
        DC_TEST_NETWORK     =    1,
    };

    /// <summary>
    /// Codes 1 to 33 are ordinary positive ints. The later codes have the high bit set, so each is
    /// negative as an int; for example 0x80000000 is int.MinValue. A check such as code &lt; 0
    /// therefore separates the two groups. No member is zero, so default(DC_TEST_NOTIFICATION_CODE)
    /// is an unnamed value.
    /// </summary>
    public enum DC_TEST_NOTIFICATION_CODE : int
    {
	    DC_DIAG_NOTE_SSID_INVALID                   =   1,
	    DC_DIAG_NOTE_NETWORK_SETTING_INVALID        =	2,
	    DC_DIAG_NOTE_WLAN_CAP_MISMATCH              =	3,
	    DC_DIAG_NOTE_INCORRECT_USER_CREDENTIAL      =	4,
	    DC_DIAG_NOTE_CALL_SUPPORT                   =	5,
        DC_DIAG_NOTE_PROBLEM_RESOLVED               =	6,
        DC_DIAG_NOTE_PROBLEM_UNRESOLVED             =	7,
        DC_DIAG_NOTE_TRY_AGAIN_LATER                =	8,
        DC_DIAG_NOTE_CORRECT_INDICATED_PROBLEM      =	9,
	    DC_DIAG_NOTE_NETWORK_REFUSED_TROUBLESHOOTING=	10,
        DC_DIAG_NOTE_RETRIEVING_CLIENT_REPORTS      =   11,
        DC_DIAG_NOTE_RETRIEVING_CLIENT_LOGS         =   12,
        DC_DIAG_NOTE_RETRIEVAL_COMPLETE             =   13,
        DC_DIAG_NOTE_BEGIN_ASSOC_TEST               =   14,
        DC_DIAG_NOTE_BEGIN_DHCP_TEST                =   15,
        DC_DIAG_NOTE_BEGIN_GTW_PING_TEST            =   16,
        DC_DIAG_NOTE_BEGIN_DNS_PING_TEST            =   17,
        DC_DIAG_NOTE_BEGIN_NAME_RESOLUTION_TEST     =   18,
        DC_DIAG_NOTE_BEGIN_8021X_TEST               =   19,
        DC_DIAG_NOTE_PROFILE_REDIRECT               =	20,
        DC_DIAG_NOTE_NETWORK_TEST_COMPLETE          =   21,
        DC_DIAG_NOTE_NETWORK_TEST_PASSED            =   22,
        DC_DIAG_NOTE_NETWORK_TEST_FAILED            =   23,
	    DC_DIAG_NOTE_END_DIAG_SELECT_PROFILE        =	24,
	    DC_DIAG_NOTE_CLIENT_REFUSED_LOG_RETRIEVAL   =	25,
        DC_DIAG_NOTE_CLIENT_REFUSED_CLIENT_REPORT   =	26,
	    DC_DIAG_NOTE_CLIENT_REFUSED_TEST            =	27,
	    DC_DIAG_NOTE_INVALID_IP_SETTING             =	28,
	    DC_DIAG_NOTE_KNOWN_NETWORK_PROBLEM          =	29,
	    DC_DIAG_NOTE_SCHEDULED_NETWORK_MAINTENANCE	=	30,
	    DC_DIAG_NOTE_WLAN_SECURITY_METHOD_INCORRECT =	31,
	    DC_DIAG_NOTE_WLAN_ENCRYPTION_METHOD_INCORRECT=	32,
	    DC_DIAG_NOTE_WLAN_AUTHENTICATION_METHOD_INCORRECT= 33,

        /// <summary>
        /// The cast needs unchecked because 0x80000000 is a uint constant above int.MaxValue, and a
        /// constant conversion that overflows does not compile without it.
        /// </summary>
        DC_DIAG_NOTE_CONNECT_TO_DIAG_CHANNEL_SUCCEEDED = unchecked((int)0x80000000),	//	Begins diagnostic event stream
	    DC_DIAG_NOTE_FAILED_TO_CONNECT_TO_DIAG_CHANNEL = unchecked((int)0x80000001),	//  Ends diagnostic event stream
	    DC_DIAG_NOTE_FAILED_TO_RECONNECT_TO_DIAG_CHANNEL = unchecked((int)0x80000002),
	    DC_DIAG_NOTE_FAILED_TO_FIND_PROFILE = unchecked((int)0x80000003),
        DC_DIAG_NOTE_DIAG_FINISHED = unchecked((int)0x80000004),
	    DC_DIAG_NOTE_DNS_PING_REQ_RECVD = unchecked((int)0x80000005),
	    DC_DIAG_NOTE_GATEWAY_REQ_RECVD = unchecked((int)0x80000006),
	    DC_DIAG_NOTE_DHCP_REQ_RECVD = unchecked((int)0x80000007),
	    DC_DIAG_NOTE_DNS_RESOLVE_REQ_RECVD = unchecked((int)0x80000008),
	    DC_DIAG_NOTE_ASSOC_REQ_RECVD = unchecked((int)0x80000009),
	    DC_DIAG_NOTE_AUTH_REQ_RECVD = unchecked((int)0x8000000A),
	    DC_DIAG_NOTE_PERFOMING_TEST = unchecked((int)0x8000000B),
	    DC_DIAG_NOTE_REFUSED_TEST = unchecked((int)0x8000000C),
	    DC_DIAG_NOTE_INCAPABLE_TEST = unchecked((int)0x8000000D),
	    DC_DIAG_NOTE_SENT_TEST_RESPONSE = unchecked((int)0x8000000E),
	    DC_DIAG_NOTE_RECEIVED_TEST_ABORT = unchecked((int)0x8000000F),
	    DC_DIAG_NOTE_RECEIVED_PROFILE_REDIRECT = unchecked((int)0x80000010),
        DC_DIAG_NOTE_CLIENT_DRIVER_TEST = unchecked((int)0x80000011),
        DC_DIAG_NOTE_CLIENT_CARD_INSERT_TEST = unchecked((int)0x80000012),
        DC_DIAG_NOTE_CLIENT_CARD_ENABLE_TEST = unchecked((int)0x80000013),
        DC_DIAG_NOTE_CLIENT_ASSOCIATION_TEST = unchecked((int)0x80000014),
        DC_DIAG_NOTE_CLIENT_AUTHENTICATION_TEST = unchecked((int)0x80000015),
	    DC_DIAG_NOTE_CLIENT_NETWORK_TEST = unchecked((int)0x80000016),
	    DC_DIAG_NOTE_CLIENT_END_TEST = unchecked((int)0x80000017),
	    DC_DIAG_NOTE_UNKNOWN = unchecked((int)0x80000018),
    };

    /// <summary>
    /// Ordered from success at zero to abort at three; zero is also what an unset result field
    /// holds.
    /// </summary>
    public enum DC_TEST_RESULT : int
    {
        DC_TEST_SUCCESS     =   0,
        DC_TEST_WARNING	    =   1,
        DC_TEST_FAILED      =   2,
        DC_TEST_ABORT       =   3,
    };

    /// <summary>
    /// Zero is success and every other member is a distinct error code from 1 to 13.
    /// </summary>
    public enum DCStatus : int
    {
        DC_STATUS_SUCCESS                   =   0,
        DC_STATUS_BAD_PARAMETERS            =	1,
        DC_STATUS_OUT_OF_BOUND	            =   2,
        DC_STATUS_ERROR_GENERIC             =	3,
        DC_STATUS_INVALID_HANDLE            =	4,
        DC_STATUS_ACCESS_DENIED             =	5,
        DC_STATUS_REQ_TIMEOUT               =	6,
        DC_STATUS_ID_NOT_FOUND              =   7,
        DC_STATUS_NULL_POINTER_EXCEPTION    =	8,
        DC_STATUS_DATA_NOT_READY            =	9,
        DC_STATUS_DATA_NOT_FOUND            =	10,
        DC_STATUS_NOT_SUPPORTED             =	11,
        DC_STATUS_DIAG_TEST_ERROR           =	12,
        DC_STATUS_INSUFFICIENT_MEMORY       =	13
    };

    /// <summary>
    /// Members are not declared in numeric order (13 comes after 17), and every value fits in a
    /// byte, up to 255.
    /// </summary>
    public enum IANA_EAPMETHOD : int
    {
        IANA_MD5            =	4,	//	Message Digest 5
        IANA_GTC            =	6,	//	Generic Token Card
        IANA_LEAP           =	17,	//	Cisco wireless
        IANA_EAP_TLS        =	13,
        IANA_EAP_SIM        =	18,
        IANA_EAP_TTLS       =	21,
        IANA_PEAP           =	25,	//	IANA PEAP
        IANA_MS_CHAP_V2     =	29,
        IANA_EAP_FAST       =	43,
        IANA_PSK            =	47,
        IANA_EXT_TYPE       =	254,
        IANA_MAX            =	255
    };

    /// <summary>
    /// Values come in bands by hundreds: 1xx for removal and arrival, 3xx for disable and enable,
    /// 5xx for connection and authentication progress, 7xx for authentication success and DHCP
    /// steps, 9xx for DHCP success and the end marker. No member is zero.
    /// </summary>
    public enum DCAdapterState : int
    {
        DC_ADAPTER_STATE_REMOVED = 101,
        DC_ADAPTER_STATE_ARRIVED = 102,
        DC_ADAPTER_STATE_DISABLED = 301,
        DC_ADAPTER_STATE_ENABLED = 302,
        DC_ADAPTER_STATE_DISCONNECTED = 500,  //  or RADIO Off
        DC_ADAPTER_STATE_CONNECTED = 501,
        DC_ADAPTER_STATE_AUTH_IN_PROGRESS = 502,
        DC_ADAPTER_STATE_AUTH_RETRYING = 503,
        DC_ADAPTER_STATE_AUTH_FAILED = 504,
        DC_ADAPTER_STATE_AUTH_TIMEOUT = 505,
        DC_ADAPTER_STATE_AUTH_SUCCESS = 701,
        DC_ADAPTER_STATE_DHCP_START = 702,
        DC_ADAPTER_STATE_DHCP_RELEASE = 703,
        DC_ADAPTER_STATE_DHCP_RENEW = 704,
        DC_ADAPTER_STATE_DHCP_FAILED = 705,
        DC_ADAPTER_STATE_DHCP_SUCCESS = 901,
        DC_ADAPTER_STATE_END = 902
    };

    /// <summary>
    /// The _END member, 12, equals the count of real members 0 to 11, so it can serve as a loop
    /// bound or array size.
    /// </summary>
    public enum DCSecurityType : int
    {
	    DC_SECURITY_TYPE_NONE =	0,
	    DC_SECURITY_TYPE_LEAP =	1,
	    DC_SECURITY_TYPE_PEAP_GTC =	2,
	    DC_SECURITY_TYPE_PEAP_MSCHAP = 3,
	    DC_SECURITY_TYPE_TLS =	4,
	    DC_SECURITY_TYPE_TTLS =	5,
	    DC_SECURITY_TYPE_MD5 =	6,
	    DC_SECURITY_TYPE_PSK =	7,
	    DC_SECURITY_TYPE_FAST =	8,
	    DC_SECURITY_TYPE_HB_EAP =	9,
	    DC_SECURITY_TYPE_SIM =	10,
	    DC_SECURITY_TYPE_PEAP = 11,
	    DC_SECURITY_TYPE_END =	12
    };

    public enum DCConnectionMode : int
    {
	    DC_CONNECTION_MODE_SUPER =	        0,
	    DC_CONNECTION_MODE_XR =	            1,
	    DC_CONNECTION_MODE_NORMAL =	        2,
	    DC_CONNECTION_MODE_11N =	        3,
	    DC_CONNECTION_MODE_END =	        4
    };

    /// <summary>
    /// A plain sequence from 0 to 2, not bit flags, unlike DC_WIRELESSMODE below.
    /// </summary>
    public enum DCWirelessMode : int
    {
	    DC_A =	0,
	    DC_B =	1,
	    DC_G =	2
    };

    /// <summary>
    /// Each member is a single distinct bit, so several modes can be combined with bitwise OR. For
    /// example 0x0004 | 0x0008 gives 0x000C. Because the type has no [Flags] attribute, ToString on
    /// such a combination prints the number, 12, not the member names.
    /// </summary>
    public enum DC_WIRELESSMODE : int
    {
        DC_WIRELESSMODE_5_54    =    0x0001,
        DC_WIRELESSMODE_5_108   =	0x0002,
        DC_WIRELESSMODE_24_11   =	0x0004,
        DC_WIRELESSMODE_24_54   =	0x0008,
        DC_WIRELESSMODE_24_108  =	0x0010,
        DC_WIRELESSMODE_49_13   =	0x0100,
        DC_WIRELESSMODE_49_27   =	0x0200,
        DC_WIRELESSMODE_49_54   =	0x0400,
        DC_WIRELESSMODE_5_300   =	0x1000,        
        DC_WIRELESSMODE_24_300  =	0x2000,
        DC_WIRELESSMODE_5_130   =	0x4000,
        DC_WIRELESSMODE_24_130  =	0x8000,
        DC_WIRELESSMODE_5_65    =	0x10000,        
        DC_WIRELESSMODE_24_65   =	0x20000
    };

    public enum DCAuthType : int
    {
	    DC_AUTH_TYPE_DEFAULT =	0,
	    DC_AUTH_TYPE_OPEN =	1,
	    DC_AUTH_TYPE_SHARED =	2,
	    DC_AUTH_TYPE_AUTO =	3,
	    DC_AUTH_TYPE_WPA =	4,
	    DC_AUTH_TYPE_WPAPSK =	5,
	    DC_AUTH_TYPE_WPANONE =	6,
	    DC_AUTH_TYPE_WPA2 =	7,
	    DC_AUTH_TYPE_WPA2PSK =	8,
	    DC_AUTH_TYPE_WPA_AUTO =	9,
	    DC_AUTH_TYPE_WPAPSK_AUTO =	10,
	    DC_AUTH_TYPE_END =	11
    };

    /// <summary>
    /// Several names share a value: USER, PASSWORD and MSCHAPv2 are all 0, and CERTIFICATE and TLS
    /// are both 1. They cannot be told apart at run time, a switch cannot list two of them as
    /// separate cases, and ToString on 0 or 1 returns only one of the names.
    /// </summary>
    public enum DCAdvancedAuthType : int
    {
	    DC_ADV_AUTHTYPE_USER =	0,
	    DC_ADV_AUTHTYPE_PASSWORD = 0,
	    DC_ADV_AUTHTYPE_MSCHAPv2 =0,
	    DC_ADV_AUTHTYPE_CERTIFICATE = 1,
	    DC_ADV_AUTHTYPE_TLS =	1,
	    DC_ADV_AUTHTYPE_GTC =	2,
	    DC_ADV_AUTHTYPE_CHAP =	3,
	    DC_ADV_AUTHTYPE_MSCHAP =	4,
	    DC_ADV_AUTHTYPE_PAP =	5,
	    DC_ADV_AUTHTYPE_END =	6,
    };

    /// <summary>
    /// The unknown member is -1 so that zero stays free for ad hoc. That means an unset field of
    /// this type reads as ad hoc, not unknown.
    /// </summary>
    public enum DCNetworkType : int
    {
	    DC_NETWORK_TYPE_UNKNOWN =	-1,
	    DC_NETWORK_TYPE_ADHOC =	0,
	    DC_NETWORK_TYPE_INFRASTRUCTURE = 1,
	    DC_NETWORK_TYPE_AUTO_UNKNOWN = 2,
	    DC_NETWORK_TYPE_END =	3,
    };

    public enum DCPwrMgmt : int
    {
	    DC_PWRMGMT_OFF =	0,
	    DC_PWRMGMT_MAXIMUM =	1,
	    DC_PWRMGMT_NORMAL =	2,
	    DC_PWRMGMT_END =	3,
    };

    /// <summary>
    /// The unknown value is -1, and zero means the check is disabled.
    /// </summary>
    public enum DCDriverMicAlgorithm : int
    {
	    DC_DRV_MIC_UNKNOWN =	-1,
	    DC_DRV_MIC_DISABLED =	0,
	    DC_DRV_MIC_AES =	1,
	    DC_DRV_MIC_CKIP_MMH = 2,
	    DC_DRV_MIC_TKIP_MICHAEL =	3,
    };

    /// <summary>
    /// Unlike most enums here, this one has no _END sentinel; its values run from 0 to 7.
    /// </summary>
    public enum DCDriverEncryptionAlg : int
    {
	    DC_DRV_ENCRYPTION_DISABLED = 0,
	    DC_DRV_ENCRYPTION_WEP =	1,
	    DC_DRV_ENCRYPTION_AES_OCB =	2,
	    DC_DRV_ENCRYPTION_AES_CCM =	3,
	    DC_DRV_ENCRYPTION_CKIP =	4,
	    DC_DRV_ENCRYPTION_TKIP =	5,
	    DC_DRV_ENCRYPTION_AUTO =	6,
        DC_DRV_ENCRYPTION_CKIP_MMH = 7,
    };

    public enum DCDriverCountryCap : int
    {
	    DC_COUNTRY_CAP_ALL =	0,
	    DC_COUNTRY_CAP_ONE =	1,
	    DC_COUNTRY_CAP_WORLD =	2,
    };

    /// <summary>
    /// Zero is the invalid domain, which is also the value of any field of this type that was never
    /// assigned.
    /// </summary>
    public enum DCRegulatoryDomain : int
    {
	    DC_INVALID =	0,
	    DC_AMERICAS =	1,
	    DC_EMEA =	2,
	    DC_JAPAN =	3,
	    DC_RESTOFWORLD = 4,
    };

    /// <summary>
    /// Only five points on a 0 to 100 scale are named. Casting another number such as 45 gives a
    /// value that Enum.IsDefined reports as undefined.
    /// </summary>
    public enum DCDriverSignalStrength : int
    {
	    DC_DRV_SIGNAL_STRENGTH_NO_LINK =	0,
	    DC_DRV_SIGNAL_STRENGTH_POOR =	30,
	    DC_DRV_SIGNAL_STRENGTH_FAIR =	60,
	    DC_DRV_SIGNAL_STRENGTH_GOOD =	80,
	    DC_DRV_SIGNAL_STRENGTH_EXCELLENT =	100,
    };

    /// <summary>
    /// Numeric order does not follow power: milliwatt levels run 1 to 9 for 10 to 100 mW, then 10
    /// to 18 for 9 down to 1 mW, and percentage levels start at 101. For example
    /// DC_POWER_VALUE_1_MW (18) compares greater than DC_POWER_VALUE_100_MW (9).
    /// </summary>
    public enum DCPwrValue : int
    {
	    DC_POWER_VALUE_UNKNOWN =	0,
	    DC_POWER_VALUE_10_MW =	1,
	    DC_POWER_VALUE_13_MW =	2,
	    DC_POWER_VALUE_20_MW =	3,
	    DC_POWER_VALUE_25_MW =	4,
	    DC_POWER_VALUE_32_MW =	5,
	    DC_POWER_VALUE_40_MW =	6,
	    DC_POWER_VALUE_50_MW =	7,
	    DC_POWER_VALUE_63_MW =	8,
	    DC_POWER_VALUE_100_MW =	9,
	    DC_POWER_VALUE_9_MW =	10,
	    DC_POWER_VALUE_8_MW =	11,
	    DC_POWER_VALUE_7_MW =	12,
	    DC_POWER_VALUE_6_MW =	13,
	    DC_POWER_VALUE_5_MW =	14,
	    DC_POWER_VALUE_4_MW =	15,
	    DC_POWER_VALUE_3_MW =	16,
	    DC_POWER_VALUE_2_MW =	17,
	    DC_POWER_VALUE_1_MW =	18,
	    DC_POWER_VALUE_10_PERCENT =	101,
	    DC_POWER_VALUE_20_PERCENT =	102,
	    DC_POWER_VALUE_25_PERCENT =	103,
	    DC_POWER_VALUE_32_PERCENT =	104,
	    DC_POWER_VALUE_50_PERCENT =	105,
	    DC_POWER_VALUE_63_PERCENT =	106,
	    DC_POWER_VALUE_100_PERCENT=	107
    };

    /// <summary>
    /// The combined disable value, 3, is numerically the bitwise OR of the software (1) and
    /// hardware (2) values. The enum carries no [Flags] attribute.
    /// </summary>
    public enum DCDriverRadioState : int
    {
        DC_DRV_RADIO_STATE_UNKNOWN = -1,
        DC_DRV_RADIO_ENABLE = 0,
        DC_DRV_RADIO_SW_DISABLE = 1,
        DC_DRV_RADIO_HW_DISABLE = 2,
        DC_DRV_RADIO_HWSW_DISABLE=3,
        DC_DRV_RADIO_STATUS_END = 4
    };

    /// <summary>
    /// Takes only the event arguments with no sender parameter, so it does not match the standard
    /// EventHandler&lt;T&gt; signature.
    /// </summary>
    public delegate void DCDiagEventHandler(DCEventArgs e);
}
