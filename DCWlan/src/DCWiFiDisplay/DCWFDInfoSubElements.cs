/*
 * Encodes and decodes three fixed-layout binary subelements: a device information block made of
 * three big-endian 16-bit values (flag word, TCP port, throughput), a 6-byte BSSID, and a
 * coupled-sink status byte with an optional 6-byte MAC address. Each subclass passes its minimum
 * payload length to the base constructor. Its byte-array constructor parses through
 * InitObjectFromByteArray, which first calls CheckBufferSize; that check resets the fields to
 * defaults when the input is too short. For output, ToIEString asks FieldSize for the length, has
 * CopyToByteArray fill a buffer of that size, and renders it as hex, with GetByte splitting
 * integers into big-endian bytes.
 */
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

namespace Pritebex.DCWiFiDisplay {
    /// <summary>
    /// _fieldSize serves two roles: it is the smallest len that CheckBufferSize accepts, and it is
    /// the byte count that FieldSize and CopyToByteArray report by default.
    /// </summary>
    public abstract class DCWFDInfoSubElement {
        protected byte _fieldSize = 0;
        
        /// <summary>
        /// Builds the subelement id in decimal, a space, the size as four hex digits, then every
        /// payload byte as two hex digits with no separators. For example, a default
        /// DCWFDDeviceInfo gives its id, then " 0006", then twelve digits ending in 022A01C2 (port
        /// 554, throughput 450).
        /// </summary>
        public string ToIEString() {
            // FieldSize is taken before allocating so that variable-length subclasses such as
            // DCWFDCoupledSinkInfo get a buffer of the right size.
            byte fieldSizeTotal = FieldSize();
            byte[] bytes = new byte[fieldSizeTotal];
            string ret = SubElementId().ToString();
            ret = ret + " " + fieldSizeTotal.ToString("X4");
            CopyToByteArray(bytes, 0, fieldSizeTotal);
            for (int i = 0; i < fieldSizeTotal; i ++) {
                ret = ret + bytes[i].ToString("X2");
            }
            
            return ret;
        }

        /// <summary>
        /// Writes this element's payload into dest from start and returns the number of bytes it
        /// accounts for. The caller must provide at least FieldSize() bytes from start.
        /// </summary>
        public abstract int CopyToByteArray(byte[] dest, int start, int maxLen);
        public virtual byte FieldSize() {
            return _fieldSize;
        }
        public abstract byte SubElementId();
        [return: MarshalAs(UnmanagedType.U1)]
        protected abstract bool InitObjectFromByteArray(byte[] source, int start, int len);
        protected abstract void Reset();

        public DCWFDInfoSubElement(int fieldSize) {
            _fieldSize = (byte)fieldSize;
        }
        /// <summary>
        /// Index 0 selects the most significant byte and 3 the least; any other index yields 0. For
        /// example, 0x11223344 with ind 1 gives 0x22.
        /// </summary>
        protected static byte GetByte(uint v, int ind) {
            byte b;
            if (ind == 3) {
                b = (byte)(v % 0x100);
            } else if (ind == 2) {
                v = (v >> 8);
                b = (byte)(v % 0x100);
            } else if (ind == 1) {
                v = (v >> 16);
                b = (byte)(v % 0x100);
            } else if (ind == 0) {
                v = (v >> 24);
                b = (byte)(v % 0x100);
            } else {
                b = 0;
            }
            return b;
        }
        /// <summary>
        /// Index 0 selects the high byte and 1 the low byte, so 554 (0x022A) gives 0x02 and then
        /// 0x2A; any other index yields 0.
        /// </summary>
        protected static byte GetByte(ushort v, int ind) {
            byte b;
            if (ind == 0) {
                b = (byte)((v >> 8) & 0xFF);
            } else if (ind == 1) {
                b = (byte)((v) & 0xFF);
            } else {
                b = 0;
            }
            return b;
        }

