/*
 * Defines the data types a wireless LAN component uses for SSIDs, errors, signal readings, scanned
 * networks, events, connection profiles and a native device handle. DCProfile holds a DCSsid and
 * four DCEncryptionKey slots. DCHostProfile extends it with DHCP, file-sharing, ICS and P2P
 * settings, all created in its constructors, and renders its name, SSID and passphrase into WLAN
 * profile XML. StringWlanError feeds its code and message into DCException, which reports the code
 * through HResult. DCAdapterEventArgs copies an existing DCEventArgs and tags it with an adapter
 * Guid.
 */
using Microsoft.VisualC;
using System;
using System.Security;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime;
using System.Resources;
using System.Runtime.InteropServices;
using System.Management;
namespace Pritebex.DCWlan
{
    /// <summary>
    /// Holds an SSID of at most 32 characters, each cut down to its low byte. There is no setter,
    /// so DCProfile.ssid replaces the whole object instead of editing it.
    /// </summary>
    [Serializable, Description("This is a helper class for construct a 802.11 SSID string object")]
    public class DCSsid
    {
        private string _ssid;

        [Description("Public constructor. Initialize the DCSsid object using a string.")]
        public DCSsid(string s)
        {
            this._ssid = "";
            // 0x20 is 32, the 802.11 SSID limit. A longer input is silently truncated, and a null
            // s throws NullReferenceException on s.Length.
            for (int i = 0; i < s.Length && i < 0x20; i++)
            {
                // The cast through byte keeps only the low 8 bits. U+00E9 passes unchanged, but
                // U+0141 becomes U+0041 'A', so non-Latin-1 text comes back altered.
                char ch = (char)(byte) s[i];
                this._ssid = this._ssid + ch;
            }
        }

        public string ssidStr
        {
            get
            {
                return this._ssid;
            }
        }
    }

    /// <summary>
    /// len and channel are set independently, and nothing here keeps len equal to channel.Length.
    /// </summary>
    public class DCAllowedChannels
    {
        public int len;

        public byte[] channel;
    }

    [Description("This is a helper class used by DCWlan component.\n\t\t\t\t It encapuslates wlan error code and a string of \n\t\t\t\t Descrpiton if any. It is to be used for 'read only'.")]
    public class StringWlanError : IDisposable
    {
        private void ReleaseResources()
        {
        }

        /// <summary>
        /// Derived classes override this and chain to it. Only the disposing == true path reaches
        /// ReleaseResources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Copied into DCException.HResult through an unchecked int cast, so codes above
        /// int.MaxValue read back negative, e.g. 0x80000000 becomes -2147483648.
        /// </summary>
        public uint dwWlanErrorCode;
        public string errorMsg;
    }

    /// <summary>
    /// Carries a numeric code in HResult, and GetErrorCode returns it unchanged. Which constructor
    /// was used decides the code: the WLAN error code, -1, or the Exception default.
    /// </summary>
    public class DCException : Exception
    {
        /// <summary>
        /// A null wlanError throws NullReferenceException while the base message argument is
        /// evaluated, before this body runs.
        /// </summary>
        public DCException(StringWlanError wlanError)
            : base(wlanError.errorMsg)
        {
            base.HResult = (int) wlanError.dwWlanErrorCode;
        }

        public DCException(string errMsg) : base(errMsg)
        {
            // Errors built from a message alone always report -1 from GetErrorCode.
            base.HResult = -1;
        }

        /// <summary>
        /// HResult is not set here, so GetErrorCode returns the base Exception default, not the
        /// inner exception's code.
        /// </summary>
        public DCException(Exception e)
            : base("Caught system exception", e)
        {
        }

        public DCException()
        {
        }

        public int GetErrorCode()
        {
            return base.HResult;
        }
    }

