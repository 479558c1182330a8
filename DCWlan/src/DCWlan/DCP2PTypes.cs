/*
 * Turns text reports from the peer-to-peer control interface into typed objects. P2PProfile pulls
 * ssid, passphrase or psk, group-owner mode and the group owner address out of a key=value
 * description through Utils.SubStringNameValuePair, or copies them from a host profile.
 * DCP2PConnectionRequest reads a peer MAC and a password method from a space-separated line.
 * DCP2PServiceDiscResp decodes a hex-encoded service discovery response into a peer address,
 * service type and description text. Most parse failures are caught and leave fallback values
 * instead of propagating.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;

namespace Pritebex.DCWlan
{
    // internal data structure for p2p control interface. may expose to backbone API.
    [Serializable]
    public struct P2PProfile
    {
         public String ssid;
         public String psk;             // 8 ~ 63 ASCII chars
         public bool goMode;            // Group owner mode
         public String bssidStr;
         /// <summary>
         /// Parses a description made of key=value tokens. On any exception, ssid becomes null, psk
         /// empty and goMode false, and bssidStr holds the exception message instead of an address,
         /// so a null ssid marks a failed parse.
         /// </summary>
         internal P2PProfile(String description)
         {
            String psk;
            String value = null;
            PhysicalAddress addr;
            // Zero-initialises every field first, since a struct constructor must assign all
            // fields before it returns.
            this = new P2PProfile();
             try
             {
                 value = Utils.SubStringNameValuePair(description, "ssid", '=');
                 ssid = value.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' });
                 psk = Utils.SubStringNameValuePair(description, "passphrase", '=');
                 // A passphrase of at least 8 characters is preferred. A shorter or absent one
                 // (SubStringNameValuePair returns "" for a missing key) falls back to the psk
                 // value.
                 if ((psk != null) && (psk.Length >= 8))
                 {
                    // The local psk shadows the field, so the field is written through this.psk.
                    this.psk = psk.TrimStart(new char[] { '\"' }).TrimEnd(new char[] { '\"' });
                 }
                 else
                 {
                     value = Utils.SubStringNameValuePair(description, "psk", '=');
                    this.psk = value;
                 }
                 // Group-owner mode is recognised only from the exact text " GO ssid", leading
                 // space included.
                 goMode = (description.Contains(" GO ssid") ? true : false);
                 value = Utils.SubStringNameValuePair(description, "go_dev_addr", '=');
                 // Colon-separated hex is upper-cased and given dashes, the form
                 // PhysicalAddress.Parse accepts. A malformed address throws and sends the whole
                 // profile to the catch block.
                 addr = PhysicalAddress.Parse(value.ToUpper().Replace(':', '-'));
                 if (addr != null)
                 {
                     bssidStr = addr.ToString();
                 }
             }
             catch (Exception e)
             {
                 ssid = null;
                 this.psk = "";
                 goMode = false;
                 bssidStr = e.Message;
             }
         } // P2PProfile
         /// <summary>
         /// Copies a host profile field for field; the BSSID is kept in its ToString form.
         /// </summary>
         internal P2PProfile(DCHostProfile p)
         {
             this.ssid = p.ssid;
             this.psk = p.wpapsk;
             this.goMode = p.hostMode;
             this.bssidStr = p.bssid.ToString();
         }
    }

    /// <summary>
    /// Incoming p2p connection request.
    /// </summary>
    public class DCP2PConnectionRequest
    {
        protected PhysicalAddress _mac;
        protected DCP2PDevicePasswordType _method;

        /// <summary>
        /// Expects the peer MAC as the first space-separated token, and optionally a name=value
        /// token second whose value names the password method.
        /// </summary>
        internal DCP2PConnectionRequest(String desc)
        {
            String[] parsed = desc.Split(new char[] { ' ' });
            String mac = "";
            if (parsed.Length > 0)
            {
                mac = parsed[0].Replace(':', '-').ToUpper();
            }
            try
            {
                // An unparsable MAC becomes PhysicalAddress.None instead of throwing.
                _mac = PhysicalAddress.Parse(mac);
            }
            catch (Exception)
            {
                _mac = PhysicalAddress.None;
            }

            _method = DCP2PDevicePasswordType.Unknown;
            if (parsed.Length > 1)
            {
                var subParsed = parsed[1].Split(new char[]{'='});
                if (subParsed.Length > 1)
                {
                    try
                    {
                        // Enum parse of the text after '=': it accepts a member name or a number
                        // and is case-sensitive, and anything else leaves Unknown.
                        _method = (DCP2PDevicePasswordType)DCP2PDevicePasswordType.Parse(typeof(DCP2PDevicePasswordType), subParsed[1]);
                    }
                    catch (Exception)
                    {
                        _method = DCP2PDevicePasswordType.Unknown;
                    }
                }
            }
        } // Ctor

        /// <summary>
        /// Empty request: no address and an unknown method.
        /// </summary>
        internal DCP2PConnectionRequest()
            : this(PhysicalAddress.None, DCP2PDevicePasswordType.Unknown)
        {
        }

        internal DCP2PConnectionRequest(PhysicalAddress mac, DCP2PDevicePasswordType method)
        {
            _mac = mac;
            _method = method;
        }

        #region IDCP2PConnectionRequest

      /// <summary>
      /// The MAC address of the peer device that requests to join my group.
      /// </summary>
        public PhysicalAddress deviceAddr
        {
            get
            {
                return _mac;
            }
        }

      /// <summary>
      /// The connnect method of that device.
      /// </summary>
        public DCP2PDevicePasswordType  connMethod
        {
            get
            {
                return _method;
            }
        }
        #endregion
    }

    /// <summary>
    /// Incoming invitation request.
    /// </summary>
    public class DCP2PInvitationRequest : DCP2PConnectionRequest
    {
       protected bool bPersistentGroup;
       /// <summary>
       /// Indicate that this invitation is a one shot request for joining the group, 
       /// or a permanent binding to start a persistent group.
       /// </summary>
       public bool invokePersistent
       {
           get { return bPersistentGroup; }
       }
    }

    public class DCP2PServiceDiscResp
    {
        public PhysicalAddress peerAddr;
        public DCP2PVInterface.P2PServiceType serviceType;
        public String serviceDesc;
        public short updated;
        /// <summary>
        /// Expects exactly three space-separated tokens: the peer address, an update counter parsed
        /// into updated, and the response as a hex string. Any other shape leaves peerAddr None and
        /// serviceDesc empty.
        /// </summary>
        internal DCP2PServiceDiscResp(String desc)
        {
            peerAddr = PhysicalAddress.None;
            serviceDesc = "";
            String[] parsed = desc.Split(new char[] { ' ' });
            NativeWifi.traceSrc.TraceInformation("DCP2PServiceDiscResp::DCP2PServiceDiscResp:  {0} ", new object[] { desc });
            if ((parsed != null) && (parsed.Length == 3))
            {
                try
                {
                    peerAddr = PhysicalAddress.Parse((parsed[0]).ToUpper().Replace(':', '-'));
                    if (peerAddr != PhysicalAddress.None)
                    {
                        updated = short.Parse(parsed[1]);
                        // The first two hex bytes hold the length, low byte first, so the pairs
                        // are swapped before parsing: "0a00" becomes "000a", which is 10.
                        String sLen = String.Concat(parsed[2].Substring(2,2), parsed[2].Substring(0,2));
                        UInt16 len = UInt16.Parse(sLen, System.Globalization.NumberStyles.HexNumber);
                        // A length of 3 or less leaves no data beyond the three header bytes read
                        // next, so it is only traced.
                        if (len <= 3)
                        {
                            NativeWifi.traceSrc.TraceInformation("Invalid service resp from {0}",new object[]{peerAddr});
                        }
                        else
                        {
                            // Hex offsets 4, 6 and 8 hold one byte each: the protocol type, the
                            // transaction ID and the status code. Other protocol types leave
                            // serviceType at its default and serviceDesc empty.
                            Byte versionServiceProtocol = Byte.Parse(parsed[2].Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                            Byte transID = Byte.Parse(parsed[2].Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                            Byte statusCode = Byte.Parse(parsed[2].Substring(8, 2), System.Globalization.NumberStyles.HexNumber);

                            if (versionServiceProtocol == (Byte)DCP2PVInterface.P2PServiceType.Service_Upnp)
                            {
                                //upnp
                                len = (ushort)(len - (3 + 1));
                                // For UPnP, the length drops by the three header bytes and the
                                // version byte at offset 10, and the text starts at hex offset 12;
                                // for example, length 10 leaves 6 characters read from offsets 12
                                // to 23.
                                Byte subProtocolEntries = Byte.Parse(parsed[2].Substring(10, 2), System.Globalization.NumberStyles.HexNumber);
                                serviceType = DCP2PVInterface.P2PServiceType.Service_Upnp;
                                char[] desStr = new char[len];
                                for (int i = 0; i < len; ++i)
                                {
                                    // Each byte becomes one char whose code equals the byte value.
                                    desStr[i] = (char)Byte.Parse(parsed[2].Substring(i * 2 + 12, 2), System.Globalization.NumberStyles.HexNumber);
                                }
                                serviceDesc = new String(desStr);
                            }
                            else if (versionServiceProtocol == (Byte)DCP2PVInterface.P2PServiceType.Service_DnsSD)
                            {
                                serviceType = DCP2PVInterface.P2PServiceType.Service_DnsSD;
                                String substring = "000c";
                                // DNS-SD text follows the first "000c" in the hex string; after
                                // it, one version byte is skipped and every remaining hex pair
                                // becomes a character.
                                String sPtr = parsed[2].Substring(parsed[2].IndexOf(substring) + 4);
                                Byte versionNum = Byte.Parse(sPtr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                                String hexStr = sPtr.Substring(2);
                                // Halving the hex length drops an odd trailing digit.
                                len = (UInt16)((hexStr.Length >> 1));
                                char[] char_array = new char[len];
                                for (int i = 0; i < len; ++i)
                                {
                                    char_array[i] = (char)Byte.Parse(hexStr.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                                }
                                serviceDesc = new String(char_array, 0, len);
                            }
                            NativeWifi.traceSrc.TraceInformation("New service resp obj: {0}, {1}", new object[] { peerAddr, serviceDesc});
                            
                        }
                    }
                }
                catch (Exception e)
                {
                    // Failures are only traced as errors. Fields already set keep their values, so
                    // peerAddr may be filled while serviceDesc stays empty.
                    NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, e.Message);
                }
            }
           
        }
        
    } 
}
