using System;
using Pritebex;



namespace Pritebex.DCWlan
{
    /// <summary>
    /// Wi-Fi Display video related attributes
    /// </summary>
    public class DCWFD3DVideoFormats:DCWFDInfoSubElement
    {

        // Video Capability fields bit maps 
        private enum D3VideoCapabilityBitMaps
        {
            /// <summary>
            /// Bit positions in the 32-bit 3D capability word, which is carried most significant
            /// byte first. Bits not listed here are dropped on parse and written as 0.
            /// </summary>
            D3Cap1920x540p540p24TopBottom   = 0x00000001,
            D3Cap1280x360p360p60TopBottom   = 0x00000002,
            D3Cap1280x360p360p50TopBottom   = 0x00000004,
            D3Cap1920x1080p24x2FrameSeq     = 0x00000008,
            D3Cap1280x720p60x2FrameSeq      = 0x00000010,
            D3Cap1280x720p30x2FrameSeq      = 0x00000020,
            D3Cap1280x720p50x2FrameSeq      = 0x00000040,
            D3Cap1280x720p25x2FrameSeq      = 0x00000080,
            D3Cap1920x1080p45p1080p24FrameParking   = 0x00000100,
            D3Cap1280x720p30p720p60FrameParking     = 0x00000200,
            D3Cap1280x720p30p720p30FrameParking     = 0x00000400,
            D3Cap1280x720p30p720p50FrameParking     = 0x00000800,
            D3Cap1280x720p30p720p25FrameParking     = 0x00001000,
            D3Cap960p960x1080i60SideBySide          = 0x00002000,
            D3Cap960p960x1080i50SideBySide          = 0x00004000  
        };


        // Profile level bit map fields
        private enum ProfileBitMaps
        {
            /// <summary>
            /// Bits of byte 7. Only these two are kept.
            /// </summary>
            ProfileCBP  = 0x01,
            ProfileCHP  = 0x02
        }
        
        // Level field bit maps
        private enum LevelBitMaps
        {
            /// <summary>
            /// Bits of byte 8. Bits 5 to 7 are dropped on parse and written as 0.
            /// </summary>
            Level3_1    = 0x01,
            Level3_2    = 0x02,
            Level4      = 0x04,
            Level4_1    = 0x08,
            Level4_2    = 0x10
        }

        // Slice encoding Bit maps
        private enum SliceEncodingBitMaps
        {
            /// <summary>
            /// Bits 0 to 9 hold slices per picture minus one (0 to 1023). Bits 10 to 12 hold the
            /// max/min slice size ratio (0 to 7).
            /// </summary>
            MaxSlicesPerPicture = 0x3FF,
            RatioMaxMin         = 0x1C00
        }

        // Video Frame control bit maps
        private enum VideoFrameControlBitMaps
        {
            /// <summary>
            /// Bit 0 is support, bits 1 to 3 the allowed time interval (0 to 7), and bit 4 support
            /// for frame rate change.
            /// </summary>
            VideoFrameSupport      = 0x01,
            AllowedTimeInterval     = 0x0E,
            SupportFrameRateChange  = 0x10
        }



        /// <summary>
        /// One field per D3VideoCapabilityBitMaps entry. CopyToByteArray rebuilds the capability
        /// word only from these fields.
        /// </summary>
        public bool D3Cap1920x540p540p24TopBottom = false;
        public bool D3Cap1280x360p360p60TopBottom = false;
        public bool D3Cap1280x360p360p50TopBottom = false;
        public bool D3Cap1920x1080p24x2FrameSeq = false;
        public bool D3Cap1280x720p60x2FrameSeq = false;
        public bool D3Cap1280x720p30x2FrameSeq = false;
        public bool D3Cap1280x720p50x2FrameSeq = false;
        public bool D3Cap1280x720p25x2FrameSeq = false;
        public bool D3Cap1920x1080p45p1080p24FrameParking = false;
        public bool D3Cap1280x720p30p720p60FrameParking = false;
        public bool D3Cap1280x720p30p720p30FrameParking = false;
        public bool D3Cap1280x720p30p720p50FrameParking = false;
        public bool D3Cap1280x720p30p720p25FrameParking = false;
        public bool D3Cap960p960x1080i60SideBySide = false;
        public bool D3Cap960p960x1080i50SideBySide = false;

        // Byte 6
        public NativeResolutionRefreshRateIndexes NativeResolutionRefreshRateIndex = 
            NativeResolutionRefreshRateIndexes.IndexToCEA;
        /// <summary>
        /// Taken from the upper five bits of byte 6, so it ranges from 0 to 31.
        /// </summary>
        public int NativeResolutionModeIndex = 0;

