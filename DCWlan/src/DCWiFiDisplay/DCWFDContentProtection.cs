/*
 * Parses and builds the one-byte content protection sub-element, whose bits 0 and 1 become the two
 * HDCP flags through ContentProtectionBitMaps; the other six bits are ignored when read and
 * written as zero.
 */
using System;

namespace Pritebex.DCWiFiDisplay
{
    public class DCWFDContentProtection : DCWFDInfoSubElement
    {
        /// <summary>
        /// Bit 0 of the single byte sets the first flag and bit 1 sets the second; both can be true
        /// at once.
        /// </summary>
        public Boolean contentProtectionHDCP20Supported;
        public Boolean contentProtectionHDCP21Supported;

        private enum ContentProtectionBitMaps
        {
            ContentProtectionHDCP20Supported = 0x01,
            ContentProtectionHDCP21Supported = 0x02,
        };

        /// <summary>
        /// Reads one byte at start, after CheckBufferSize; on failure it returns false and leaves
        /// both flags unchanged.
        /// </summary>
        protected override Boolean InitObjectFromByteArray(Byte[] displayIEs, Int32 start, Int32 len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            byte value = 0;

            value = displayIEs[start++];
            if((value & (byte)ContentProtectionBitMaps.ContentProtectionHDCP20Supported) != 0)
            {
                this.contentProtectionHDCP20Supported = true;
            }
            else
            {
                this.contentProtectionHDCP20Supported = false;
            }

            if ((value & (byte)ContentProtectionBitMaps.ContentProtectionHDCP21Supported) != 0)
            {
                this.contentProtectionHDCP21Supported = true;
            }
            else
            {
                this.contentProtectionHDCP21Supported = false;
            }
            return true;
        }

        protected override void Reset()
        {
            this.contentProtectionHDCP20Supported = false;
            this.contentProtectionHDCP21Supported = false;
        }

        /// <summary>
        /// The parse result is discarded, so both flags stay false if the size check fails.
        /// </summary>
        public DCWFDContentProtection(Byte[] source, Int32 start, Int32 len)
            : base(1)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDContentProtection()
            : base(1)
        {
            Reset();
        }

        /// <summary>
        /// Writes one byte at start, so dest needs room for it. The result round-trips through
        /// InitObjectFromByteArray to the same two flags.
        /// </summary>
        public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            byte value = 0;

            if (this.contentProtectionHDCP20Supported)
            {
                value |= (byte) ContentProtectionBitMaps.ContentProtectionHDCP20Supported;
            }

            if (this.contentProtectionHDCP21Supported)
            {
                value |=(byte) ContentProtectionBitMaps.ContentProtectionHDCP21Supported;
            }
            dest[start++] = value;

            return _fieldSize;
        }

        /// <summary>
        /// Gives the content protection identifier from DCWFDSubElementID as a byte.
        /// </summary>
        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDContentProtection;
        }
    }
}
