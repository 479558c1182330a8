/*
 * Parses and builds the 13-byte 3D video formats sub-element. Its parts are a 32-bit 3D capability
 * bitmap, a native-resolution byte, profile and level bitmaps, a latency byte, a 16-bit minimum
 * slice size, a packed slice-encoding word and a frame-rate-control byte. InitObjectFromByteArray
 * walks the buffer from start one byte at a time and decodes each bit or bit range into a public
 * field through the private bitmap enums. CopyToByteArray rebuilds the same bytes from those
 * fields in the same order. The parameterless constructor starts from Reset's values, while the
 * buffer constructor fills the fields by parsing.
 */
using System;

namespace Pritebex.DCWiFiDisplay
{
    /// <summary>
    /// The public fields are the only state; parsing writes them and serializing reads them, so a
    /// caller can edit any field between the two.
    /// </summary>
    public class DCWFD3DVideoFormats : DCWFDInfoSubElement
    {
        //BYTE 1&2&3&4
        public bool D3Cap1920x540p540p24TopBottom;
        /// <summary>
        /// Each capability flag matches the enum member of the same name in
        /// D3VideoCapabilityBitMaps, covering bits 0 to 14 of the 32-bit word in bytes 1 to 4; bits
        /// 15 to 31 have no field.
        /// </summary>
        public bool D3Cap1280x360p360p60TopBottom;
        public bool D3Cap1280x360p360p50TopBottom;
        public bool D3Cap1920x1080p24x2FrameSeq;
        public bool D3Cap1280x720p60x2FrameSeq;
        public bool D3Cap1280x720p30x2FrameSeq;
        public bool D3Cap1280x720p50x2FrameSeq;
        public bool D3Cap1280x720p25x2FrameSeq;
        public bool D3Cap1920x1080p45p1080p24FrameParking;
        public bool D3Cap1280x720p30p720p60FrameParking;
        public bool D3Cap1280x720p30p720p30FrameParking;
        public bool D3Cap1280x720p30p720p50FrameParking;
        public bool D3Cap1280x720p30p720p25FrameParking;
        public bool D3Cap960p960x1080i60SideBySide;
        public bool D3Cap960p960x1080i50SideBySide;

        //BYTE 5
        public NativeResolutionRefreshRateIndexes nativeResolutionRefreshRateIndex;
        /// <summary>
        /// Bits 3 to 7 of byte 5, so 0 to 31 after parsing; nativeResolutionRefreshRateIndex above
        /// comes from bits 0 and 1 of the same byte.
        /// </summary>
        public int nativeResolutionModeIndex;

        //BYTE 6
        public bool profileCBP;
        /// <summary>
        /// profileCBP and profileCHP are bits 0 and 1 of byte 6.
        /// </summary>
        public bool profileCHP;

        //BYTE 7
        public bool LevelsH264L3_1;
        /// <summary>
        /// The level flags are bits 0 to 4 of byte 7, from LevelsH264L3_1 at bit 0 up to
        /// LevelsH264L4_2 at bit 4.
        /// </summary>
        public bool LevelsH264L3_2;
        public bool LevelsH264L4;
        public bool LevelsH264L4_1;
        public bool LevelsH264L4_2;

        //BYTE 8
        public int latencyField;

        //BYTE 9&10
        public int minSliceSizeField;

        //BYTE 11&12
        public int sliceEncodingParAllowedNumberSlicesPerPictureMinus1;
        /// <summary>
        /// Bits 10 to 12 of the 16-bit word in bytes 11 and 12, so 0 to 7; the field above is bits
        /// 0 to 9 of that word, 0 to 1023.
        /// </summary>
        public int sliceEncodingParRatioOfMaxMinSliceSize;

        //BYTE 13
        public bool videoFrameRateControlSupported;
        /// <summary>
        /// Bits 1 to 3 of byte 13, so 0 to 7; the flags on either side are bit 0 and bit 4.
        /// </summary>
        public int videoFrameRateControlAllowedTimeInterval;
        public bool videoFrameRateControlChangeSupported;