        // Byte 7
        public bool ProfileCBP  = false;
        public bool ProfileCHP  = false;

        // Byte 8
        public bool LevelsH264L3_1  = false;
        public bool LevelsH264L3_2  = false;
        public bool LevelsH264L4    = false;
        public bool LevelsH264L4_1  = false;
        public bool LevelsH264L4_2  = false;

        public int LatencyField = 0;
        public int MinSliceSizeField = 0;

        public int SliceEncodingParAllowedNumberSlicesPerPictureMinus1 = 0;
        public int SliceEncodingParRatioOfMaxMinSliceSize = 0;

        public bool VideoFrameRateControlSupported = false;
        public int VideoFrameRateControlAllowedTimeInterval = 0;
        public bool VideoFrameRateControlChangeSupported = false;

        
        

        /// <summary>
        /// Initialize 3D video properties using the 3DVideoCapabilities 
        /// WFD Subelement  Parse the bytearray and give it the 
        /// structure
        /// </summary>
        /// <param name="displayIEs">bytearray which stores the 3D Video 
        /// Capabilities WFD Subelement</param>
        /// <param name="start">Start position</param>
        /// <param name="len">length</param>
        /// <returns>true - if parsed successfully else false</returns>
        protected override bool InitObjectFromByteArray(byte[] displayIEs, 
            int start, int len)
        {
            // Reads, in order, a 4-byte capability word and then bytes 6 to 14 as commented below,
            // 13 bytes from start in all. CheckBufferSize only guarantees len bytes, so these
            // reads stay in range only when the size passed to the base constructor is 13.
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            uint temp = 0;
            // Assembled most significant byte first: bytes 01 02 03 04 give 0x01020304.
            temp = (uint)displayIEs[start++];
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);

