/*
 * Parses and builds the 15-byte audio formats sub-element, made of three blocks in the order LPCM,
 * ACC and AC3. Each block is a 32-bit mode bitmap followed by a one-byte decoder latency.
 * InitObjectFromByteArray reads the blocks in sequence, turning mode bits into Boolean fields and
 * each latency byte into an Int32 of 0 to 255. CopyToByteArray writes the blocks back in the same
 * layout and returns the field size. Reset zeroes everything and is what the parameterless
 * constructor uses.
 */
using System;

namespace Pritebex.DCWiFiDisplay
{
    public class DCWFDAudioFormats : DCWFDInfoSubElement
    {
        //BYTE1-BYTE4
        public Boolean LPCMModesSupport2ChannelLPCMAudio;
        /// <summary>
        /// The LPCM flags are bits 0 and 1 of the bitmap in bytes 1 to 4.
        /// </summary>
        public Boolean LPCMModesSupportOtherAudioFormat;

        //BYTE5
        public Int32 LPCMDecoderLatency;

        //BYTE6-BYTE9
        public Boolean ACCModesSupport2Channel;
        /// <summary>
        /// The ACC flags are bits 0 to 3 of the bitmap in bytes 6 to 9.
        /// </summary>
        public Boolean ACCModesSupport4Channel;
        public Boolean ACCModesSupport6Channel;
        public Boolean ACCModesSupport8Channel;

        //BYTE10
        public Int32 ACCDecoderLatency;

        //BYTE11-BYTE14
        public Boolean AC3ModesSupport2Channel;
        /// <summary>
        /// The AC3 flags are bits 0 to 2 of the bitmap in bytes 11 to 14.
        /// </summary>
        public Boolean AC3ModesSupport4Channel;
        public Boolean AC3ModesSupport6Channel;

        //BYTE15
        public Int32 AC3DecoderLatency;

        //speaker channel availability bit map
        private enum LPCMModesBitMaps
        {
            LPCMModesSupport2ChannelLPCMAudio = 0x00000001,
            LPCMModesSupportOtherAudioFormat  = 0x00000002,
        };

        //speaker channel availability bit map
        private enum ACCModesBitMaps
        {
            ACCModesSupport2Channel = 0x00000001,
            ACCModesSupport4Channel = 0x00000002,
            ACCModesSupport6Channel = 0x00000004,
            ACCModesSupport8Channel = 0x00000008,
        };

        //speaker channel availability bit map
        private enum AC3ModesBitMaps
        {
            AC3ModesSupport2Channel = 0x00000001,
            AC3ModesSupport4Channel = 0x00000002,
            AC3ModesSupport6Channel = 0x00000004,
        };