    public struct DCSignal
    {
        public DCSignalStrength strength;
        public int signalDB;
        /// <summary>
        /// s / 20 gives a bucket index: 0–19 gives 0, 20–39 gives 1, and so on. Any index past
        /// DC_Signal_Excellant is clamped to it.
        /// </summary>
        public DCSignal(uint s)
        {
            this.strength = (DCSignalStrength)(s / 20);
            if (this.strength > DCSignalStrength.DC_Signal_Excellant) {
                this.strength = DCSignalStrength.DC_Signal_Excellant;
            }

            // The arithmetic is uint and truncating: s = 70 gives 35 − 100 = −65, and s = 100
            // gives −50. For s = 0, 0 − 100 wraps to 4294967196, and the unchecked int cast turns
            // it back into −100. A checked context would throw instead.
            this.signalDB = (int)((s / 2) - 100);
        }
    }

    public class DCRadio
    {
        public DCWirelessBand type;
        public DCRadioState state;
    }


    /// <summary>
    /// Implements DCNetwork over public fields that the filling code sets directly. The virtual
    /// getters only read them. The array getters return the stored references, so callers can
    /// change bssid or rates_mbps in place.
    /// </summary>
    internal class DCNetworkImpl : DCNetwork
    {
        public DCSsid _ssid;
        public byte[] _bssid;
        public bool _securityEnabled;
        public DCAuthMethod _authentication;
        public DCEncryptionMethod _encryption;
        /// <summary>
        /// Typed as ValueType, so whatever struct is stored here is boxed, and readers must cast it
        /// back to its real type.
        /// </summary>
        public ValueType _signal;
        public DCWirelessBand _band;
        public uint _channel;
        public double[] _rates_mbps;
        public bool _wpsEnabled;
        public DCNetworkType _type;
        public bool _athSuperG, _athXR;
        public bool _wpa = false;
        public bool _dot11n;
        public virtual DCSsid ssid
        {
            get
            {
                return _ssid;
            }
        }

        public virtual byte[] bssid
        {
            get
            {
                return _bssid;
            }
        }

        public virtual bool securityEnabled
        {
            get
            {
                return _securityEnabled;
            }
        }

        public virtual DCAuthMethod authentication
        {
            get
            {
                return _authentication;
            }
        }
        public virtual DCEncryptionMethod encryption
        {
            get
            {
                return _encryption;
            }
        }

        public virtual ValueType signal
        {
            get
            {
                return _signal;
            }
        }

        public virtual DCWirelessBand band
        {
            get
            {
                return _band;
            }
        }

        public virtual uint channel
        {
            get
            {
                return _channel;
            }
        }

        public virtual double[] rates_mbps
        {
            get
            {
                return _rates_mbps;
            }
        }

        public virtual bool wpsEnabled
        {
            get
            {
                return _wpsEnabled;
            }
        }

        public virtual DCNetworkType type
        {
            get
            {
                return _type;
            }
        }

        public virtual bool athSuperG
        {
            get
            {
                return _athSuperG;
            }
        }
        public virtual bool athXR
        {
            get
            {
                return _athXR;
            }
        }
        public virtual bool wpa
        {
            get
            {
                return _wpa;
            }
        }
        public virtual bool dot11n
        {
            get
            {
                return _dot11n;
            }
        }
    }

    public class DCEventArgs : EventArgs
    {
        protected object _description;
        protected DCEventType _type;
        /// <summary>
        /// description is stored as a plain object. The description property calls ToString on it,
        /// so a null description throws there, while eventObj returns it as is.
        /// </summary>
        public DCEventArgs(DCEventType type, object description)
        {
            this._type = type;
            this._description = description;
        }

        public string description
        {
            get
            {
                return this._description.ToString();
            }
        }

        public DCEventType type
        {
            get
            {
                return this._type;
            }
        }

        public object eventObj
        {
            get
            {
                return this._description;
            }
        }
    }
    public class DCAdapterEventArgs : DCEventArgs
    {
        private Guid _guid;
        /// <summary>
        /// Copies the type and event object from an existing args instance and adds the adapter id.
        /// Passing a null a throws before the Guid is stored.
        /// </summary>
        internal DCAdapterEventArgs(Guid id, DCEventArgs a)
            : base(a.type, a.eventObj)
        {
            this._guid = id;
        }