        /// <summary>
        /// Single-bit masks for the capability word; each value is the bit that the same-named
        /// field reads and writes.
        /// </summary>
        private enum D3VideoCapabilityBitMaps
        {
            D3Cap1920x540p540p24TopBottom = 0x00000001,
            D3Cap1280x360p360p60TopBottom = 0x00000002,
            D3Cap1280x360p360p50TopBottom = 0x00000004,
            D3Cap1920x1080p24x2FrameSeq = 0x00000008,
            D3Cap1280x720p60x2FrameSeq = 0x00000010,
            D3Cap1280x720p30x2FrameSeq = 0x00000020,
            D3Cap1280x720p50x2FrameSeq = 0x00000040,
            D3Cap1280x720p25x2FrameSeq = 0x00000080,
            D3Cap1920x1080p45p1080p24FrameParking = 0x00000100,
            D3Cap1280x720p30p720p60FrameParking = 0x00000200,
            D3Cap1280x720p30p720p30FrameParking = 0x00000400,
            D3Cap1280x720p30p720p50FrameParking = 0x00000800,
            D3Cap1280x720p30p720p25FrameParking = 0x00001000,
            D3Cap960p960x1080i60SideBySide = 0x00002000,
            D3Cap960p960x1080i50SideBySide = 0x00004000,
        };

        private enum ProfileBitMaps
        {
            ProfileCBP = 0x01,
            ProfileCHP = 0x02,
        };

        private enum LevelBitMaps
        {
            Level3_1 = 0x01,
            Level3_2 = 0x02,
            Level4 = 0x04,
            Level4_1 = 0x08,
            Level4_2 = 0x10,
        };

        /// <summary>
        /// Masks for the packed word in bytes 11 and 12; for 0x0C05 the first mask gives 5 and the
        /// second gives 0x0C00, which is 3 after shifting right by 10.
        /// </summary>
        private enum SliceEncodingBitMaps
        {
            MaxSlicesPerPicture = 0x03FF,//Field bit[0:9]
            RatioMaxMin = 0x1C00,// Field bit [10:12]
        };

        /// <summary>
        /// Masks for byte 13; the middle mask spans three bits, so its value is shifted by one when
        /// read and written.
        /// </summary>
        private enum VideoFrameControlBitMaps
        {
            VideoFrameSupport = 0x01,
            AllowedTimeInterval = 0x0E,
            SupportFrameRateChange = 0x10,
        };

        /// <summary>
        /// Reads exactly 13 bytes from start. When CheckBufferSize rejects the buffer, it returns
        /// false and leaves every field untouched. start is a local copy, so the caller's index
        /// does not move.
        /// </summary>
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            UInt32 value32 = 0;
            byte value8 = 0;
            UInt16 value16 = 0;

            //BYTE1-BYTE4
            value32 = (UInt32)displayIEs[start++];
            // Each shift moves the bytes read so far up by eight, so the first byte lands in bits
            // 24 to 31 and the fourth in bits 0 to 7. For example, 00 00 40 01 gives 0x00004001,
            // which sets D3Cap1920x540p540p24TopBottom and D3Cap960p960x1080i50SideBySide.
            value32 <<= 8;
            value32 |= (UInt32)displayIEs[start++];
            value32 <<= 8;
            value32 |= (UInt32)displayIEs[start++];
            value32 <<= 8;
            value32 |= (UInt32)displayIEs[start++];