        /// <summary>
        /// Reads exactly 15 bytes from start. It returns false and changes nothing when
        /// CheckBufferSize rejects the buffer.
        /// </summary>
        protected override Boolean InitObjectFromByteArray(Byte[] displayIEs, Int32 start, Int32 len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            UInt32 value = 0;

            //BYTE1-BYTE4
            value = (UInt32)displayIEs[start++];
            // The first byte becomes the top eight bits; only bits 0 and 1 are kept, and the rest
            // of the word is ignored.
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            this.LPCMModesSupport2ChannelLPCMAudio = ((value & (UInt32)LPCMModesBitMaps.LPCMModesSupport2ChannelLPCMAudio) != 0);
            this.LPCMModesSupportOtherAudioFormat = ((value & (UInt32)LPCMModesBitMaps.LPCMModesSupportOtherAudioFormat) != 0);

            //BYTE5
            this.LPCMDecoderLatency = displayIEs[start++];

            //BYTE6-BYTE9
            value = (UInt32)displayIEs[start++];
            // The ACC bitmap starts at offset 5, right after the LPCM latency byte, and is
            // assembled the same big-endian way.
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            this.ACCModesSupport2Channel = ((value & (UInt32)ACCModesBitMaps.ACCModesSupport2Channel) != 0);
            this.ACCModesSupport4Channel = ((value & (UInt32)ACCModesBitMaps.ACCModesSupport4Channel) != 0);
            this.ACCModesSupport6Channel = ((value & (UInt32)ACCModesBitMaps.ACCModesSupport6Channel) != 0);
            this.ACCModesSupport8Channel = ((value & (UInt32)ACCModesBitMaps.ACCModesSupport8Channel) != 0);

            //BYTE10
            this.ACCDecoderLatency = displayIEs[start++];

            //BYTE11-BYTE14
            value = (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            value <<= 8;
            value |= (UInt32)displayIEs[start++];
            this.AC3ModesSupport2Channel = ((value & (UInt32)AC3ModesBitMaps.AC3ModesSupport2Channel) != 0);
            this.AC3ModesSupport4Channel = ((value & (UInt32)AC3ModesBitMaps.AC3ModesSupport4Channel) != 0);
            this.AC3ModesSupport6Channel = ((value & (UInt32)AC3ModesBitMaps.AC3ModesSupport6Channel) != 0);

            //BYTE15
            this.AC3DecoderLatency = displayIEs[start++];
            // No check is made that latencies or mode combinations make sense.
            return true;
        }

        /// <summary>
        /// Clears every flag and latency, matching what an all-zero 15-byte buffer would parse to.
        /// </summary>
        protected override void Reset()
        {
            this.ACCModesSupport2Channel = false;
            this.ACCModesSupport4Channel = false;
            this.ACCModesSupport6Channel = false;
            this.ACCModesSupport8Channel = false;
            this.AC3ModesSupport2Channel = false;
            this.AC3ModesSupport4Channel = false;
            this.AC3ModesSupport6Channel = false;
            this.LPCMModesSupport2ChannelLPCMAudio = false;
            this.LPCMModesSupportOtherAudioFormat = false;
            this.LPCMDecoderLatency = 0;
            this.ACCDecoderLatency = 0;
            this.AC3DecoderLatency = 0;
        }

        /// <summary>
        /// The parse result is ignored, so a rejected buffer leaves the fields at C# defaults; 15
        /// matches the bytes handled here.
        /// </summary>
        public DCWFDAudioFormats(Byte[] source, Int32 start, Int32 len)
            : base(15)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDAudioFormats()
            : base(15)
        {
            Reset();
        }

        /// <summary>
        /// Writes 15 bytes from start, so dest must have room for them. Latencies are cast to byte,
        /// which keeps only their low eight bits.
        /// </summary>
        public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            UInt32 value = 0;
            //BYTE1-BYTE4
            if (this.LPCMModesSupport2ChannelLPCMAudio)
            {
                value |= (UInt32)LPCMModesBitMaps.LPCMModesSupport2ChannelLPCMAudio;
            }
            if (this.LPCMModesSupportOtherAudioFormat)
            {
                value |= (UInt32)LPCMModesBitMaps.LPCMModesSupportOtherAudioFormat;
            }
            // The 32-bit bitmap is split with GetByte indexes 0 to 3, in the same position order
            // the parser reads.
            dest[start++] = GetByte(value, 0);
            dest[start++] = GetByte(value, 1);
            dest[start++] = GetByte(value, 2);
            dest[start++] = GetByte(value, 3);

            //BYTE5
            dest[start++] = (byte)this.LPCMDecoderLatency;

            //BYTE6-9
            value = 0;
            // value was cleared just above; without that, the LPCM bits would be written again
            // into the ACC bitmap.
            if (this.ACCModesSupport2Channel)
            {
                value |= (UInt32)ACCModesBitMaps.ACCModesSupport2Channel;
            }
            if (this.ACCModesSupport4Channel)
            {
                value |= (UInt32)ACCModesBitMaps.ACCModesSupport4Channel;
            }
            if (this.ACCModesSupport6Channel)
            {
                value |= (UInt32)ACCModesBitMaps.ACCModesSupport6Channel;
            }
            if (this.ACCModesSupport8Channel)
            {
                value |= (UInt32)ACCModesBitMaps.ACCModesSupport8Channel;
            }
            dest[start++] = GetByte(value, 0);
            dest[start++] = GetByte(value, 1);
            dest[start++] = GetByte(value, 2);
            dest[start++] = GetByte(value, 3);

            //BYTE10
            dest[start++] = (byte)this.ACCDecoderLatency;

            //BYTE11-14
            value = 0;
            if (this.AC3ModesSupport2Channel)
            {
                value |= (UInt32)AC3ModesBitMaps.AC3ModesSupport2Channel;
            }
            if (this.AC3ModesSupport4Channel)
            {
                value |= (UInt32)AC3ModesBitMaps.AC3ModesSupport4Channel;
            }
            if (this.AC3ModesSupport6Channel)
            {
                value |= (UInt32)AC3ModesBitMaps.AC3ModesSupport6Channel;
            }
            dest[start++] = GetByte(value, 0);
            dest[start++] = GetByte(value, 1);
            dest[start++] = GetByte(value, 2);
            dest[start++] = GetByte(value, 3);

            //BYTE15
            dest[start++] = (byte)this.AC3DecoderLatency;

            // Returns _fieldSize as the length; 15 bytes are written above.
            return this._fieldSize;
        }

        /// <summary>
        /// Gives the audio formats identifier from DCWFDSubElementID as a byte.
        /// </summary>
        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDAudioFormats;
        }
    }
}