        public Guid adapterId
        {
            get
            {
                return this._guid;
            }
        }
    }

    [Serializable]
    public class DCEncryptionKey
    {
        /// <summary>
        /// Starts with a zeroed 16-byte buffer and _len 16. The len setter never accepts 16, so
        /// that value cannot be restored once changed.
        /// </summary>
        public DCEncryptionKey()
        {
            this._key = new byte[0x10];
            this._len = 0x10;
        }

        /// <summary>
        /// The array is stored as given, and its length is not checked against len.
        /// </summary>
        public byte[] key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        public uint len
        {
            get
            {
                return (uint) this._len;
            }
            set
            {
                // 5 and 13 are the byte lengths of 40-bit and 104-bit WEP keys. Any other value
                // throws DCException with code −1 and leaves _len unchanged.
                switch (value)
                {
                    case 5:
                    case 13:
                        this._len = (int)value;
                        break;
                    default:
                        throw new DCException("Invalid key length");
                }
            }
        }

        private byte[] _key;
        private int _len;
    }
    [Serializable]
    public class DCProfile : IDisposable
    {
        /// <summary>
        /// Defaults to an empty name, so profileName falls back to the SSID. It also fills four key
        /// slots with keyindex 0, enables auto-connect, and generates a random passphrase.
        /// </summary>
        public DCProfile()
        {
            this.name = "";
            this.clientName = "";
            this._ssid = new DCSsid("");
            this.bAutoConnect = true;
            this._eap = DCEapType.DC_EapUnknown;
            this._userType = DCProfileUserType.DC_AllUser;
            this._authentication = DCAuthMethod.DC_Auth_Unknown;
            this._encryption = DCEncryptionMethod.DC_Encrypt_Unknown;
            this.keys = new DCEncryptionKey[4];
            this.keys[0] = new DCEncryptionKey();
            this.keys[1] = new DCEncryptionKey();
            this.keys[2] = new DCEncryptionKey();
            this.keys[3] = new DCEncryptionKey();
            this.keyindex = 0;
            // The 16 random bytes become 32 uppercase hex digits: BitConverter gives "0A-FF-…",
            // and removing the dashes leaves "0AFF…". That length falls within the 8–64 range
            // wpapsk enforces, even though the field is set directly here.
            byte[] psk = new byte[16];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(psk);
            this._psk = BitConverter.ToString(psk).Replace("-", "");
            this._bssidStr = "";
            this.bHostProfile = false;
        } 

        /// <summary>
        /// MemberwiseClone copies references. The clone therefore shares the keys array and its
        /// DCEncryptionKey objects, and editing keys[0].key on one is visible on the other. On a
        /// DCHostProfile it also shares the DHCP, file-sharing, ICS and P2P objects. Assigning ssid
        /// on either replaces only that instance's own reference.
        /// </summary>
        public DCProfile ShallowClone()
        {
            return (DCProfile)this.MemberwiseClone();
        }

        private void ReleaseResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool hostMode
        {
            get
            {
                return this.bHostProfile;
            }
            set
            {
                this.bHostProfile = value;
            }
        }

        public DCProfileUserType userType
        {
            get
            {
                return this._userType;
            }
            set
            {
                this._userType = value;
            }
        }

        public string profileName
        {
            get
            {
                string str;
                // Null and empty names both fall back to the SSID. Setting profileName to ""
                // therefore makes the SSID the name again.
                if (string.IsNullOrEmpty(this.name))
                {
                    str = this.ssid;
                }
                else
                {
                    str = this.name;
                }
                return str;
            }
            set
            {
                this.name = value;
            }
        }

