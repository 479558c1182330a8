/*
 * Parses and builds the five-byte local IP address sub-element: a version byte followed by four
 * IPv4 address bytes, held as an Int32 and a System.Net.IPAddress. Parsing builds the IPAddress
 * from the four bytes, and writing takes the address bytes back from it, writing four zeros when
 * the address is not four bytes long.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;

namespace Pritebex.DCWiFiDisplay
{
    public class DCWFDLocalIPAddress : DCWFDInfoSubElement
    {
        /// <summary>
        /// Stored from one byte, so it is 0 to 255 after parsing; writing casts it back to byte.
        /// </summary>
        public Int32 Version;
        public IPAddress ipAddress;

        /// <summary>
        /// Reads five bytes from start: the version, then the address in buffer order.
        /// </summary>
        protected override Boolean InitObjectFromByteArray(Byte[] displayIEs, Int32 start, Int32 len)
        {
            Byte[] v4local = null;

            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            this.Version = displayIEs[start++];

            // The address bytes are copied into their own array because the IPAddress constructor
            // takes a whole array, and a four-byte array yields an IPv4 address.
            v4local = new byte[4];
            v4local[0] = displayIEs[start++];
            v4local[1] = displayIEs[start++];
            v4local[2] = displayIEs[start++];
            v4local[3] = displayIEs[start++];

            // If construction throws, the error is only written to the debug output, ipAddress
            // keeps its previous value and the method still returns true.
            try
            {
                this.ipAddress = new IPAddress(v4local);
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error when parsing LocalIPAddress:" + e.Message);
            }
            return true;
        }

        protected override void Reset()
        {
            this.Version = 1;
            this.ipAddress = IPAddress.None;
        }

        /// <summary>
        /// 5 matches the version byte plus four address bytes; the parse result is not used.
        /// </summary>
        public DCWFDLocalIPAddress(Byte[] source, Int32 start, Int32 len)
            : base(5)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDLocalIPAddress()
            : base(5)
        {
            Reset();
        }

        /// <summary>
        /// Writes five bytes from start, so dest must have room for them.
        /// </summary>
        public override Int32 CopyToByteArray(Byte[] dest, Int32 start, Int32 maxLen)
        {
            Byte[] value = null;
            dest[start++] = (byte)this.Version;

            value = this.ipAddress.GetAddressBytes();
            // An IPv6 address gives 16 bytes, which do not fit this field, so four zero bytes are
            // written instead.
            if (value.Length == 4)
            {
                dest[start++] = value[0];
                dest[start++] = value[1];
                dest[start++] = value[2];
                dest[start++] = value[3];

            }
            else
            {
                dest[start++] = 0x00;
                dest[start++] = 0x00;
                dest[start++] = 0x00;
                dest[start++] = 0x00;
            }
  
            return this._fieldSize;
        }

        /// <summary>
        /// Gives the local IP address identifier from DCWFDSubElementID as a byte.
        /// </summary>
        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDLocalIPAddress;
        }
    }
}
