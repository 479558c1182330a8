/*
 * Turns a byte buffer of display information elements into typed objects, and turns those objects
 * back into bytes and a text form. The buffer is a run of records, each made of an id byte, a
 * length byte and that many value bytes. DCWFDInfoElement walks the records and hands each known
 * id to the matching subclass constructor, which checks the size and decodes its fields. It keeps
 * the result in an array slot indexed by that id. In the other direction, each subclass writes its
 * fields big-endian through CopyToByteArray, ToIEString wraps them as text, and the element's
 * property setters send that text to the adapter.
 */
using System;
using System.Net.NetworkInformation;

namespace Pritebex.DCWlan
{
    /// <summary>
    /// Base class for one sub-element with a fixed value length. Subclasses decode in
    /// InitObjectFromByteArray, fall back to defaults in Reset, and encode in CopyToByteArray,
    /// which ToIEString relies on.
    /// </summary>
    public abstract class DCWFDInfoSubElement
    {
        /// <summary>
        /// Expected value length in bytes, set once by the subclass constructor. CheckBufferSize
        /// treats 0 as "any length accepted".
        /// </summary>
        protected byte _fieldSize = 0;

        /// <summary>
        /// Writes the encoded value at dest[start] and returns the number of bytes written.
        /// ToIEString sizes dest from FieldSize() before calling this.
        /// </summary>
        public abstract Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen);
        public abstract byte SubElementId();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected abstract bool InitObjectFromByteArray(byte[] source, Int32 start, Int32 len);
        protected abstract void Reset();

        /// <summary>
        /// The int is truncated to a byte, so sizes above 255 would wrap.
        /// </summary>
        public DCWFDInfoSubElement(Int32 fieldSize)
        {
            this._fieldSize = (byte)fieldSize;
        }

        /// <summary>
        /// Builds the id in decimal, a space, the length as four hex digits, then each value byte
        /// as two hex digits. For example, id 7 with a 1-byte value 0x03 gives "7 000103".
        /// </summary>
        public string ToIEString()
        {
            // Starts as null; the first += treats null as an empty string, so no placeholder text
            // appears.
            string retIE = null;
            Int32 i = 0;
            byte lfieldSize = 0;
            byte[] temp = null;

            retIE = null;
            lfieldSize = FieldSize();

            byte subElementId = SubElementId();
            temp = new byte[lfieldSize];

            retIE += subElementId.ToString();
            retIE += " " + lfieldSize.ToString("X4");

            // The buffer has exactly FieldSize() bytes, so a subclass that writes more than its
            // declared size would overrun it.
            CopyToByteArray(temp, 0, lfieldSize);
            for (i = 0; i < lfieldSize; i++)
            {
                byte b = temp[i];
                retIE += b.ToString("X2");
            }

            return retIE;
        }

        public virtual byte FieldSize()
        {
            return _fieldSize;
        }

        /// <summary>
        /// Picks one byte of a 32-bit value, where 0 is the most significant and 3 the least. For
        /// example, v = 0x12345678 with ind 1 shifts right by 16 to 0x1234 and keeps 0x34. Any
        /// other index yields 0.
        /// </summary>
        protected static byte GetByte(UInt32 v, Int32 ind)
        {
            byte unsignedchar;
            
            if (ind == 3)
            {
                unsignedchar = (byte)(v % 0x00000100);
            }
            else if (ind == 2)
            {
                v >>= (8);
                unsignedchar = (byte)(v % 0x00000100);
            }
            else if (ind == 1)
            {
                v >>= (16);
                unsignedchar = (byte)(v % 0x00000100);
            }
            else if (ind == 0)
            {
                v >>= (24);
                unsignedchar = (byte)(v % 0x00000100);
            }
            else
            {
                unsignedchar = 0;
            }

            return unsignedchar;
        }

        /// <summary>
        /// Picks one byte of a 16-bit value: 0 is the high byte and 1 is the low byte. For example,
        /// 554 (0x022A) gives 0x02 and 0x2A. Any other index yields 0.
        /// </summary>
        protected static byte GetByte(UInt16 v, Int32 ind)
        {
            byte unsignedchar;
            
            if (ind == 0)
            {
                unsignedchar = (byte)(v / 0x00000100);
            }
            else if (ind == 1)
            {
                unsignedchar = (byte)(v % 0x00000100);
            }
            else
            {
                unsignedchar = 0;
            }

            return unsignedchar;
        }