        public string ssid
        {
            get
            {
                return this._ssid.ssidStr;
            }
            set
            {
                // Goes through DCSsid, so reading ssid back can differ from what was set. A
                // 40-character value returns as its first 32 characters, and null throws.
                this._ssid = new DCSsid(value);
            }
        }

        public System.Net.NetworkInformation.PhysicalAddress bssid
        {
            set
            {
                // Stored as PhysicalAddress.ToString text, and the getter parses it again on each
                // read, returning a new PhysicalAddress every time. A null value throws here.
                this._bssidStr = value.ToString();
            }
            get
            {
                return System.Net.NetworkInformation.PhysicalAddress.Parse(this._bssidStr);
            }
        }

        public DCAuthMethod authentication
        {
            get
            {
                return this._authentication;
            }
            set
            {
                this._authentication = value;
            }
        }

        public DCEncryptionMethod encryption
        {
            get
            {
                return this._encryption;
            }
            set
            {
                this._encryption = value;
            }
        }

        public DCEncryptionKey[] keys
        {
            get
            {
                return this.keyEncryptions;
            }
            set
            {
                this.keyEncryptions = value;
            }
        }

        public string wpapsk
        {
            get
            {
                return this._psk;
            }
            set
            {
                // 0x40 is 64, so a passphrase must be 8 to 64 characters. "abc" throws DCException
                // with code −1 and keeps the old value, and null throws NullReferenceException on
                // Length.
                if ((value.Length < 8) || (value.Length > 0x40))
                {
                    throw new DCException("Invalid Key Phrase Length.");
                }
                this._psk = value;
            }
        }

        public DCEapType eap
        {
            get
            {
                return this._eap;
            }
            set
            {
                this._eap = value;
            }
        }

        public DCWirelessBand preferedBand
        {
            get
            {
                return this.band;
            }
            set
            {
                this.band = value;
            }
        }

        public bool autoConnect
        {
            get
            {
                return this.bAutoConnect;
            }
            set
            {
                this.bAutoConnect = value;
            }
        }

        public DCNetworkType networkType
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public bool enableBroadcast
        {
            get
            {
                return this.bBroadcast;
            }
            set
            {
                this.bBroadcast = value;
            }
        }

        /// <summary>
        /// These fields are protected so DCHostProfile can set bHostProfile and read keyindex
        /// directly.
        /// </summary>
        protected string name;
        protected DCSsid _ssid;
        protected bool bBroadcast;
        protected DCAuthMethod _authentication;
        protected DCEncryptionKey[] keyEncryptions;
        protected int keyindex;
        protected DCEncryptionMethod _encryption;
        protected bool bHostProfile;
        protected string _psk;
        protected string _bssidStr;
        private string clientName;
        private bool bAutoConnect;
        private DCNetworkType type;
        private DCWirelessBand band;
        private DCEapType _eap;
        private DCProfileUserType _userType;
    }
    [Serializable]
    public class DCDhcpConfig
    {
        public DCDhcpConfig()
        {
            this.subnet = new System.Net.IPAddress(new byte[] { 0xc0, 0xa8, 13, 1 });
            this.mask = new System.Net.IPAddress(new byte[] { 0xff, 0xff, 0xff, 0 });
            this.gateway = new System.Net.IPAddress(0L);
            this.range.from = 2;
            this.range.to = 0x65;
            this.enabled = true;
            this.autoIPAddress = true;
        }

        public System.Net.IPAddress subnet;
        public System.Net.IPAddress gateway;
        public System.Net.IPAddress mask;
        public DCIPRange range;
        public uint leaseTime;
        public bool enabled;
        public bool autoIPAddress;
    }

    [Serializable]
    public class DCFileSharingConfig
    {
        public DCFileSharingConfig()
        {
            this.enabled = false;
            this.@readonly = true;
            this.folderName = "DirectConnect";
            // Defaults to the user's Personal (Documents) folder for the current account, read at
            // construction time.
            this.folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.port = 80;
            this.maxUploadFileSize = 10;
            this.subFolderPathForUpload = "";
        }