            /// Now set the boolean flags
            D3Cap1920x540p540p24TopBottom = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1920x540p540p24TopBottom) != 0) 
                ? true : false;

            D3Cap1280x360p360p60TopBottom = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x360p360p60TopBottom) != 0) 
                ? true : false;

            D3Cap1280x360p360p50TopBottom = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x360p360p50TopBottom) != 0) 
                ? true : false;

            D3Cap1920x1080p24x2FrameSeq = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1920x1080p24x2FrameSeq) != 0) 
                ? true : false;

            D3Cap1280x720p60x2FrameSeq = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p60x2FrameSeq) != 0) 
                ? true : false;

            D3Cap1280x720p30x2FrameSeq = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30x2FrameSeq) != 0) 
                ? true : false;

            D3Cap1280x720p50x2FrameSeq = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p50x2FrameSeq) != 0) 
                ? true : false;

            D3Cap1280x720p25x2FrameSeq = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p25x2FrameSeq) != 0) 
                ? true : false;

            D3Cap1920x1080p45p1080p24FrameParking = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1920x1080p45p1080p24FrameParking) != 0) 
                ? true : false;

            D3Cap1280x720p30p720p60FrameParking = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p60FrameParking) != 0) 
                ? true : false;

            D3Cap1280x720p30p720p30FrameParking = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p30FrameParking) != 0) 
                ? true : false;

            D3Cap1280x720p30p720p50FrameParking = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p50FrameParking) != 0) 
                ? true : false;

            D3Cap1280x720p30p720p25FrameParking = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p25FrameParking) != 0) 
                ? true : false;

            D3Cap960p960x1080i60SideBySide = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap960p960x1080i60SideBySide) != 0) 
                ? true : false;

            D3Cap960p960x1080i50SideBySide = ((temp & 
                (uint)D3VideoCapabilityBitMaps.D3Cap960p960x1080i50SideBySide) != 0) 
                ? true : false;

            byte temptemp = 0;

            // Byte 6

            temptemp = (byte)displayIEs[start++];
            // Example: 0x2A gives mode index 5 (0x2A >> 3) and, with bit 0 clear and bit 1 set,
            // IndexToHH. Bit 0 wins over bit 1 when both are set, and bit 2 is ignored.
            this.NativeResolutionModeIndex = temptemp >> 3;
            if ((temptemp & 1) == 1)
            {
                this.NativeResolutionRefreshRateIndex = 
                    NativeResolutionRefreshRateIndexes.IndexToVESA;
            }
            else if ((temptemp & 2) == 2)
            {
                this.NativeResolutionRefreshRateIndex = 
                    NativeResolutionRefreshRateIndexes.IndexToHH;
            }
            else
            {
                this.NativeResolutionRefreshRateIndex =
                    NativeResolutionRefreshRateIndexes.IndexToCEA;
            }

            // Byte 7
            temptemp = (byte)displayIEs[start++];
            this.ProfileCBP = (temptemp & (byte)(ProfileBitMaps.ProfileCBP)) != 0 ?
                true : false;

            this.ProfileCHP = (temptemp & (byte)(ProfileBitMaps.ProfileCHP)) != 0 ?
                true : false;

            // Byte 8
            temptemp = (byte)displayIEs[start++];
            this.LevelsH264L3_1 = (temptemp & (byte)(LevelBitMaps.Level3_1)) != 0 ?
                true : false;

            this.LevelsH264L3_2 = (temptemp & (byte)(LevelBitMaps.Level3_2)) != 0 ?
                true : false;

            this.LevelsH264L4 = (temptemp & (byte)(LevelBitMaps.Level4)) != 0 ?
                true : false;

            this.LevelsH264L4_1 = (temptemp & (byte)(LevelBitMaps.Level4_1)) != 0 ?
                true : false;

            this.LevelsH264L4_2 = (temptemp & (byte)(LevelBitMaps.Level4_2)) != 0 ?
                true : false;

            // Byte 9
            this.LatencyField = (byte)displayIEs[start++];

            ushort tempword = 0;

            // Byte 10 and byte 11
            tempword = (byte)displayIEs[start++];
            // Big-endian 16-bit value, so MinSliceSizeField ranges from 0 to 65535.
            tempword = (ushort)(tempword << 8);
            tempword = (ushort)(tempword | displayIEs[start++]);
            this.MinSliceSizeField = (int)tempword;

            // Byte 12 and 13
            tempword = (byte)displayIEs[start++];
            tempword = (ushort)(tempword << 8);
            tempword = (ushort)(tempword | displayIEs[start++]);
            // Example: a word of 0x1C05 gives 5 for slices-minus-one and 7 for the ratio.
            this.SliceEncodingParAllowedNumberSlicesPerPictureMinus1 =
                (int)SliceEncodingBitMaps.MaxSlicesPerPicture & tempword;

            this.SliceEncodingParRatioOfMaxMinSliceSize =
                ((int)SliceEncodingBitMaps.RatioMaxMin & tempword) >> 10;

            // Byte 14
            temptemp = (byte)displayIEs[start++];

            this.VideoFrameRateControlSupported = (temptemp &
                (byte)(VideoFrameControlBitMaps.VideoFrameSupport)) != 0 ? true : false;

            // Example: 0x16 gives supported false, interval 3 and change supported true.
            this.VideoFrameRateControlAllowedTimeInterval = 
                (temptemp & (byte)(VideoFrameControlBitMaps.AllowedTimeInterval)) >> 1;

            this.VideoFrameRateControlChangeSupported = (temptemp &
                (byte)(VideoFrameControlBitMaps.SupportFrameRateChange)) != 0 ? true : false;


            return true;
        }

        /// <summary>
        /// Reset all 3D video fields to FALSE
        /// </summary>
        protected override void Reset()
        {
            // This is also the state left behind when CheckBufferSize rejects a payload.
            this.D3Cap1920x540p540p24TopBottom = false;
            this.D3Cap1280x360p360p60TopBottom = false;
            this.D3Cap1280x360p360p50TopBottom = false;
            this.D3Cap1920x1080p24x2FrameSeq = false;
            this.D3Cap1280x720p60x2FrameSeq = false;
            this.D3Cap1280x720p30x2FrameSeq = false;
            this.D3Cap1280x720p50x2FrameSeq = false;
            this.D3Cap1280x720p25x2FrameSeq = false;
            this.D3Cap1920x1080p45p1080p24FrameParking = false;
            this.D3Cap1280x720p30p720p60FrameParking = false;
            this.D3Cap1280x720p30p720p30FrameParking = false;
            this.D3Cap1280x720p30p720p50FrameParking = false;
            this.D3Cap1280x720p30p720p25FrameParking = false;
            this.D3Cap960p960x1080i60SideBySide = false;
            this.D3Cap960p960x1080i50SideBySide = false;

            this.NativeResolutionRefreshRateIndex =
                    NativeResolutionRefreshRateIndexes.IndexToCEA;
            this.NativeResolutionModeIndex = 0;
                            
            this.ProfileCBP = false;
            this.ProfileCHP = false;
            this.LevelsH264L3_1 = false;
            this.LevelsH264L3_2 = false;
            this.LevelsH264L4 = false;
            this.LevelsH264L4_1 = false;
            this.LevelsH264L4_2 = false;
            this.LatencyField = 0;
            this.MinSliceSizeField = 0;
            this.SliceEncodingParAllowedNumberSlicesPerPictureMinus1 = 0;
            this.SliceEncodingParRatioOfMaxMinSliceSize = 0;
            this.VideoFrameRateControlSupported = false;
            this.VideoFrameRateControlAllowedTimeInterval = 0;
            this.VideoFrameRateControlChangeSupported = false;
        }


        /// <summary>
        /// Construct 3D video formats As per the byte array passed
        /// </summary>
        /// <param name="source">The byte array representing the 
        /// 3D video formats</param>
        /// <param name="start">placeholder to start parsing</param>
        /// <param name="len">length of the source array</param>
        public DCWFD3DVideoFormats(byte[] source, int start, int len)
            : base(DCWFDInfoElementCapabilityTypes.Dfd3dVideoFormats)
        {
            // The parse result is discarded. A rejected payload leaves Reset values instead of
            // throwing.
            this.InitObjectFromByteArray(source, start, len);
        }


        /// <summary>
        /// Construct an empty 3D video formats 
        /// </summary>
        public DCWFD3DVideoFormats()
            : base(DCWFDInfoElementCapabilityTypes.Dfd3dVideoFormats)
        {
            this.Reset();
        }


        /// <summary>
        /// Overriding the base CopyToByteArray member function 
        /// to generate 3D Video content from the setter veriables
        /// </summary>
        /// <param name="dest">Content in the format defined for 
        /// this subelement</param>
        /// <param name="start">Placeholder to start</param>
        /// <param name="maxLen">Maximum length of 3D video content
        /// required</param>
        /// <returns>DCWFD3DVideoFormats._fieldSize as length of          
        /// 3D video content</returns>

        public override int CopyToByteArray(byte[] dest, int start, int maxLen)
        {
            /// Generate Video Capability field
            uint temp = 0;

            // Writes 13 bytes at dest[start] in the same order as the parse, whatever maxLen is.
            // The capability word goes most significant byte first. LatencyField is cast to byte
            // and MinSliceSizeField to ushort, so values above 255 and 65535 wrap.
            if (D3Cap1920x540p540p24TopBottom)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1920x540p540p24TopBottom);

            if (D3Cap1280x360p360p60TopBottom)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x360p360p60TopBottom);

            if (D3Cap1280x360p360p50TopBottom)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x360p360p50TopBottom);

            if (D3Cap1920x1080p24x2FrameSeq)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1920x1080p24x2FrameSeq);

            if (D3Cap1280x720p60x2FrameSeq)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p60x2FrameSeq);

            if (D3Cap1280x720p30x2FrameSeq)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30x2FrameSeq);

            if (D3Cap1280x720p50x2FrameSeq)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p50x2FrameSeq);

            if (D3Cap1280x720p25x2FrameSeq)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p25x2FrameSeq);

            if (D3Cap1920x1080p45p1080p24FrameParking)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1920x1080p45p1080p24FrameParking);

            if (D3Cap1280x720p30p720p60FrameParking)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p60FrameParking);

            if (D3Cap1280x720p30p720p30FrameParking)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p30FrameParking);

            if (D3Cap1280x720p30p720p50FrameParking)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p50FrameParking);

            if (D3Cap1280x720p30p720p25FrameParking)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap1280x720p30p720p25FrameParking);

            if (D3Cap960p960x1080i60SideBySide)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap960p960x1080i60SideBySide);

            if (D3Cap960p960x1080i50SideBySide)
                temp = (uint)(temp | (uint)D3VideoCapabilityBitMaps.D3Cap960p960x1080i50SideBySide);

            /// Now write the video subElement into the final buffer
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 0);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 1);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 2);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 3);

            byte temptemp = 0;


            /// generate byte 6
            if (this.NativeResolutionRefreshRateIndex ==
                    NativeResolutionRefreshRateIndexes.IndexToVESA)
            {
                temptemp = (byte)1;
            }
            else if (this.NativeResolutionRefreshRateIndex ==
                    NativeResolutionRefreshRateIndexes.IndexToHH)
            {
                temptemp = (byte)2;
            }
            else
            {
                temptemp = (byte)0;
            }

            // The mode index is shifted into bits 3 to 7, and the byte cast drops anything above
            // 31. Example: index 5 with IndexToHH gives 0x2A.
            dest[start++] = (byte)(temptemp | (this.NativeResolutionModeIndex << 3));


            /// Generate byte 7
            temptemp = 0;
            if (this.ProfileCBP)
            {
                temptemp = (byte)(temptemp | (byte)ProfileBitMaps.ProfileCBP);
            }

            if (this.ProfileCHP)
            {
                temptemp = (byte)(temptemp | (byte)ProfileBitMaps.ProfileCHP);
            }
            dest[start++] = temptemp;

            // Generate byte 8
            temptemp = 0;
            if (this.LevelsH264L3_1)
            {
                temptemp = (byte)(temptemp | (byte)LevelBitMaps.Level3_1);
            }

            if (this.LevelsH264L3_2)
            {
                temptemp = (byte)(temptemp | (byte)LevelBitMaps.Level3_2);
            }

            if (this.LevelsH264L4)
            {
                temptemp = (byte)(temptemp | (byte)LevelBitMaps.Level4);
            }

            if (this.LevelsH264L4_1)
            {
                temptemp = (byte)(temptemp | (byte)LevelBitMaps.Level4_1);
            }

            if (this.LevelsH264L4_2)
            {
                temptemp = (byte)(temptemp | (byte)LevelBitMaps.Level4_2);
            }

            dest[start++] = temptemp;

            // Generate byte 9
            dest[start++] = (byte)this.LatencyField;

            // Generate byte 10 and 11
            dest[start++] = DCWFDInfoSubElement.GetByte((ushort)this.MinSliceSizeField, 0);
            dest[start++] = DCWFDInfoSubElement.GetByte((ushort)this.MinSliceSizeField, 1);

            // Generate bytes 12 and 13
            ushort tempword = 0;
            // Out-of-range values are masked, not rejected. A ratio of 9 becomes 0x2400 & 0x1C00 =
            // 0x0400 and reads back as 1. Slices-minus-one above 1023 keeps only its low 10 bits.
            ushort x = (ushort)(((ushort)this.SliceEncodingParRatioOfMaxMinSliceSize) << 10);
            tempword = (ushort)(tempword | (((ushort)this.SliceEncodingParAllowedNumberSlicesPerPictureMinus1) & 
                (ushort)(SliceEncodingBitMaps.MaxSlicesPerPicture)));

            tempword = (ushort)(tempword | (x & (ushort)(SliceEncodingBitMaps.RatioMaxMin)));

            dest[start++] = DCWFDInfoSubElement.GetByte(tempword, 0);
            dest[start++] = DCWFDInfoSubElement.GetByte(tempword, 1);

            // Generate byte 14
            temptemp = 0;

            if (this.VideoFrameRateControlSupported)
            {
                temptemp = (byte)(temptemp | (byte)VideoFrameControlBitMaps.VideoFrameSupport);
            }

            // An interval above 7 is masked away: 8 << 1 = 0x10, and 0x10 & 0x0E = 0, so 0 is
            // written.
            temptemp = (byte)(temptemp | ((byte)(this.VideoFrameRateControlAllowedTimeInterval << 1) &
                (byte)VideoFrameControlBitMaps.AllowedTimeInterval));

            if (this.VideoFrameRateControlChangeSupported)
            {
                temptemp = (byte)(temptemp | (byte)VideoFrameControlBitMaps.SupportFrameRateChange);
            }

            dest[start++] = temptemp;

            // Returns the size passed to the base constructor, not a count of bytes written.
            return _fieldSize;
        }

        /// <summary>
        /// Override function to return the Subelement Id  of 
        /// 3D Video Formats
        /// </summary>
        /// <returns></returns>
        public override byte SubElementId()
        {
            // This ID comes from DCWFDInfoElementSubelementIds, while DCWFDInfoElement dispatches
            // on DCWFDSubElementID. Both must give the same number for bytes written here to parse
            // back into this type.
            return (byte)DCWFDInfoElementSubelementIds.D3DVideoCapabilities;
        }
    }


    /// <summary>
    /// Wi-Fi Display Audio related attributes
    /// </summary>
    public class DCWFDAudioFormats : DCWFDInfoSubElement
    {
        #region Display Wi-Fi Proxy Audio formats bit map fields

        /// <summary>
        /// Display Wi-Fi  Proxy - LPCM modes bit maps
        /// </summary>
        private enum LPCMModesBitMaps
        {
            /// <summary>
            /// Only these low bits are kept. Other bits of the 4-byte LPCM word are dropped on
            /// parse and written as 0, which also holds for the ACC and AC3 words.
            /// </summary>
            LPCMModesSupport2ChannelLPCMAudio = 0x00000001,
            LPCMModesSupportOtherAudioFormat = 0x00000002
        }


        /// <summary>
        /// Display Wi-Fi  Proxy - ACC modes bit maps
        /// </summary>
        private enum ACCModesBitMaps
        {
            ACCModesSupport2Channel = 0x00000001,
            ACCModesSupport4Channel = 0x00000002,
            ACCModesSupport6Channel = 0x00000004,
            ACCModesSupport8Channel = 0x00000008
        }


        /// <summary>
        /// Display Wi-Fi  Proxy - AC3 modes bit maps
        /// </summary>
        private enum AC3ModesBitMaps
        {
            AC3ModesSupport2Channel = 0x00000001,
            AC3ModesSupport4Channel = 0x00000002,
            AC3ModesSupport6Channel = 0x00000004
        }

        #endregion


        #region Display Wi-Fi  Proxy Audio format getter and setter



        public bool LPCMModesSupport2ChannelLPCMAudio = false;
        public bool LPCMModesSupportOtherAudioFormat = false;
        public int LPCMDecoderLatency = 0;


        /// Byte 11
        public bool ACCModesSupport2Channel = false;
        public bool ACCModesSupport4Channel = false;
        public bool ACCModesSupport6Channel = false;
        public bool ACCModesSupport8Channel = false;
        public int ACCDecoderLatency = 0;


        /// Byte 16
        public bool AC3ModesSupport2Channel = false;
        public bool AC3ModesSupport4Channel = false;
        public bool AC3ModesSupport6Channel = false;
        public int AC3DecoderLatency = 0;

        #endregion

        /// <summary>
        /// Initialize Audio format properties using the Audio 
        /// format WFD Subelement Parse the bytearray and give it 
        /// the structure
        /// </summary>
        /// <param name="displayIEs">bytearray which stores the 
        /// Audio format WFD Subelement</param>
        /// <param name="start">Start position</param>
        /// <param name="len">length</param>
        /// <returns>true - if parsed successfully else false</returns>
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
        {
            // Reads three groups of a 4-byte big-endian mode word plus a 1-byte decoder latency,
            // in the order LPCM, ACC, AC3. That is 15 bytes from start, so the reads stay in range
            // only when the size passed to the base constructor is 15.
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            uint temp = 0;

            // Bytes 6 to 9 -- LPCM modes       
            temp = (uint)displayIEs[start++];
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            // Example: a word of 0x00000003 sets both LPCM flags.
            this.LPCMModesSupport2ChannelLPCMAudio = ((temp &
                (uint)LPCMModesBitMaps.LPCMModesSupport2ChannelLPCMAudio) != 0) ?
                true : false;

            this.LPCMModesSupportOtherAudioFormat = ((temp &
                (uint)LPCMModesBitMaps.LPCMModesSupportOtherAudioFormat) != 0) ?
                true : false;

            // Byte 10 -- LPCM decoder latency
            this.LPCMDecoderLatency = (byte)displayIEs[start++];

            // Bytes 11 to 14 -- ACC modes
            temp = (uint)displayIEs[start++];
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);

            this.ACCModesSupport2Channel = ((temp &
                (uint)ACCModesBitMaps.ACCModesSupport2Channel) != 0) ? true : false;

            this.ACCModesSupport4Channel = ((temp &
                (uint)ACCModesBitMaps.ACCModesSupport4Channel) != 0) ? true : false;

            this.ACCModesSupport6Channel = ((temp &
                (uint)ACCModesBitMaps.ACCModesSupport6Channel) != 0) ? true : false;

            this.ACCModesSupport8Channel = ((temp &
                (uint)ACCModesBitMaps.ACCModesSupport8Channel) != 0) ? true : false;


            // Byte 15 -- ACC decoder latency
            this.ACCDecoderLatency = (byte)displayIEs[start++];

            // Bytes 16 to 19 -- AC3 modes
            temp = (uint)displayIEs[start++];
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);
            temp = (uint)(temp << 8);
            temp = (uint)(temp | displayIEs[start++]);

            this.AC3ModesSupport2Channel = ((temp &
                (uint)AC3ModesBitMaps.AC3ModesSupport2Channel) != 0) ? true : false;

            this.AC3ModesSupport4Channel = ((temp &
                (uint)AC3ModesBitMaps.AC3ModesSupport4Channel) != 0) ? true : false;

            this.AC3ModesSupport6Channel = ((temp &
                (uint)AC3ModesBitMaps.AC3ModesSupport6Channel) != 0) ? true : false;

            // Byte 20 -- AC3 decoder latency
            this.AC3DecoderLatency = (byte)displayIEs[start++];

            return true;
        }


        /// <summary>
        /// Reset all Audio format versions to FALSE
        /// </summary>
        protected override void Reset()
        {
            // This is also the state left behind when CheckBufferSize rejects a payload.
            this.LPCMModesSupport2ChannelLPCMAudio = false;
            this.LPCMModesSupportOtherAudioFormat = false;
            this.LPCMDecoderLatency = 0;

            this.ACCModesSupport2Channel = false;
            this.ACCModesSupport4Channel = false;
            this.ACCModesSupport6Channel = false;
            this.ACCModesSupport8Channel = false;
            this.ACCDecoderLatency = 0;

            this.AC3ModesSupport2Channel = false;
            this.AC3ModesSupport4Channel = false;
            this.AC3ModesSupport6Channel = false;
            this.AC3DecoderLatency = 0;
        }


        /// <summary>
        /// Construct Audio formats As per the byte array passed
        /// </summary>
        /// <param name="source">The byte array representing the             
        /// Audio formats</param>
        /// <param name="start">placeholder to start parsing</param>
        /// <param name="len">length of the source array</param>
        public DCWFDAudioFormats(byte[] source, int start, int len)
            : base(DCWFDInfoElementCapabilityTypes.DfdAudio)
        {
            // The parse result is discarded. A rejected payload leaves Reset values instead of
            // throwing.
            this.InitObjectFromByteArray(source, start, len);
        }


        /// <summary>
        /// Construct an empty Audio formats
        /// </summary>
        public DCWFDAudioFormats()
            : base(DCWFDInfoElementCapabilityTypes.DfdAudio)
        {
            this.Reset();
        }


        /// <summary>
        /// Overriding the base CopyToByteArray member function 
        /// to generate Audio fromats from the setter veriables
        /// </summary>
        /// <param name="dest">Content in the format defined for 
        /// this subelement</param>
        /// <param name="start">Placeholder to start</param>
        /// <param name="maxLen">Maximum length of Audio 
        /// formats content required</param>
        /// <returns>DCWFDAudioFormats._fieldSize as length of          
        /// Audio formats content</returns>
        public override int CopyToByteArray(byte[] dest, int start, int maxLen)
        {
            // Writes 15 bytes at dest[start] in the parse order, whatever maxLen is. Latency
            // fields are cast to byte, so values above 255 wrap.
            uint temp = 0;

            // Bytes 6 to 9 -- LPCM modes
            if (LPCMModesSupport2ChannelLPCMAudio)
                temp = temp | (uint)LPCMModesBitMaps.LPCMModesSupport2ChannelLPCMAudio;

            if (LPCMModesSupportOtherAudioFormat)
                temp = temp | (uint)LPCMModesBitMaps.LPCMModesSupportOtherAudioFormat;

            // Write the state data
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 0);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 1);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 2);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 3);

            // Byte 10 -- LPCM decoder latency
            dest[start++] = (byte)this.LPCMDecoderLatency;

            // Bytes 11 to 14 -- ACC modes
            temp = 0;

            // temp was cleared just above. Without that, LPCM bits would carry into the ACC word.
            if (ACCModesSupport2Channel)
                temp = temp | (uint)ACCModesBitMaps.ACCModesSupport2Channel;

            if (ACCModesSupport4Channel)
                temp = temp | (uint)ACCModesBitMaps.ACCModesSupport4Channel;

            if (ACCModesSupport6Channel)
                temp = temp | (uint)ACCModesBitMaps.ACCModesSupport6Channel;

            if (ACCModesSupport8Channel)
                temp = temp | (uint)ACCModesBitMaps.ACCModesSupport8Channel;

            // Write the state data
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 0);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 1);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 2);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 3);

            // Byte 15 -- ACC decoder latency
            dest[start++] = (byte)this.ACCDecoderLatency;

            // Bytes 16 to 19 -- AC 3 bit maps
            temp = 0;

            // Cleared again just above so ACC bits do not carry into the AC3 word.
            if (AC3ModesSupport2Channel)
                temp = temp | (uint)AC3ModesBitMaps.AC3ModesSupport2Channel;

            if (AC3ModesSupport4Channel)
                temp = temp | (uint)AC3ModesBitMaps.AC3ModesSupport4Channel;

            if (AC3ModesSupport6Channel)
                temp = temp | (uint)AC3ModesBitMaps.AC3ModesSupport6Channel;

            // Write the state data
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 0);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 1);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 2);
            dest[start++] = DCWFDInfoSubElement.GetByte(temp, 3);

            // Byte 20 -- AC3 decoder latency
            dest[start++] = (byte)this.AC3DecoderLatency;

            return _fieldSize;
        }


        /// <summary>
        /// Override function to return the Subelement Id  of          
        /// Audio Formats
        /// </summary>
        /// <returns></returns>
        public override byte SubElementId()
        {
            // Must give the same number as DCWFDSubElementID.DCWFDAudioFormats for the parser to
            // map it back to this type.
            return (byte)DCWFDInfoElementSubelementIds.DfdAudioCodecs;
        }
    }


    /// <summary>
    /// Wi-Fi Display content protectiion element
    /// </summary>
    public class DCWFDContentProtection : DCWFDInfoSubElement
    {
        /// <summary>
        /// Used as the read mask, while the enum below is used on write. Both are 0x01 and must
        /// stay equal for the flag to round-trip.
        /// </summary>
        private const byte ContentProtectionHDCP20SupportedShift = 0x01;

        /// <summary>
        /// Display Wi-Fi Content Protection capability bit maps
        /// </summary>
        private enum ContentProtectionBitMaps
        {
            ContentProtectionHDCP20Supported = 0x00000001
        }


        // Getter and setter veriables
        /// <summary>
        /// HDCP 2.0 content protection support
        /// </summary>
        public bool ContentProtectionHDCP20Supported = false;

        /// <summary>
        /// Initialize content protection properties using              
        /// the Content protection WFD Subelement 
        /// Parse the bytearray and give it the structure
        /// </summary>
        /// <param name="displayIEs">bytearray which stores 
        /// the Content protection WFD Subelement</param>
        /// <param name="start">Start position</param>
        /// <param name="len">length</param>
        /// <returns>true - if parsed successfully else false</returns>
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
        {
            // Reads one byte and keeps only bit 0.
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            byte temptemp = 0;

            // Byte 6 -- Content Protection Version bit
            temptemp = (byte)displayIEs[start++];
            this.ContentProtectionHDCP20Supported = (
                (temptemp & ContentProtectionHDCP20SupportedShift) != 0) ?
                true : false;

            return true;
        }


        /// <summary>
        /// Reset content protection subelement to FALSE
        /// </summary>
        protected override void Reset()
        {
            this.ContentProtectionHDCP20Supported = false;
        }



        /// <summary>
        /// Construct Content protection as per the byte array passed
        /// </summary>
        /// <param name="source">The byte array representing the 
        /// Content Protection</param>
        /// <param name="start">placeholder to start parsing</param>
        /// <param name="len">length of the source array</param>
        public DCWFDContentProtection(byte[] source, int start, int len)
            : base(DCWFDInfoElementCapabilityTypes.DfdContentProtection)
        {
            // The parse result is discarded. A rejected payload leaves Reset values instead of
            // throwing.
            this.InitObjectFromByteArray(source, start, len);
        }


        /// <summary>
        /// Construct an empty Content Protection subelement
        /// </summary>
        public DCWFDContentProtection() :
            base(DCWFDInfoElementCapabilityTypes.DfdContentProtection)
        {
            this.Reset();
        }


        /// <summary>
        /// Overriding the base CopyToByteArray member function to 
        /// generate content protection content from 
        /// the setter veriables
        /// </summary>
        /// <param name="dest">Content in the format defined for           
        /// this subelement</param>
        /// <param name="start">Placeholder to start</param>
        /// <param name="maxLen">Maximum length of 
        /// content protection content required</param>
        /// <returns>DCWFDContentProtection._fieldSize 
        /// as length of content protection content</returns>
        public override int CopyToByteArray(byte[] dest, int start, int maxLen)
        {
            // Writes one byte at dest[start], whatever maxLen is. All bits other than bit 0 are
            // written as 0.
            byte temptemp = 0;

            // Byte 6 -- Content Protection Version bit             
            temptemp = 0;

            // Check for 2.0 version support
            if (ContentProtectionHDCP20Supported)
                temptemp = (byte)(temptemp | (byte)ContentProtectionBitMaps.ContentProtectionHDCP20Supported);

            // Write the state data
            dest[start++] = temptemp;

            return _fieldSize;
        }


        /// <summary>
        /// Override function to return the Subelement Id  of          
        /// Content Protection
        /// </summary>
        /// <returns></returns>
        public override byte SubElementId()
        {
            // Must give the same number as DCWFDSubElementID.DCWFDContentProtection for the parser
            // to map it back to this type.
            return (byte)DCWFDInfoElementSubelementIds.Dfdcp;
        }



    }




}