        /// <summary>
        /// Validates the slice before decoding. On a null buffer, a start at or past the end, too
        /// few bytes, or a length that differs from a non-zero _fieldSize, it resets the object to
        /// defaults and returns false.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool CheckBufferSize(byte[] displayIEs, Int32 start, Int32 len)
        {
            if (displayIEs == null || displayIEs.Length <= start)
            {
                Reset();
                return false;
            }
            else if (displayIEs.Length < start + len)
            {
                Reset();
                return false;
            }
            else if(len != this._fieldSize && this._fieldSize != 0)
            {
                Reset();
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Holds at most one decoded object per sub-element id. If an id appears twice in the buffer,
    /// the later record overwrites the earlier one.
    /// </summary>
    public class DCWFDInfoElement
    {
        /// <summary>
        /// Slots are indexed by the id cast to int. Ids that were absent, or not handled in the
        /// parse switch, stay null, and the getters return that null.
        /// </summary>
        private DCWFDInfoSubElement[] _set = new DCWFDInfoSubElement[(int)DCWFDSubElementID.DCWFDMaxSize];
        /// <summary>
        /// Set only by the adapter constructor. Setters do nothing while it is null, so an element
        /// built from bytes cannot push values out.
        /// </summary>
        private DCWpaSupplicantLib.WpaAdapterClass _wpaAdapter = null;

        /// <summary>
        /// Walks the records in the buffer. It reads an id and a length, hands the value bytes to
        /// the matching constructor, then jumps past the value to the next header. Unknown ids are
        /// skipped.
        /// </summary>
        private void IEByteArrayToObject(byte[] displayIEs)
        {
            // A buffer shorter than one id-plus-length header yields an element with every slot
            // null.
            if (displayIEs == null || displayIEs.Length < 2)
            {
                return;
            }

            Int32 i = 0;
            DCWFDSubElementID subid;
            Int32 len = 0;
            DCWFDInfoSubElement wifiSubIe = null;

            i = 0;
            subid = (DCWFDSubElementID)displayIEs[i];
            i++;
            len = displayIEs[i];
            i++;


            // Decodes a record only when its whole value fits in the buffer. A record whose header
            // fits but whose value is cut short ends the walk.
            while (i + len <= displayIEs.Length)
            {
                wifiSubIe = null;
                switch (subid)
                {
                    case DCWFDSubElementID.DCWFDDeviceInfo:
                        // The constructor ignores the boolean result of its own decoding. A record
                        // with the wrong length is still stored, holding the Reset defaults rather
                        // than null. Exceptions from the constructor are swallowed and leave the
                        // slot as it was.
                        try { _set[(int)DCWFDSubElementID.DCWFDDeviceInfo] = new DCWFDDeviceInfo(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDAssociatedBSSID:
                        try { _set[(int)DCWFDSubElementID.DCWFDAssociatedBSSID] = new DCWFDAssociatedBSSID(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDAudioFormats:
                        try { _set[(int)DCWFDSubElementID.DCWFDAudioFormats] = new DCWFDAudioFormats(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDVideoFormats:
                        try { _set[(int)DCWFDSubElementID.DCWFDVideoFormats] = new DCWFDVideoFormats(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFD3DVideoFormats:
                        try { _set[(int)DCWFDSubElementID.DCWFD3DVideoFormats] = new DCWFD3DVideoFormats(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDContentProtection:
                        try { _set[(int)DCWFDSubElementID.DCWFDContentProtection] = new DCWFDContentProtection(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDCoupledSinkInfo:
                        try { _set[(int)DCWFDSubElementID.DCWFDCoupledSinkInfo] = new DCWFDCoupledSinkInfo(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDExtendedCapability:
                        try { _set[(int)DCWFDSubElementID.DCWFDExtendedCapability] = new DCWFDExtendedCapability(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDLocalIPAddress:
                        try { _set[(int)DCWFDSubElementID.DCWFDLocalIPAddress] = new DCWFDLocalIPAddress(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                    case DCWFDSubElementID.DCWFDSessionInfo:
                        try { _set[(int)DCWFDSubElementID.DCWFDSessionInfo] = new DCWFDSessionInfo(displayIEs, i, len); }
                        catch (Exception) { }
                        break;
                }
                    
                // Advances only if a full two-byte header fits after this value. For example, with
                // a 20-byte buffer, i = 2 and len = 6, we get 2+6+2 = 10 ≤ 20, so the next id is
                // read at index 8 and the next length at index 9, and i becomes 10.
                if (i + len + 2 <= displayIEs.Length)
                {
                    i += len;
                    subid = (DCWFDSubElementID)displayIEs[i];
                    i++;
                    len = displayIEs[i];
                    i++;
                }
                else
                    break;
            }
        }

        /// <summary>
        /// Parses immediately. No adapter is kept, so every setter on this instance has no effect.
        /// </summary>
        public DCWFDInfoElement(byte[] displayIEs)
        {
            IEByteArrayToObject(displayIEs);
        }

        /// <summary>
        /// Starts with every slot empty, so each getter returns null until something fills the
        /// array.
        /// </summary>
        public DCWFDInfoElement(DCWpaSupplicantLib.WpaAdapterClass wpaAdapter)
        {
            this._wpaAdapter = wpaAdapter;
        }

        /// <summary>
        /// The getter reads the parsed slot. The setter does not store the value: it encodes just
        /// this sub-element with ToIEString and passes that string to the adapter, so a later get
        /// still returns the old slot. The other nine properties follow the same pattern.
        /// </summary>
        public DCWFDDeviceInfo DCWFDDeviceInfoSub
        {
            get { return (DCWFDDeviceInfo)_set[(int)DCWFDSubElementID.DCWFDDeviceInfo]; }
            set { if (value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDAssociatedBSSID DCWFDAssociatedBSSIDSub
        {
            get { return (DCWFDAssociatedBSSID)_set[(int)DCWFDSubElementID.DCWFDAssociatedBSSID];}
            set { if (value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDAudioFormats DCWFDAudioFormatsSub
        {
            get { return (DCWFDAudioFormats)_set[(int)DCWFDSubElementID.DCWFDAudioFormats]; }
            set { if (value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDVideoFormats DCWFDVideoFormatsSub
        {
            get { return (DCWFDVideoFormats)_set[(int)DCWFDSubElementID.DCWFDVideoFormats]; }
            set { if (value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFD3DVideoFormats DCWFD3DVideoFormatsSub
        {
            get { return (DCWFD3DVideoFormats)_set[(int)DCWFDSubElementID.DCWFD3DVideoFormats]; }
            set { if(value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDContentProtection DCWFDContentProtectionSub
        {
            get { return (DCWFDContentProtection)_set[(int)DCWFDSubElementID.DCWFDContentProtection]; }
            set { if(value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDCoupledSinkInfo DCWFDCoupledSinkInfoSub
        {
            get { return (DCWFDCoupledSinkInfo)_set[(int)DCWFDSubElementID.DCWFDCoupledSinkInfo]; }
            set { if(value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDExtendedCapability DCWFDExtendedCapabilitySub
        {
            get { return (DCWFDExtendedCapability)_set[(int)DCWFDSubElementID.DCWFDExtendedCapability]; }
            set { if(value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDLocalIPAddress DCWFDLocalIPAddressSub
        {
            get { return (DCWFDLocalIPAddress)_set[(int)DCWFDSubElementID.DCWFDLocalIPAddress]; }
            set { if(value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

        public DCWFDSessionInfo DCWFDSessionInfoSub
        {
            get { return (DCWFDSessionInfo)_set[(int)DCWFDSubElementID.DCWFDSessionInfo]; }
            set { if(value != null && this._wpaAdapter != null) { this._wpaAdapter.SetDisplayIEsCmd(((DCWFDInfoSubElement)value).ToIEString()); } }
        }

    }

    /// <summary>
    /// Six-byte record of three big-endian 16-bit fields: a capability bitmap, a TCP port and a
    /// maximum throughput.
    /// </summary>
    public class DCWFDDeviceInfo : DCWFDInfoSubElement
    {
        /// <summary>
        /// Bit masks inside the 16-bit bitmap. The low two bits are not listed here because they
        /// carry the display type.
        /// </summary>
        private enum WFDInfoBitMaps
        {
            SyncSupport = 0x0200,
            HDCPSupport = 0x0100,
            PreferConnTDLS = 0x0080,
            WSDSupport = 0x0040,
            AvailableForWFDSession = 0x0010,
            CoupledSinkSupport = 0x0008,
            CoupledSourceSupport = 0x0004,
        }

        public DCDisplayType type;
        public Boolean sessionAvailable;
        public Boolean supportWSD;
        public Boolean supportHDCP;
        public Boolean supportSync;
        public Boolean preferP2P;
        public Boolean coupledSinkByWFDSource;
        public Boolean coupledSinkByWFDSink;
        public Int32 tcpPortNumber;
        public Int32 maxAverageThroughput;

        /// <summary>
        /// Decodes the bitmap first, then the port, then the throughput, each high byte first. The
        /// boolean flags are set from the bitmap only after all six bytes are read.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override bool InitObjectFromByteArray(byte[] displayIEs, Int32 start, Int32 len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            UInt16 temp = 0;
            temp = displayIEs[start];
            start++;
            temp <<= 8;
            temp |= displayIEs[start];
            start++;

            this.tcpPortNumber = displayIEs[start];
            start++;
            this.tcpPortNumber <<= 8;
            this.tcpPortNumber |= displayIEs[start];
            start++;
            
            this.maxAverageThroughput = displayIEs[start];
            start++;
            this.maxAverageThroughput <<= 8;
            this.maxAverageThroughput |= displayIEs[start];
            start++;

            // Only the low two bits select the type. For example, a bitmap of 0x0112 gives type 2,
            // with the HDCP and session-available bits set.
            type = (DCDisplayType)(temp & 0x0003);
            coupledSinkByWFDSource = ((0 == (temp & (UInt16)WFDInfoBitMaps.CoupledSourceSupport)) ? (false) : (true));
            coupledSinkByWFDSink = ((0 == (temp & (UInt16)WFDInfoBitMaps.CoupledSinkSupport)) ? (false) : (true));
            sessionAvailable = ((0 == (temp & (UInt16)WFDInfoBitMaps.AvailableForWFDSession)) ? (false) : (true));
            supportWSD = ((0 == (temp & (UInt16)WFDInfoBitMaps.WSDSupport)) ? (false) : (true));
            supportHDCP = ((0 == (temp & (UInt16)WFDInfoBitMaps.HDCPSupport)) ? (false) : (true));
            supportSync = ((0 == (temp & (UInt16)WFDInfoBitMaps.SyncSupport)) ? (false) : (true));
            // This flag is inverted: preferP2P is true when the bit is clear. GetWFDInformation
            // sets the bit only when preferP2P is false, so a decode followed by an encode keeps
            // the same bit.
            preferP2P = ((0 == (temp & (UInt16)WFDInfoBitMaps.PreferConnTDLS)) ? (true) : (false));

            return true;
        }

        /// <summary>
        /// Defaults used by the parameterless constructor and after a rejected slice. They encode
        /// as port 554 and throughput 450.
        /// </summary>
        protected override void Reset()
        {
            type = DCDisplayType.Source;
            sessionAvailable = true;
            supportWSD = false;
            supportHDCP = false;
            supportSync = false;
            preferP2P = true;
            coupledSinkByWFDSource = true;
            coupledSinkByWFDSink = false;
            tcpPortNumber = 554;
            maxAverageThroughput = 450;
        }

        /// <summary>
        /// Declares a fixed six-byte value. A record with any other length leaves the object
        /// holding the Reset defaults.
        /// </summary>
        public DCWFDDeviceInfo(byte[] source, Int32 start, Int32 len)
            : base(6)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDDeviceInfo()
            : base(6)
        {
            Reset();
        }

        /// <summary>
        /// Writes exactly six bytes starting at start, whatever maxLen says. The caller must leave
        /// room for all of them.
        /// </summary>
        public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            UInt16 temp = 0;
            temp = GetWFDInformation();

            dest[start] = GetByte(temp, 0);
            start++;
            dest[start] = GetByte(temp, 1);
            start++;
            // Only the low 16 bits of the port are written.
            temp = (UInt16)tcpPortNumber;
            dest[start] = GetByte(temp, 0);
            start++;
            dest[start] = GetByte(temp, 1);
            start++;

            temp = GetDeviceMaxThroughput();

            dest[start] = GetByte(temp, 0);
            start++;
            dest[start] = GetByte(temp, 1);
            start++;

            return _fieldSize;
        }

        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDDeviceInfo;
        }

        /// <summary>
        /// Builds the bitmap by OR-ing the type into the low bits with one mask per true flag. For
        /// example, the Reset defaults give 0x0014 plus whatever the Source type contributes.
        /// </summary>
        public UInt16 GetWFDInformation()
        {
            UInt16 retValue = 0;

            retValue |= (UInt16)type;
            if (coupledSinkByWFDSource) { retValue |= (UInt16)WFDInfoBitMaps.CoupledSourceSupport; }
            if (coupledSinkByWFDSink) { retValue |= (UInt16)WFDInfoBitMaps.CoupledSinkSupport; }
            if (sessionAvailable) { retValue |= (UInt16)WFDInfoBitMaps.AvailableForWFDSession; }
            if (supportWSD) { retValue |= (UInt16)WFDInfoBitMaps.WSDSupport; }
            if (!preferP2P) { retValue |= (UInt16)WFDInfoBitMaps.PreferConnTDLS; }
            if (supportHDCP) { retValue |= (UInt16)WFDInfoBitMaps.HDCPSupport; }
            if (supportSync) { retValue |= (UInt16)WFDInfoBitMaps.SyncSupport; }

            return retValue;
        }

        public UInt16 GetDeviceMaxThroughput()
        {
            return (UInt16)maxAverageThroughput;
        }
    }

    /// <summary>
    /// Six-byte record holding a hardware address.
    /// </summary>
    public class DCWFDAssociatedBSSID : DCWFDInfoSubElement
    {
        public PhysicalAddress associatedBSSID;

        /// <summary>
        /// Copies the six value bytes into a new PhysicalAddress. Because CheckBufferSize has
        /// already confirmed len equals 6, the fixed loop stays inside the slice.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override bool InitObjectFromByteArray(byte[] displayIEs, Int32 start, Int32 len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            Int32 i = 0;
            byte[] temp = null;

            temp = new byte[6];
            for (i = 0; i < 6; i++)
            {
                temp[i] = displayIEs[start+i];
            }

            this.associatedBSSID = new PhysicalAddress(temp);

            return true;
        }

        protected override void Reset()
        {
            // Reset stores the library's empty address instead of leaving the field null.
            this.associatedBSSID = PhysicalAddress.None;
        }

        public DCWFDAssociatedBSSID(byte[] source, Int32 start, Int32 len)
            : base(6)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDAssociatedBSSID() : base(6)
        {
            Reset();
        }

        /// <summary>
        /// Writes the bytes only when the address has exactly six bytes. Otherwise dest is left
        /// untouched, but 6 is still returned, so ToIEString then emits zeros.
        /// </summary>
        public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            Int32 i = 0;
            byte[] temp = null;

            temp = associatedBSSID.GetAddressBytes();
            if (temp.Length == 6)
            {
                for (i = 0; i < temp.Length; i++)
                {
                    dest[start] = temp[i];
                    start++;
                }
            }

            return _fieldSize;
        }

        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDAssociatedBSSID;
        }
    }

    /// <summary>
    /// One-byte record of status flags.
    /// </summary>
    public class DCWFDCoupledSinkInfo : DCWFDInfoSubElement
    {
        /// <summary>
        /// Bit 0 means coupled and bit 1 means teardown; the other bits of the byte are ignored
        /// when decoding.
        /// </summary>
        private enum WFDSinkStatusBitMaps
        {
            TeardownCoupling = 0x02,
            Coupled = 0x01,
        }
        public Boolean coupled;
        public Boolean teardownCoupling;

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override bool InitObjectFromByteArray(byte[] displayIEs, Int32 start, Int32 len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            // Reads one byte only, which CheckBufferSize guarantees exists because _fieldSize is
            // 1.
            byte temp = displayIEs[start];
            start++;
            this.coupled = ((temp & (byte)WFDSinkStatusBitMaps.Coupled) != 0) ? true : false;
            this.teardownCoupling = ((temp & (byte)WFDSinkStatusBitMaps.TeardownCoupling) != 0) ? true : false;

            return true;
        }

        protected override void Reset()
        {
            this.coupled = false;
            this.teardownCoupling = false;
        }

        public DCWFDCoupledSinkInfo(byte[] source, Int32 start, Int32 len) : base(1)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDCoupledSinkInfo() : base(1)
        {
            Reset();
        }

        /// <summary>
        /// Rebuilds the status byte from the two flags. For example, coupled = true with
        /// teardownCoupling = false gives 0x01.
        /// </summary>
        public byte GetCoupledSinkStatus()
        {
            byte ret = 0;
            if (coupled) { ret |= (byte)WFDSinkStatusBitMaps.Coupled; }
            if (teardownCoupling) { ret |= (byte)WFDSinkStatusBitMaps.TeardownCoupling; }

            return ret;
        }

        /// <summary>
        /// Writes one byte at dest[start] and returns 1; maxLen is not checked.
        /// </summary>
        public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            dest[start] = GetCoupledSinkStatus();
            start++;
            
            return this._fieldSize;
        }

        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDCoupledSinkInfo;
        }
    }
}