        public bool enabled;
        public bool @readonly;
        public string folderName;
        public string folderPath;
        public uint port;
        public int maxUploadFileSize;
        public string subFolderPathForUpload;
    }

    [Serializable]
    public class DCICSConfig
    {
        public DCICSConfig()
        {
            this.enabled = false;
            this.wanInterfaceId = null;
        }

        public bool enabled;
        public string wanInterfaceId;
    }

    [Serializable]
    public class DCP2PConfig
    {
        /// <summary>
        /// Fills fixed defaults, then asks WMI's Win32_ComputerSystem for this machine's Model and
        /// Manufacturer. modelNum, SerialNum and wps_method keep their type defaults.
        /// </summary>
        public DCP2PConfig()
        {
            ManagementObject computerSystem = null;

            this.enabled = true;
            this.devName = Environment.MachineName;
            this.type = DCDeviceType.DC_Notebook;
            this.go_intent = 0;
            this.listen_channel = 0;
            this.op_channel = 0;
            this.listen_class = 0x51;
            this.op_class = 0x51;
            this.ssidPostfix = "-DC3x";
            this.block_multi_conn_req = false;
            // The machine name is placed inside double quotes as the key of the WMI object path.
            string path = "Win32_ComputerSystem.Name=\"" + this.devName + "\"";
            // Any failure is swallowed, including WMI errors or a null property Value throwing on
            // ToString. model and manufacturer are then left null, or only model is set.
            try
            {
                computerSystem = new ManagementObject(path);
                this.model = computerSystem.Properties["Model"].Value.ToString();
                this.manufacturer = computerSystem.Properties["Manufacturer"].Value.ToString();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether or not the query failed, so the WMI object is released on every
                // path where it was created.
                if (computerSystem != null)
                {
                    computerSystem.Dispose();
                }
            }
        }

        public bool enabled;
        public string devName;
        public Enum type;
        public int go_intent;
        public int listen_channel;
        public int op_channel;
        public int listen_class;
        public int op_class;
        public string ssidPostfix;
        public string manufacturer;
        public string model;
        public string modelNum;
        public string SerialNum;
        public WPSMethod wps_method;
        public bool block_multi_conn_req;
    }