            // Each flag is true when its bit is set; bits above 0x4000 are read but have no field
            // and are lost.
            this.D3Cap1920x540p540p24TopBottom = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1920x540p540p24TopBottom) != 0);
            this.D3Cap1280x360p360p60TopBottom = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x360p360p60TopBottom) != 0);
            this.D3Cap1280x360p360p50TopBottom = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x360p360p50TopBottom) != 0);
            this.D3Cap1920x1080p24x2FrameSeq = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1920x1080p24x2FrameSeq) != 0);
            this.D3Cap1280x720p60x2FrameSeq = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p60x2FrameSeq) != 0);
            this.D3Cap1280x720p30x2FrameSeq = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30x2FrameSeq) != 0);
            this.D3Cap1280x720p50x2FrameSeq = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p50x2FrameSeq) != 0);
            this.D3Cap1280x720p25x2FrameSeq = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p25x2FrameSeq) != 0);
            this.D3Cap1920x1080p45p1080p24FrameParking = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1920x1080p45p1080p24FrameParking) != 0);
            this.D3Cap1280x720p30p720p60FrameParking = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p60FrameParking) != 0);
            this.D3Cap1280x720p30p720p30FrameParking = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p30FrameParking) != 0);
            this.D3Cap1280x720p30p720p50FrameParking = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p50FrameParking) != 0);
            this.D3Cap1280x720p30p720p25FrameParking = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p25FrameParking) != 0);
            this.D3Cap960p960x1080i60SideBySide = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap960p960x1080i60SideBySide) != 0);
            this.D3Cap960p960x1080i50SideBySide = ((value32 & (UInt32)D3VideoCapabilityBitMaps.D3Cap960p960x1080i50SideBySide) != 0);

            //BYTE5
            value8 = displayIEs[start++];
            // The top five bits give the mode index; for 0x29, 0x29 >> 3 is 5 and bit 0 is set, so
            // the result is mode 5 with IndexToVESA.
            this.nativeResolutionModeIndex = value8 >> 3;
            // Bit 0 is tested first, so it wins when bits 0 and 1 are both set; bit 2 is never
            // looked at.
            if ((value8 & 0x01) == 0x01)
            {
                this.nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToVESA;
            }
            else if ((value8 & 0x02) == 0x02)
            {
                this.nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToHH;
            }
            else
            {
                // With neither bit set the table is IndexToCEA, so an all-zero byte gives CEA and
                // mode 0.
                this.nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToCEA;
            }

            //BYTE6
            value8 = displayIEs[start++];
            this.profileCBP = ((value8 & (byte)ProfileBitMaps.ProfileCBP) != 0);
            this.profileCHP = ((value8 & (byte)ProfileBitMaps.ProfileCHP) != 0);

            //BYTE7
            value8 = displayIEs[start++];
            this.LevelsH264L3_1 = ((value8 & (byte)LevelBitMaps.Level3_1) != 0);
            this.LevelsH264L3_2 = ((value8 & (byte)LevelBitMaps.Level3_2) != 0);
            this.LevelsH264L4 = ((value8 & (byte)LevelBitMaps.Level4) != 0);
            this.LevelsH264L4_1 = ((value8 & (byte)LevelBitMaps.Level4_1) != 0);
            this.LevelsH264L4_2 = ((value8 & (byte)LevelBitMaps.Level4_2) != 0);

            //BYTE8
            value8 = displayIEs[start++];
            this.latencyField = value8;

            //BYTE9-BYTE10
            value16 = displayIEs[start++];
            // Big-endian again: the first byte becomes the high eight bits, so minSliceSizeField
            // ranges 0 to 65535.
            value16 <<= 8;
            value16 |= (ushort)displayIEs[start++];

            this.minSliceSizeField = value16;

            //BYTE11-BYTE12
            value16 = displayIEs[start++];
            value16 <<= 8;
            value16 |= (ushort)displayIEs[start++];
            // Both parts come from the same word; the ratio is masked before shifting so the slice
            // bits cannot leak into it.
            this.sliceEncodingParAllowedNumberSlicesPerPictureMinus1 = value16 & (ushort)SliceEncodingBitMaps.MaxSlicesPerPicture;
            this.sliceEncodingParRatioOfMaxMinSliceSize = (value16 & (ushort)SliceEncodingBitMaps.RatioMaxMin) >> 10;

            //BYTE13
            value8 = displayIEs[start++];
            this.videoFrameRateControlSupported = ((value8 & (byte)VideoFrameControlBitMaps.VideoFrameSupport) != 0);
            // For 0x15, bit 0 gives supported, (0x15 & 0x0E) >> 1 gives interval 2, and bit 4
            // gives change supported.
            this.videoFrameRateControlAllowedTimeInterval = (value8 & (byte)VideoFrameControlBitMaps.AllowedTimeInterval) >>1;
            this.videoFrameRateControlChangeSupported = ((value8 & (byte)VideoFrameControlBitMaps.SupportFrameRateChange) != 0);

            // No range or consistency check is done on the decoded values.
            return true;
        }

        /// <summary>
        /// Sets the same values an all-zero 13-byte buffer would parse to: every flag false, every
        /// number 0 and the table IndexToCEA.
        /// </summary>
        protected override void Reset()
        {
            this.D3Cap1280x360p360p50TopBottom = false;
            this.D3Cap1280x360p360p60TopBottom = false;
            this.D3Cap1280x720p25x2FrameSeq = false;
            this.D3Cap1280x720p30p720p25FrameParking = false;
            this.D3Cap1280x720p30p720p30FrameParking = false;
            this.D3Cap1280x720p30p720p50FrameParking = false;
            this.D3Cap1280x720p30p720p60FrameParking = false;
            this.D3Cap1280x720p30x2FrameSeq = false;
            this.D3Cap1280x720p50x2FrameSeq = false;
            this.D3Cap1280x720p60x2FrameSeq = false;
            this.D3Cap1920x1080p24x2FrameSeq = false;
            this.D3Cap1920x1080p45p1080p24FrameParking = false;
            this.D3Cap1920x540p540p24TopBottom = false;
            this.D3Cap960p960x1080i50SideBySide = false;
            this.D3Cap960p960x1080i60SideBySide = false;
            this.LevelsH264L3_1 = false;
            this.LevelsH264L3_2 = false;
            this.LevelsH264L4 = false;
            this.LevelsH264L4_1 = false;
            this.LevelsH264L4_2 = false;
            this.nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToCEA;
            this.nativeResolutionModeIndex = 0;
            this.profileCBP = false;
            this.profileCHP = false;
            this.latencyField = 0;
            this.minSliceSizeField = 0;
            this.sliceEncodingParAllowedNumberSlicesPerPictureMinus1 = 0;
            this.sliceEncodingParRatioOfMaxMinSliceSize = 0;
            this.videoFrameRateControlSupported = false;
            this.videoFrameRateControlAllowedTimeInterval = 0;
            this.videoFrameRateControlChangeSupported=false;
        }

        /// <summary>
        /// The parse result is discarded; if the size check fails, the fields keep C# defaults
        /// instead of passing through Reset. 13 matches the bytes read and written here.
        /// </summary>
        public DCWFD3DVideoFormats(byte[] source, int start, int len)
            : base(13)
        {
            InitObjectFromByteArray(source, start, len);
        }

        /// <summary>
        /// Starts from Reset's values, so serializing right away writes 13 zero bytes.
        /// </summary>
        public DCWFD3DVideoFormats()
            : base(13)
        {
            Reset();
        }

        /// <summary>
        /// Writes 13 bytes from start in the parse order. dest must have room for all of them, or
        /// the indexing throws IndexOutOfRangeException.
        /// </summary>
        public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            UInt32 value32 = 0;
            byte value8 = 0;
            UInt16 value16 = 0;

            //BYTE1-BYTE4

            //Start Building Video Capacity
            if (this.D3Cap1920x540p540p24TopBottom)
            {
                // Each set flag ORs in its own bit; flags that are false leave their bit at the
                // zero value32 started with.
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1920x540p540p24TopBottom;
            }
            if (this.D3Cap1280x360p360p60TopBottom)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x360p360p60TopBottom;
            }
            if (this.D3Cap1280x360p360p50TopBottom)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x360p360p50TopBottom;
            }
            if (this.D3Cap1920x1080p24x2FrameSeq)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1920x1080p24x2FrameSeq;
            }
            if (this.D3Cap1280x720p60x2FrameSeq)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p60x2FrameSeq;
            }
            if (this.D3Cap1280x720p30x2FrameSeq)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30x2FrameSeq;
            }
            if (this.D3Cap1280x720p50x2FrameSeq)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p50x2FrameSeq;
            }
            if (this.D3Cap1280x720p25x2FrameSeq)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p25x2FrameSeq;
            }
            if (this.D3Cap1920x1080p45p1080p24FrameParking)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1920x1080p45p1080p24FrameParking;
            }
            if (this.D3Cap1280x720p30p720p60FrameParking)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p60FrameParking;
            }
            if (this.D3Cap1280x720p30p720p30FrameParking)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p30FrameParking;
            }
            if (this.D3Cap1280x720p30p720p50FrameParking)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p50FrameParking;
            }
            if (this.D3Cap1280x720p30p720p25FrameParking)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p25FrameParking;
            }
            if (this.D3Cap960p960x1080i60SideBySide)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap960p960x1080i60SideBySide;
            }
            if (this.D3Cap960p960x1080i50SideBySide)
            {
                value32 |= (UInt32)D3VideoCapabilityBitMaps.D3Cap960p960x1080i50SideBySide;
            }

            // The four capability bytes are taken with GetByte at byte indexes 0 to 3 in turn; the
            // parser treats the first buffer byte as the top eight bits.
            dest[start++] = GetByte(value32, 0);
            dest[start++] = GetByte(value32, 1);
            dest[start++] = GetByte(value32, 2);
            dest[start++] = GetByte(value32, 3);

            //BYTE5
            if (this.nativeResolutionRefreshRateIndex == NativeResolutionRefreshRateIndexes.IndexToVESA)
            {
                // Mirrors the parse: VESA writes bit 0, HH writes bit 1, and CEA writes neither.
                value8 = 0x01;
            }
            else if (this.nativeResolutionRefreshRateIndex == NativeResolutionRefreshRateIndexes.IndexToHH)
            {
                value8 = 0x02;
            }
            else
            {
                value8 = 0x00;
            }
            // The mode index goes into bits 3 to 7. The byte cast keeps only the low eight bits,
            // so a mode above 31 is cut: 33 << 3 is 264, which becomes 8 and parses back as mode
            // 1.
            dest[start++] = (byte)(value8 | (this.nativeResolutionModeIndex << 3));

            //BYTE6
            value8 = 0;
            if (this.profileCBP)
            {
                value8 |= (byte)ProfileBitMaps.ProfileCBP;
            }
            if (this.profileCHP)
            {
                value8 |= (byte)ProfileBitMaps.ProfileCHP;
            }
            // Only bits 0 and 1 can be set here; the other six bits of byte 6 are always written
            // as zero.
            dest[start++] = value8;

            //BYTE7
            value8 = 0;
            if (this.LevelsH264L3_1)
            {
                value8 |= (byte)LevelBitMaps.Level3_1;
            }
            if (this.LevelsH264L3_2)
            {
                value8 |= (byte)LevelBitMaps.Level3_2;
            }
            if (this.LevelsH264L4)
            {
                value8 |= (byte)LevelBitMaps.Level4;
            }
            if (this.LevelsH264L4_1)
            {
                value8 |= (byte)LevelBitMaps.Level4_1;
            }
            if (this.LevelsH264L4_2)
            {
                value8 |= (byte)LevelBitMaps.Level4_2;
            }
            // Bits 5 to 7 of byte 7 are always zero, since only five level flags exist.
            dest[start++] = value8;

            //BYTE8
            dest[start++] = (byte)this.latencyField;

            //BYTE9-10
            dest[start++] = GetByte((UInt16)this.minSliceSizeField, 0);
            // The (UInt16) cast drops any bits above 16 in the default unchecked context, and the
            // word's two bytes come from GetByte indexes 0 and 1.
            dest[start++] = GetByte((UInt16)this.minSliceSizeField, 1);

            //BYTE11-12
            UInt16 tempvalue;
            value16 = 0;
            // The ratio is shifted into bits 10 to 12 here and masked two lines below; a ratio of
            // 9 gives 0x2400, which the mask cuts to 0x0400, so it reads back as 1.
            tempvalue = (UInt16)((UInt16)this.sliceEncodingParRatioOfMaxMinSliceSize << 10);

            // The slice count is masked to 10 bits, so 1030 is written as 6.
            value16 |= (UInt16)((UInt16)(this.sliceEncodingParAllowedNumberSlicesPerPictureMinus1) & (UInt16)SliceEncodingBitMaps.MaxSlicesPerPicture);
            value16 |= (UInt16)((UInt16)(tempvalue) & (UInt16)SliceEncodingBitMaps.RatioMaxMin);
            dest[start++] = GetByte(value16, 0);
            dest[start++] = GetByte(value16, 1);

            // Byte 13 is rebuilt from the two flags and the interval.
            value8 = 0;
            if (this.videoFrameRateControlSupported)
            {
                value8 |=(byte)VideoFrameControlBitMaps.VideoFrameSupport;
            }
            // The interval is shifted into bits 1 to 3 and masked, so only 0 to 7 survive and it
            // cannot disturb bit 0 or bit 4.
            value8 |= (byte)((byte)(this.videoFrameRateControlAllowedTimeInterval<<1)&(byte)VideoFrameControlBitMaps.AllowedTimeInterval);
            if (this.videoFrameRateControlChangeSupported)
            {
                value8 |= (byte)VideoFrameControlBitMaps.SupportFrameRateChange;
            }
            dest[start++] = value8;

            // Returns _fieldSize from the base class as the length; the code above writes exactly
            // 13 bytes.
            return this._fieldSize;
        }

        /// <summary>
        /// Gives the sub-element identifier byte, taken from the DCWFDSubElementID member for 3D
        /// video formats.
        /// </summary>
        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFD3DVideoFormats;
        }
    }
}