        /// <summary>
        /// Fails and calls Reset when the buffer is null, start is at or past its end, start+len
        /// runs past its end, or len is below _fieldSize. For example, a 10-byte buffer with start
        /// 5 and len 6 fails because 11 &gt; 10.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool CheckBufferSize(byte[] displayIEs, int start, int len) {
            bool ret = false;
            if (displayIEs == null || displayIEs.Length <= start) {
                Reset();
                ret = false;
            } else if(displayIEs.Length < start + len || len < _fieldSize) {
                Reset();
                ret = false;
            } else
                ret = true;
            return ret;
        }
    }

    public class DCWFDDeviceInfo : DCWFDInfoSubElement {
        /// <summary>
        /// Bit masks within the 16-bit flag word. Bits 0x03 hold the display type, and bits not
        /// listed here are dropped on parse.
        /// </summary>
        private enum WFDInfoBitMaps { 
            CoupledSourceSupport = 0x04,
            CoupledSinkSupport = 0x08,
            AvailableForWFDSession = 0x10,
            WSDSupport = 0x40,
            PreferConnTDLS = 0x80,
            HDCPSupport = 0x100,
            SyncSupport = 0x200
        }

        public DCDisplayType type;
        public bool sessionAvailable;
        public bool supportWSD;
        public bool supportHDCP;
        public bool supportSync;
        public bool preferP2P;
        public bool coupledSinkByWFDSource;
        public bool coupledSinkByWFDSink;
        public int tcpPortNumber;
        public int maxAverageThroughput;

        /// <summary>
        /// Reads three big-endian 16-bit values in order: flags, port, throughput. For example,
        /// bytes 00 14 02 2A 01 C2 give flags 0x0014, port 554 and throughput 450. Any bytes past
        /// the first six are ignored.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len) {
            ushort wfdinfo = 0;

            if (!CheckBufferSize(displayIEs, start, len))
                return false;

            wfdinfo = displayIEs[start];
            start ++;
            wfdinfo <<= 8;
            wfdinfo |= displayIEs[start];
            start ++;

            tcpPortNumber = displayIEs[start];
            start ++;
            tcpPortNumber <<= 8;
            tcpPortNumber |= displayIEs[start];
            start ++;

            maxAverageThroughput = displayIEs[start];
            start ++;
            maxAverageThroughput <<= 8;
            maxAverageThroughput |= displayIEs[start];
            start ++;

            // The low two bits become the display type; the remaining flags are single bits.
            type = (DCDisplayType)(wfdinfo & 0x03);
            coupledSinkByWFDSource = (wfdinfo & (ushort)WFDInfoBitMaps.CoupledSourceSupport) != 0 ? true : false;
            coupledSinkByWFDSink = (wfdinfo & (ushort)WFDInfoBitMaps.CoupledSinkSupport) != 0 ? true : false;

            sessionAvailable = ((wfdinfo & (ushort)WFDInfoBitMaps.AvailableForWFDSession) != 0) ? true : false;
            supportWSD = ((wfdinfo & (ushort)WFDInfoBitMaps.WSDSupport) != 0) ? true : false;
            supportHDCP = ((wfdinfo & (ushort)WFDInfoBitMaps.HDCPSupport) != 0) ? true : false;
            supportSync = ((wfdinfo & (ushort)WFDInfoBitMaps.SyncSupport) != 0) ? true : false;

            // The sense is inverted: a clear 0x80 bit means preferP2P is true. GetWFDInformation
            // applies the same inversion when encoding.
            preferP2P = ((wfdinfo & (ushort)WFDInfoBitMaps.PreferConnTDLS) == 0) ? true : false;

            return true;
        }

        /// <summary>
        /// These defaults apply after the parameterless constructor and whenever CheckBufferSize
        /// rejects the input.
        /// </summary>
        protected override void Reset() {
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
        /// A failed parse is not reported to the caller; the object simply keeps the Reset
        /// defaults.
        /// </summary>
        public DCWFDDeviceInfo(byte[] source, int start, int len) : base(6) {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDDeviceInfo() : base(6) {
            Reset();
        }

        /// <summary>
        /// Writes six bytes in the same order InitObjectFromByteArray reads them, so encoding
        /// followed by parsing reproduces the fields, within 16-bit ranges.
        /// </summary>
        public override int CopyToByteArray(byte[] dest, int start, int maxLen) {
            ushort wfdinfo = GetWFDInformation();
            dest[start] = GetByte(wfdinfo, 0);
            start ++;
            dest[start] = GetByte(wfdinfo, 1);
            start ++;

            // Only the low 16 bits of the port are kept; for example, 70000 would be written as
            // 4464.
            ushort val = (ushort)tcpPortNumber;
            dest[start] = GetByte(val, 0);
            start ++;
            dest[start] = GetByte(val, 1);
            start ++;

            val = GetDeviceMaxThroughput();
            dest[start] = GetByte(val, 0);
            start ++;
            dest[start] = GetByte(val, 1);
            start ++;

            return _fieldSize;
        }

        public override byte SubElementId() {
            return (byte)DCWFDSubElementID.DCWFDDeviceInfo;
        }

        /// <summary>
        /// Rebuilds the flag word that the parser splits apart. For example, with type bits zero
        /// and only sessionAvailable and coupledSinkByWFDSource set, the result is 0x0014.
        /// </summary>
        public ushort GetWFDInformation() {
            ushort ret = 0;

            ret |= (ushort)type;
            if (coupledSinkByWFDSource)
                ret |= (ushort)WFDInfoBitMaps.CoupledSourceSupport;
            if (coupledSinkByWFDSink)
                ret |= (ushort)WFDInfoBitMaps.CoupledSinkSupport;
            if (sessionAvailable)
                ret |= (ushort)WFDInfoBitMaps.AvailableForWFDSession;
            if (supportWSD)
                ret |= (ushort)WFDInfoBitMaps.WSDSupport;
            if (!preferP2P)
                ret |= (ushort)WFDInfoBitMaps.PreferConnTDLS;
            if (supportHDCP)
                ret |= (ushort)WFDInfoBitMaps.HDCPSupport;
            if (supportSync)
                ret |= (ushort)WFDInfoBitMaps.SyncSupport;

            return ret;
        }
        /// <summary>
        /// Truncates to 16 bits in the same way as the port.
        /// </summary>
        public ushort GetDeviceMaxThroughput() {
            return (ushort)maxAverageThroughput;
        }
    }

    public class DCWFDAssociatedBSSID : DCWFDInfoSubElement {
        public PhysicalAddress associatedBSSID;

        /// <summary>
        /// Copies exactly six bytes from start into a new PhysicalAddress; bytes beyond six within
        /// len are ignored.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len) {
            int i;

            if (!CheckBufferSize(displayIEs, start, len))
                return false;

            byte[] bssid = new byte[6];
            for (i = 0; i < 6; i ++) {
                bssid[i] = displayIEs[start + i];
            }

            associatedBSSID = new PhysicalAddress(bssid);
            return true;
        }

        protected override void Reset() {
            associatedBSSID = PhysicalAddress.None;
        }

        public DCWFDAssociatedBSSID(byte[] source, int start, int len) : base(6) {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDAssociatedBSSID() : base(6) {
            Reset();
        }

        /// <summary>
        /// The address is written only when it has exactly six bytes. For any other length, such as
        /// PhysicalAddress.None, nothing is written, but the method still returns 6.
        /// </summary>
        public override int CopyToByteArray(byte[] dest, int start, int maxLen) {
            int i;
            byte[] bssid = associatedBSSID.GetAddressBytes();
            if (bssid.Length == 6) {
                for (i = 0; i < bssid.Length; i ++) {
                    dest[start] = bssid[i];
                    start ++;
                }
            }
            return _fieldSize;
        }

        public override byte SubElementId() {
            return (byte)DCWFDSubElementID.DCWFDAssociatedBSSID;
        }
    }

    public class DCWFDCoupledSinkInfo : DCWFDInfoSubElement {
        /// <summary>
        /// Bits of the single status byte that leads this subelement.
        /// </summary>
        private enum WFDSinkStatusBitMaps {
            Coupled = 0x01,
            TeardownCoupling = 0x02
        }
        public bool coupled;
        public bool teardownCoupling;
        public PhysicalAddress coupledDeviceAddress;

        /// <summary>
        /// The first byte is the status. The MAC address is read only when len is exactly 7; any
        /// other accepted len (1 or more) leaves the address as PhysicalAddress.None.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len) {
            int i;
            byte[] macAddress = null;
            byte status = 0;
            if (!CheckBufferSize(displayIEs, start, len))
                return false;

            status = displayIEs[start];
            start ++;

            coupled = ((status & (ushort)WFDSinkStatusBitMaps.Coupled) != 0) ? true : false;
            teardownCoupling = ((status & (ushort)WFDSinkStatusBitMaps.TeardownCoupling) != 0) ? true : false;

            if (len == 7) {
                macAddress = new byte[6];
                for (i = 0; i < 6; i ++) {
                    macAddress[i] = displayIEs[start];
                    start ++;
                }
                coupledDeviceAddress = new PhysicalAddress(macAddress);
            } else
                coupledDeviceAddress = PhysicalAddress.None;

            return true;
        }

        protected override void Reset() {
            coupled = false;
            teardownCoupling = false;
            coupledDeviceAddress = PhysicalAddress.None;
        }

        /// <summary>
        /// The minimum size is 1, so a payload holding only the status byte passes CheckBufferSize.
        /// </summary>
        public DCWFDCoupledSinkInfo(byte[] source, int start, int len) : base(1) {
             InitObjectFromByteArray(source, start, len);
        }

        public DCWFDCoupledSinkInfo() : base(1) {
            Reset();
        }

        /// <summary>
        /// Inverse of the status decoding in InitObjectFromByteArray; for example, coupled alone
        /// gives 0x01.
        /// </summary>
        public byte GetCoupledSinkStatus() {
            byte ret = 0;
            if (coupled)
                ret |= (byte)WFDSinkStatusBitMaps.Coupled;
            if (teardownCoupling)
                ret |= (byte)WFDSinkStatusBitMaps.TeardownCoupling;
            return ret;
        }

        /// <summary>
        /// Writes the status byte, then the six MAC bytes when an address is set. It returns 1 or
        /// 7, matching what FieldSize reports, so ToIEString's buffer fits.
        /// </summary>
        public override int CopyToByteArray(byte[] dest, int start, int maxLen) {
            byte[] macBytes = null;

            dest[start] = GetCoupledSinkStatus();
            start ++;

            if (coupledDeviceAddress != PhysicalAddress.None) {
                macBytes = coupledDeviceAddress.GetAddressBytes();
                if (macBytes.Length == 6) {
                    dest[start] = macBytes[0];
                    start ++;
                    dest[start] = macBytes[1];
                    start ++;
                    dest[start] = macBytes[2];
                    start ++;
                    dest[start] = macBytes[3];
                    start ++;
                    dest[start] = macBytes[4];
                    start ++;
                    dest[start] = macBytes[5];
                    start ++;
                    return _fieldSize + 6;
                }
            }
            return _fieldSize;
        }

        public override byte SubElementId() {
            return (byte)DCWFDSubElementID.DCWFDCoupledSinkInfo;
        }

        /// <summary>
        /// Reports 7 when a six-byte address is set and 1 otherwise. ToIEString and callers sizing
        /// buffers rely on this to match CopyToByteArray's output.
        /// </summary>
        public override byte FieldSize() {
            byte ret;
            if (coupledDeviceAddress != PhysicalAddress.None) {
                if (coupledDeviceAddress.GetAddressBytes().Length == 6) {
                    ret = (byte)(_fieldSize + 6);
                } else
                    ret = _fieldSize;
            } else
                ret = _fieldSize;

            return ret;
        }
    }
}