    [Serializable]
    public class DCHostProfile : DCProfile
    {
        /// <summary>
        /// The base DCProfile constructor runs first, so a random passphrase and four keys already
        /// exist. If p is null, the constructor returns before creating dhcp, fileSharing, ics and
        /// p2p. The settings getters then return null, and the enable properties throw
        /// NullReferenceException.
        /// </summary>
        public DCHostProfile(DCProfile p)
        {
            bool constructed = false;
            try
            {
                if (p == null)
                {
                    constructed = true;
                    return;
                }
                this.profileName = p.profileName;
                this.ssid = p.ssid;
                // The copy goes through the wpapsk setter, so p's passphrase is checked again for
                // 8–64 characters. If it fails, DCException propagates after the finally block
                // disposes.
                this.wpapsk = p.wpapsk;
                this.authentication = p.authentication;
                this.encryption = p.encryption;
                this.BeaconInterval = 100;
                this.DTIM = 1;
                this.preamble = DCPreamble.DC_LONG_SHORT_Preamble;
                this.bHostProfile = true;
                this.maxClients = 20;
                this.dhcp = new DCDhcpConfig();
                this.fileSharing = new DCFileSharingConfig();
                this.ics = new DCICSConfig();
                this.p2p = new DCP2PConfig();
                constructed = true;
            }
            finally
            {
                // constructed is set only as the last step. Any exception before that runs
                // base.Dispose(true) before propagating. That is a non-virtual call, so
                // ReleaseHostResources is skipped.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
       
        public DCHostProfile()
        {
            bool constructed = false;
            try
            {
                this.BeaconInterval = 100;
                this.DTIM = 1;
                this.preamble = DCPreamble.DC_LONG_SHORT_Preamble;
                this.bHostProfile = true;
                this.maxClients = 20;
                this.dhcp = new DCDhcpConfig();
                this.fileSharing = new DCFileSharingConfig();
                this.ics = new DCICSConfig();
                this.p2p = new DCP2PConfig();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        private void ReleaseHostResources()
        {
        }

        /// <summary>
        /// Host cleanup runs first, and the base cleanup sits in finally, so DCProfile's release
        /// still happens if the host step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseHostResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public int hostKeyindex
        {
            get
            {
                return this.keyindex;
            }
            set
            {
                this.keyindex = value;
            }
        }

        public bool enableWPS
        {
            get
            {
                return false;
            }
            set
            {
                throw new DCException("Not Implemented.");
            }
        }

        public uint wpsPin
        {
            get
            {
                return 0;
            }
            set
            {
                throw new DCException("Not Implemented.");
            }
        }

        public uint hostChannel
        {
            get
            {
                return this.channel;
            }
            set
            {
                this.channel = value;
            }
        }

        public DCAPWirelessBand hostapBand
        {
            get
            {
                return this.apband;
            }
            set
            {
                this.apband = value;
            }
        }

        public DCPreamble hostpreamble
        {
            get
            {
                return this.preamble;
            }
            set
            {
                this.preamble = value;
            }
        }

        public int hostBeaconInterval
        {
            get
            {
                return this.BeaconInterval;
            }
            set
            {
                this.BeaconInterval = value;
            }
        }

        public int hostDTIM
        {
            get
            {
                return this.DTIM;
            }
            set
            {
                this.DTIM = value;
            }
        }

        /// <summary>
        /// The enable properties read and write the same objects that the settings getters return.
        /// Setting dhcpSettings.enabled = false is therefore seen by enableDHCP.
        /// </summary>
        public bool enableDHCP
        {
            get
            {
                return this.dhcp.enabled;
            }
            set
            {
                this.dhcp.enabled = value;
            }
        }

        public bool enableFileSharing
        {
            get
            {
                return this.fileSharing.enabled;
            }
            set
            {
                this.fileSharing.enabled = value;
            }
        }

        public bool enableICS
        {
            get
            {
                return this.ics.enabled;
            }
            set
            {
                this.ics.enabled = value;
            }
        }

        public DCDhcpConfig dhcpSettings
        {
            get
            {
                return this.dhcp;
            }
        }

        public DCFileSharingConfig fileSharingSettings
        {
            get
            {
                return this.fileSharing;
            }
        }

        public DCICSConfig icsSettings
        {
            get
            {
                return this.ics;
            }
        }

        public DCP2PConfig p2pSettings
        {
            get
            {
                return this.p2p;
            }
        }

        /// <summary>
        /// The uint-to-int cast is unchecked, so 3000000000 is stored as −1294967296 and reads back
        /// as 3000000000. Large values survive the round trip but are negative internally.
        /// </summary>
        public uint hostMaxNumPeers
        {
            get
            {
                return (uint)this.maxClients;
            }
            set
            {
                this.maxClients = (int)value;
            }
        }

        /// <summary>
        /// Always emits an ESS, auto-connect profile using WPA2PSK with AES, whatever
        /// authentication and encryption hold. The passphrase is written as a passPhrase key with
        /// protected false, so it appears in the XML as is. {0} uses profileName, which falls back
        /// to the SSID. Each value passes through SecurityElement.Escape, so an SSID "A&amp;B" is
        /// written as "A&amp;amp;B". The tab runs only add whitespace between elements.
        /// </summary>
        public string hostXmlProfile
        {
            get
            {
                return string.Format("<?xml version=\"1.0\"?>\t\t\t\t\t\t\t  " +
                                  "<WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\">\t\t\t\t\t\t\t        " +
                                        "<name>{0}</name>\t\t\t\t\t\t\t\t\t" +
                                        "<SSIDConfig>\t\t\t\t\t\t\t\t\t\t" +
                                            "<SSID>\t\t\t\t\t\t\t\t\t\t" +
                                            "<name>{1}</name>\t\t\t\t\t\t\t\t\t\t" +
                                            "</SSID>\t\t\t\t\t\t\t\t\t" +
                                        "</SSIDConfig>\t\t\t\t\t\t\t\t\t" +
                                        "<connectionType>ESS</connectionType>\t\t\t\t\t\t\t\t\t" +
                                        "<connectionMode>auto</connectionMode>\t\t\t\t\t\t\t\t\t" +
                                        "<MSM>\t\t\t\t\t\t\t\t\t\t" +
                                            "<security>\t\t\t\t\t\t\t\t\t\t\t" +
                                                "<authEncryption>\t\t\t\t\t\t\t\t\t\t\t\t" +
                                                    "<authentication>WPA2PSK</authentication>\t\t\t\t\t\t\t\t\t\t\t\t" +
                                                    "<encryption>AES</encryption>\t\t\t\t\t\t\t\t\t\t\t\t" +
                                                    "<useOneX>false</useOneX>\t\t\t\t\t\t\t\t\t\t\t" +
                                                "</authEncryption>\t\t\t\t\t\t\t\t\t\t\t" +
                                                "<sharedKey>\t\t\t\t\t\t\t\t\t\t\t\t" +
                                                    "<keyType>passPhrase</keyType>\t\t\t\t\t\t\t\t\t\t\t\t" +
                                                    "<protected>false</protected>\t\t\t\t\t\t\t\t\t\t\t\t" +
                                                    "<keyMaterial>{2}</keyMaterial>\t\t\t\t\t\t\t\t\t\t\t" +
                                                "</sharedKey>\t\t\t\t\t\t\t\t\t\t" +
                                            "</security>\t\t\t\t\t\t\t\t\t" +
                                        "</MSM>\t\t\t\t\t\t\t\t\t" +
                                     "</WLANProfile>\n",
                                     SecurityElement.Escape(this.profileName),
                                     SecurityElement.Escape(this.ssid),
                                     SecurityElement.Escape(this.wpapsk));
            }
        }

        private DCAPWirelessBand apband;
        private uint channel;
        private DCPreamble preamble;
        private int BeaconInterval;
        private int DTIM;
        private int maxClients;
        private DCDhcpConfig dhcp;
        private DCFileSharingConfig fileSharing;
        private DCICSConfig ics;
        private DCP2PConfig p2p;
    }
}

/// <summary>
/// A hardware address extended with name and type strings, both starting empty rather than null.
/// </summary>
internal class WlanSta: System.Net.NetworkInformation.PhysicalAddress
{
    public WlanSta(byte[] a)
        : base(a)
    {
        this._name = "";
        this._type = "";
    }
    public string _name;
    public string _type;
}

internal partial class PritebexDevice : IDisposable
{
    /// <summary>
    /// m_handle starts at −1, the Win32 invalid-handle value, so a new device holds no open handle.
    /// Only this constructor sets m_deviceId, and the others leave it at Guid.Empty.
    /// </summary>
    public unsafe PritebexDevice(Guid id)
    {
        this.m_handle = (void*) -1L;
        this.m_deviceId = id;
    }

    public unsafe PritebexDevice()
    {
        this.m_handle = (void*) -1L;
    }

    public unsafe PritebexDevice(string name)
    {
        this.m_handle = (void*) -1L;
    }

    private void ReleaseDevice()
    {
        this.CloseDeviceHandle();
    }

    /// <summary>
    /// Only disposing == true closes the handle. A derived override should chain here so
    /// CloseDeviceHandle still runs.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.ReleaseDevice();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected Guid m_deviceId;
    /// <summary>
    /// A raw native pointer, which is why the constructors that assign it are marked unsafe. It is
    /// closed through ReleaseDevice during Dispose.
    /// </summary>
    private unsafe void* m_handle;
}
