/*
 * Converts a fixed 21-byte video-format capability subelement between its bytes and a flat set of
 * public flags and integers. InitObjectFromByteArray reads three 32-bit bitmaps (CEA, VESA and HH
 * resolution/refresh-rate sets), then a native-resolution byte, H.264 profile and level bytes, a
 * latency byte, a 16-bit minimum slice size, a 16-bit slice-encoding word and a frame-rate-control
 * byte, testing each bit against the private bitmap enums. CopyToByteArray walks the same fields
 * in the same order, ORing those enum values back into words and bytes. Reset sets every field to
 * false, zero or IndexToCEA, and the two constructors choose between parsing a buffer and starting
 * from that reset state.
 */
using System;

namespace Pritebex.DCWlan
{
    /// <summary>
    /// Holds one flag per resolution/refresh-rate mode and per H.264 profile and level, plus raw
    /// numeric fields, all public and mutable, so callers set them directly before CopyToByteArray
    /// or read them after parsing.
    /// </summary>
    public class DCWFDVideoFormats : DCWFDInfoSubElement
    {
        /// <summary>
        /// Bit positions of the CEA flags inside the first 32-bit word: 640x480P60 is bit 0 and
        /// 1920x1080P24 is bit 16, so only the low 17 bits carry meaning; higher bits are ignored
        /// when reading and written as zero. Parsing and serialisation share these values, so
        /// changing one moves that mode on the wire in both directions.
        /// </summary>
        private enum CEABitMaps 
        {
            CEAResolutionRefreshRate1920x1080P24 = 0x0001 << 16,
            CEAResolutionRefreshRate1280x720P24 = 0x0001 << 15,
            CEAResolutionRefreshRate1920x1080I50 = 0x0001 << 14,
            CEAResolutionRefreshRate1920x1080P50 = 0x0001 << 13,

            CEAResolutionRefreshRate1920x1080P25 = 0x0001 << 12,
            CEAResolutionRefreshRate1280x720P50 = 0x0001 << 11,
            CEAResolutionRefreshRate1280x720P25 = 0x0001 << 10,
            CEAResolutionRefreshRate1920x1080I60 = 0x0001 << 9,
            
            CEAResolutionRefreshRate1920x1080P60 = 0x0001 << 8,
            CEAResolutionRefreshRate1920x1080P30 = 0x0001 << 7,
            CEAResolutionRefreshRate1280x720P60 = 0x0001 << 6,
            CEAResolutionRefreshRate1280x720P30 = 0x0001 << 5,
            
            CEAResolutionRefreshRate720x576I50 = 0x0001 << 4,
            CEAResolutionRefreshRate720x576P50 = 0x0001 << 3,
            CEAResolutionRefreshRate720x480I60 = 0x0001 << 2,
            CEAResolutionRefreshRate720x480P60 = 0x0001 << 1,
            
            CEAResolutionRefreshRate640x480P60 = 0x0001    
        };
        /// <summary>
        /// Bit positions of the VESA flags inside the second 32-bit word, from 800x600P30 at bit 0
        /// up to 1920x1200P60 at bit 29; bits 30 and 31 are neither read nor set. Each resolution
        /// takes two adjacent bits, the lower for P30 and the upper for P60.
        /// </summary>
        private enum VESABitMaps 
        {
            VESAResolutionRefreshRate1920x1200P60 = 0x0001 << 29,
            VESAResolutionRefreshRate1920x1200P30 = 0x0001 << 28,
            VESAResolutionRefreshRate1680x1050P60 = 0x0001 << 27,
            VESAResolutionRefreshRate1680x1050P30 = 0x0001 << 26,
            VESAResolutionRefreshRate1680x1024P60 = 0x0001 << 25,
            VESAResolutionRefreshRate1680x1024P30 = 0x0001 << 24,
            VESAResolutionRefreshRate1600x1200P60 = 0x0001 << 23,
            VESAResolutionRefreshRate1600x1200P30 = 0x0001 << 22,
            VESAResolutionRefreshRate1600x900P60  = 0x0001 << 21,
            VESAResolutionRefreshRate1600x900P30  = 0x0001 << 20,
            VESAResolutionRefreshRate1440x900P60 = 0x0001 << 19,
            VESAResolutionRefreshRate1440x900P30 = 0x0001 << 18,
            VESAResolutionRefreshRate1400x1050P60 = 0x0001 << 17,
            VESAResolutionRefreshRate1400x1050P30 = 0x0001 << 16,
            VESAResolutionRefreshRate1280x1024P60 = 0x0001 << 15,
            VESAResolutionRefreshRate1280x1024P30 = 0x0001 << 14,
            VESAResolutionRefreshRate1366x768P60 = 0x0001 << 13,
            VESAResolutionRefreshRate1366x768P30 = 0x0001 << 12,
            VESAResolutionRefreshRate1360x768P60 = 0x0001 << 11,
            VESAResolutionRefreshRate1360x768P30 = 0x0001 << 10,
            VESAResolutionRefreshRate1280x800P60 = 0x0001 << 9,
            VESAResolutionRefreshRate1280x800P30 = 0x0001 << 8,
            VESAResolutionRefreshRate1280x768P60 = 0x0001 << 7,
            VESAResolutionRefreshRate1280x768P30 = 0x0001 << 6,
            VESAResolutionRefreshRate1152x864P60 = 0x0001 << 5,
            VESAResolutionRefreshRate1152x864P30 = 0x0001 << 4,
            VESAResolutionRefreshRate1024x768P60  = 0x0001 << 3,
            VESAResolutionRefreshRate1024x768P30  = 0x0001 << 2,
            VESAResolutionRefreshRate800x600P60 = 0x0001 << 1,
            VESAResolutionRefreshRate800x600P30     = 0x0001
        };

        /// <summary>
        /// Bit positions of the HH flags in the third 32-bit word, bits 0 to 11, again as P30/P60
        /// pairs with P30 in the lower bit; the upper 20 bits of that word carry nothing here.
        /// </summary>
        private enum HHBitMaps 
        {
            HHResolutionRefreshRate848x480P60 = 0x0001 << 11,
            HHResolutionRefreshRate848x480P30 = 0x0001 << 10,
            HHResolutionRefreshRate960x540P60 = 0x0001 << 9,
            HHResolutionRefreshRate960x540P30 = 0x0001 << 8,
            HHResolutionRefreshRate640x360P60 = 0x0001 << 7,
            HHResolutionRefreshRate640x360P30 = 0x0001 << 6,
            HHResolutionRefreshRate864x480P60 = 0x0001 << 5,
            HHResolutionRefreshRate864x480P30 = 0x0001 << 4,
            HHResolutionRefreshRate854x480P60 = 0x0001 << 3,
            HHResolutionRefreshRate854x480P30 = 0x0001 << 2,
            HHResolutionRefreshRate800x480P60 = 0x0001 << 1,
            HHResolutionRefreshRate800x480P30 = 0x0001
        };
        /// <summary>
        /// Profile byte layout: bit 0 for CBP and bit 1 for CHP; the remaining six bits are ignored
        /// on read and zero on write.
        /// </summary>
        private enum ProfileBitMaps 
        {
            ProfileCHP = 0x01 << 1,
            ProfileCBP = 0x01
        };
        /// <summary>
        /// Level byte layout for the H.264 levels, from 3.1 in bit 0 through 4.2 in bit 4; bits 5
        /// to 7 are ignored on read and zero on write.
        /// </summary>
        private enum LevelBitMaps 
        {
            Level4_2 = 0x01 << 4,
            Level4_1 = 0x01 << 3,
            Level4 = 0x01 << 2,
            Level3_2 = 0x01 << 1,
            Level3_1 = 0x01   
        }
        /// <summary>
        /// Masks for the 16-bit slice-encoding word: the low 10 bits (0x3FF) hold the slice-count
        /// field and bits 10 to 12 (0x1C00) hold the max/min slice-size ratio, leaving bits 13 to
        /// 15 unread and unwritten.
        /// </summary>
        private enum SliceEncodingBitMaps
        {
            RatioMaxMin = 0x07 << 10,
            MaxSlicesPerPicture = 0x3FF       
        };
        /// <summary>
        /// Masks for the frame-rate-control byte: bit 0 is the support flag, bits 1 to 3 (0x0E) a
        /// three-bit interval value and bit 4 the change-support flag.
        /// </summary>
        private enum VideoFrameControlBitMaps 
        {
            SupportFrameRateChange = 0x01 << 4,
            AllowedTimeInterval = 0x07 << 1,
            VideoFrameSupport = 0x01,
        };

        // CEA Resolution Variables
        public bool CEAResolutionRefreshRate640x480P60;
        public bool CEAResolutionRefreshRate720x480P60;
        public bool CEAResolutionRefreshRate720x480I60;
        public bool CEAResolutionRefreshRate720x576P50;
        public bool CEAResolutionRefreshRate720x576I50;
        public bool CEAResolutionRefreshRate1280x720P30;
        public bool CEAResolutionRefreshRate1280x720P60;
        public bool CEAResolutionRefreshRate1920x1080P30;
        public bool CEAResolutionRefreshRate1920x1080P60;
        public bool CEAResolutionRefreshRate1920x1080I60;
        public bool CEAResolutionRefreshRate1280x720P25;
        public bool CEAResolutionRefreshRate1280x720P50;
        public bool CEAResolutionRefreshRate1920x1080P25;
        public bool CEAResolutionRefreshRate1920x1080P50;
        public bool CEAResolutionRefreshRate1920x1080I50;
        public bool CEAResolutionRefreshRate1280x720P24;
        public bool CEAResolutionRefreshRate1920x1080P24;

        // VESA Resolution Variables
        public bool VESAResolutionRefreshRate800x600P30;
        public bool VESAResolutionRefreshRate800x600P60;
        public bool VESAResolutionRefreshRate1024x768P30;
        public bool VESAResolutionRefreshRate1024x768P60;
        public bool VESAResolutionRefreshRate1152x864P30;
        public bool VESAResolutionRefreshRate1152x864P60;
        public bool VESAResolutionRefreshRate1280x768P30;
        public bool VESAResolutionRefreshRate1280x768P60;
        public bool VESAResolutionRefreshRate1280x800P30;
        public bool VESAResolutionRefreshRate1280x800P60;
        public bool VESAResolutionRefreshRate1360x768P30;
        public bool VESAResolutionRefreshRate1360x768P60;
        public bool VESAResolutionRefreshRate1366x768P30;
        public bool VESAResolutionRefreshRate1366x768P60;
        public bool VESAResolutionRefreshRate1280x1024P30;
        public bool VESAResolutionRefreshRate1280x1024P60;
        public bool VESAResolutionRefreshRate1400x1050P30;
        public bool VESAResolutionRefreshRate1400x1050P60;
        public bool VESAResolutionRefreshRate1440x900P30;
        public bool VESAResolutionRefreshRate1440x900P60;
        public bool VESAResolutionRefreshRate1600x900P30;
        public bool VESAResolutionRefreshRate1600x900P60;
        public bool VESAResolutionRefreshRate1600x1200P30;
        public bool VESAResolutionRefreshRate1600x1200P60;
        public bool VESAResolutionRefreshRate1680x1024P30;
        public bool VESAResolutionRefreshRate1680x1024P60;
        public bool VESAResolutionRefreshRate1680x1050P30;
        public bool VESAResolutionRefreshRate1680x1050P60;
        public bool VESAResolutionRefreshRate1920x1200P30;
        public bool VESAResolutionRefreshRate1920x1200P60;


        // HH Resolution Variables
        public bool HHResolutionRefreshRate800x480P30;
        public bool HHResolutionRefreshRate800x480P60;
        public bool HHResolutionRefreshRate854x480P30;
        public bool HHResolutionRefreshRate854x480P60;
        public bool HHResolutionRefreshRate864x480P30;
        public bool HHResolutionRefreshRate864x480P60;
        public bool HHResolutionRefreshRate640x360P30;
        public bool HHResolutionRefreshRate640x360P60;
        public bool HHResolutionRefreshRate960x540P30;
        public bool HHResolutionRefreshRate960x540P60;
        public bool HHResolutionRefreshRate848x480P30;
        public bool HHResolutionRefreshRate848x480P60;

        /// <summary>
        /// Selects which of the three bitmaps NativeResolutionModeIndex refers to; parsed from the
        /// two low bits of the native-resolution byte.
        /// </summary>
        public NativeResolutionRefreshRateIndexes NativeResolutionRefreshRateIndex;
        /// <summary>
        /// Five-bit index taken from the top of the native-resolution byte; values 0 to 31 survive
        /// a write and read unchanged because CopyToByteArray shifts it left by 3 into a single
        /// byte.
        /// </summary>
        public int NativeResolutionModeIndex;

        //H.264 Codec Variables
        public bool ProfileCBP;
        /// <summary>
        /// ProfileCBP and ProfileCHP mirror bits 0 and 1 of the profile byte.
        /// </summary>
        public bool ProfileCHP;
        
        /// <summary>
        /// One flag per bit of the level byte, bits 0 to 4 in the order declared here.
        /// </summary>
        public bool LevelsH264L3_1;
        public bool LevelsH264L3_2;
        public bool LevelsH264L4;
        public bool LevelsH264L4_1;
        public bool LevelsH264L4_2;

        /// <summary>
        /// Raw latency byte, 0 to 255 after parsing; only its low eight bits are written back.
        /// </summary>
        public int LatencyField;
        /// <summary>
        /// Raw 16-bit value read most significant byte first, so 0 to 65535 after parsing.
        /// </summary>
        public int MinSliceSizeField;
        /// <summary>
        /// Value of the low 10 bits of the slice-encoding word, 0 to 1023, kept exactly as it
        /// appears in that field with no arithmetic applied in either direction.
        /// </summary>
        public int SliceEncodingParAllowedNumberSlicesPerPictureMinus1;
        /// <summary>
        /// Three-bit field from bits 10 to 12 of the same word, 0 to 7.
        /// </summary>
        public int SliceEncodingParRatioOfMaxMinSliceSize;

        /// <summary>
        /// Bit 0 of the frame-rate-control byte.
        /// </summary>
        public bool VideoFrameRateControlSupported;
        /// <summary>
        /// Three-bit value, 0 to 7, from bits 1 to 3 of the frame-rate-control byte.
        /// </summary>
        public int VideoFrameRateControlAllowedTimeInterval;
        /// <summary>
        /// Bit 4 of the frame-rate-control byte.
        /// </summary>
        public bool VideoFrameRateControlChangeSupported;

        /// <summary>
        /// Fills every field from 21 consecutive bytes at displayIEs[start], advancing start by one
        /// per byte read, so the fields must be consumed in exactly this order. It returns false
        /// only when CheckBufferSize rejects the range, in which case no field is touched;
        /// otherwise it returns true. Bits outside the known masks are dropped rather than
        /// reported.
        /// </summary>
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
        {
	        // temp gathers each 32-bit bitmap, temp1 each single byte and temp2 each 16-bit word.
	        UInt32 temp;
	        byte temp1;
	        UInt16 temp2;

	        // Check runs before any indexing; len is used only here, and the parser always
	        // consumes 21 bytes whatever len says.
	        if(!CheckBufferSize(displayIEs, start, len))
	        {
		        return false;
	        }
	        
	        temp = 0;

            // Offsets 0 to 3 form the CEA word with the first byte most significant: bytes 00 00
            // 01 21 give 0x00000121, which sets bits 0, 5 and 8, i.e. 640x480P60, 1280x720P30 and
            // 1920x1080P60.
            temp = displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];

	        // Each flag is true when its enum bit is set in temp; the checks are independent, so
	        // any combination, including none, is accepted.
	        this.CEAResolutionRefreshRate640x480P60 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate640x480P60) != 0) ? true : false;
	        this.CEAResolutionRefreshRate720x480P60 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate720x480P60) != 0) ? true : false;
	        this.CEAResolutionRefreshRate720x480I60 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate720x480I60) != 0) ? true : false;
	
	        this.CEAResolutionRefreshRate720x576P50 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate720x576P50) != 0) ? true : false;
	        this.CEAResolutionRefreshRate720x576I50 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate720x576I50) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1280x720P30 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P30) != 0) ? true : false;

	        this.CEAResolutionRefreshRate1280x720P60 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P60) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1920x1080P30 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P30) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1920x1080P60 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P60) != 0) ? true : false;

            this.CEAResolutionRefreshRate1920x1080I60 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080I60) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1280x720P25 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P25) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1280x720P50 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P50) != 0) ? true : false;
        	
	        this.CEAResolutionRefreshRate1920x1080P25 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P25) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1920x1080P50 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P50) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1920x1080I50 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080I50) != 0) ? true : false;

	        this.CEAResolutionRefreshRate1280x720P24 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P24) != 0) ? true : false;
	        this.CEAResolutionRefreshRate1920x1080P24 = ((temp & (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P24) != 0) ? true : false;
            // Offsets 4 to 7 form the VESA word, assembled in the same most-significant-first
            // order.
            temp = 0;

            temp = displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
	        // Example: a VESA word of 0x0000000C sets bits 2 and 3, giving both 1024x768 flags and
	        // nothing else.
	        this.VESAResolutionRefreshRate800x600P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate800x600P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate800x600P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate800x600P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1024x768P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1024x768P30) != 0) ? true : false;

            this.VESAResolutionRefreshRate1024x768P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1024x768P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1152x864P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1152x864P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1152x864P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1152x864P60) != 0) ? true : false;

	        this.VESAResolutionRefreshRate1280x768P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x768P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1280x768P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x768P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1280x800P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x800P30) != 0) ? true : false;

	        this.VESAResolutionRefreshRate1280x800P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x800P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1360x768P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1360x768P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1360x768P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1360x768P60) != 0) ? true : false;

            this.VESAResolutionRefreshRate1366x768P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1366x768P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1366x768P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1366x768P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1280x1024P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x1024P30) != 0) ? true : false;
        	
	        this.VESAResolutionRefreshRate1280x1024P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x1024P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1400x1050P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1400x1050P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1400x1050P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1400x1050P60) != 0) ? true : false;

	        this.VESAResolutionRefreshRate1440x900P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1440x900P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1440x900P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1440x900P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1600x900P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x900P30) != 0) ? true : false;

	        this.VESAResolutionRefreshRate1600x900P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x900P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1600x1200P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x1200P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1600x1200P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x1200P60) != 0) ? true : false;

            this.VESAResolutionRefreshRate1680x1024P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1024P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1680x1024P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1024P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1680x1050P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1050P30) != 0) ? true : false;
        	
	        this.VESAResolutionRefreshRate1680x1050P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1050P60) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1920x1200P30 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1920x1200P30) != 0) ? true : false;
	        this.VESAResolutionRefreshRate1920x1200P60 = ((temp & (UInt32)VESABitMaps.VESAResolutionRefreshRate1920x1200P60) != 0) ? true : false;

            // Offsets 8 to 11 form the HH word; only its low 12 bits map to flags.
            temp = 0;

            temp = displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
            temp = (temp << 8);
            temp |= displayIEs[start++];
	        // Example: an HH word of 0x00000300 sets bits 8 and 9, so only the two 960x540 flags
	        // become true.
	        this.HHResolutionRefreshRate800x480P30 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate800x480P30) != 0) ? true : false;
	        this.HHResolutionRefreshRate800x480P60 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate800x480P60) != 0) ? true : false;
	        this.HHResolutionRefreshRate854x480P30 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate854x480P30) != 0) ? true : false;
        	
	        this.HHResolutionRefreshRate854x480P60 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate854x480P60) != 0) ? true : false;
	        this.HHResolutionRefreshRate864x480P30 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate864x480P30) != 0) ? true : false;
	        this.HHResolutionRefreshRate864x480P60 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate864x480P60) != 0) ? true : false;

	        this.HHResolutionRefreshRate640x360P30 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate640x360P30) != 0) ? true : false;
	        this.HHResolutionRefreshRate640x360P60 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate640x360P60) != 0) ? true : false;
	        this.HHResolutionRefreshRate960x540P30 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate960x540P30) != 0) ? true : false;

	        this.HHResolutionRefreshRate960x540P60 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate960x540P60) != 0) ? true : false;
	        this.HHResolutionRefreshRate848x480P30 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate848x480P30) != 0) ? true : false;
	        this.HHResolutionRefreshRate848x480P60 = ((temp & (UInt32)HHBitMaps.HHResolutionRefreshRate848x480P60) != 0) ? true : false;
        	
            // Offset 12 is the native-resolution byte. Its upper five bits become the mode index;
            // for 0x22 that is 0x22 >> 3 = 4.
            temp1 = displayIEs[start++];
            this.NativeResolutionModeIndex = temp1 >> 3;

	        // Bit 0 is tested before bit 1, so a byte whose low bits are 0x03 is treated as VESA;
	        // with neither bit set the index points at CEA. Bit 2 is not examined. For 0x22, bit 0
	        // is clear and bit 1 is set, so the result is IndexToHH.
	        if ((temp1 & 0x01) == 1)
	            this.NativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToVESA;
	        else if((temp1 & 0x02) == 0x02)
	            this.NativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToHH;
	        else
	            this.NativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToCEA;

            // Offset 13 is the profile byte.
            temp1 = displayIEs[start++];
	        this.ProfileCBP = ((temp1 & (byte)ProfileBitMaps.ProfileCBP) != 0) ? true : false;
	        this.ProfileCHP = ((temp1 & (byte)ProfileBitMaps.ProfileCHP) != 0) ? true : false;
	
            // Offset 14 is the level byte; several levels may be flagged at once, e.g. 0x05 sets
            // 3.1 and 4.
            temp1 = displayIEs[start++];
	        this.LevelsH264L3_1 = ((temp1 & (byte)LevelBitMaps.Level3_1) != 0) ? true : false;
	        this.LevelsH264L3_2 = ((temp1 & (byte)LevelBitMaps.Level3_2) != 0) ? true : false;
	        this.LevelsH264L4 = ((temp1 & (byte)LevelBitMaps.Level4) != 0) ? true : false;
	        this.LevelsH264L4_1 = ((temp1 & (byte)LevelBitMaps.Level4_1) != 0) ? true : false;
	        this.LevelsH264L4_2 = ((temp1 & (byte)LevelBitMaps.Level4_2) != 0) ? true : false;

            // Offset 15 is the latency, copied as an unsigned byte.
            temp1 = displayIEs[start++];
            LatencyField = temp1;
            
            // Offsets 16 and 17 hold the minimum slice size, high byte first, so 0x01 0x00 gives
            // 256.
            temp2 = 0;

            temp2 = displayIEs[start++];
            temp2 = (UInt16)(temp2 << 8);
            temp2 |= displayIEs[start++];
            
            this.MinSliceSizeField = temp2;
            
            // Offsets 18 and 19 hold the slice-encoding word, high byte first. For 0x0C 0x05 the
            // word is 0x0C05, the slice field is 0x0C05 & 0x3FF = 5 and the ratio is (0x0C05 &
            // 0x1C00) >> 10 = 3.
            temp2 = 0;
            temp2 = displayIEs[start++];
            temp2 = (UInt16)(temp2 << 8);
            temp2 |= displayIEs[start++];
            this.SliceEncodingParAllowedNumberSlicesPerPictureMinus1 = (temp2 &  (UInt16)SliceEncodingBitMaps.MaxSlicesPerPicture);
            this.SliceEncodingParRatioOfMaxMinSliceSize = (temp2 & (UInt16)SliceEncodingBitMaps.RatioMaxMin) >> 10;
                        
            // Offset 20, the last byte, is frame-rate control. 0x1B gives support true from bit 0,
            // interval (0x1B & 0x0E) >> 1 = 5, and change support true from bit 4.
            temp1 = displayIEs[start++];
            this.VideoFrameRateControlSupported = ((temp1 & (byte)VideoFrameControlBitMaps.VideoFrameSupport) != 0) ? true : false;
            this.VideoFrameRateControlAllowedTimeInterval = (temp1 & (byte)VideoFrameControlBitMaps.AllowedTimeInterval) >> 1;
            this.VideoFrameRateControlChangeSupported = ((temp1 & (byte)VideoFrameControlBitMaps.SupportFrameRateChange) != 0) ? true : false;
	        
            // All 21 bytes, offsets 0 to 20, have been consumed at this point.
            return true;
        }

        /// <summary>
        /// Puts the object in the state that serialises to 21 zero bytes: all flags false, all
        /// numbers zero and the native index on IndexToCEA, which CopyToByteArray encodes as 0x00
        /// in the low bits.
        /// </summary>
        protected override void Reset()
        {
	        // CEA Resolution Variables
            CEAResolutionRefreshRate640x480P60 = false;
            CEAResolutionRefreshRate720x480P60 = false;
            CEAResolutionRefreshRate720x480I60 = false;
	
            CEAResolutionRefreshRate720x576P50 = false;
            CEAResolutionRefreshRate720x576I50 = false;
            CEAResolutionRefreshRate1280x720P30 = false;

            CEAResolutionRefreshRate1280x720P60 = false;
            CEAResolutionRefreshRate1920x1080P30 = false;
            CEAResolutionRefreshRate1920x1080P60 = false;

            CEAResolutionRefreshRate1920x1080I60 = false;
            CEAResolutionRefreshRate1280x720P25 = false;
            CEAResolutionRefreshRate1280x720P50 = false;
        	
            CEAResolutionRefreshRate1920x1080P25 = false;
            CEAResolutionRefreshRate1920x1080P50 = false;
            CEAResolutionRefreshRate1920x1080I50 = false;

            CEAResolutionRefreshRate1280x720P24 = false;
            CEAResolutionRefreshRate1920x1080P24 = false;

	        // VESA Resolution Variables
            VESAResolutionRefreshRate800x600P30 = false;
            VESAResolutionRefreshRate800x600P60 = false;
            VESAResolutionRefreshRate1024x768P30 = false;

            VESAResolutionRefreshRate1024x768P60 = false;
            VESAResolutionRefreshRate1152x864P30 = false;
            VESAResolutionRefreshRate1152x864P60 = false;

             VESAResolutionRefreshRate1280x768P30 = false;
            VESAResolutionRefreshRate1280x768P60 = false;
            VESAResolutionRefreshRate1280x800P30 = false;
        	
            VESAResolutionRefreshRate1280x800P60 = false;
            VESAResolutionRefreshRate1360x768P30 = false;
            VESAResolutionRefreshRate1360x768P60 = false;

            VESAResolutionRefreshRate1366x768P30 = false;
            VESAResolutionRefreshRate1366x768P60 = false;
            VESAResolutionRefreshRate1280x1024P30 = false;
        	
            VESAResolutionRefreshRate1280x1024P60 = false;
            VESAResolutionRefreshRate1400x1050P30 = false;
            VESAResolutionRefreshRate1400x1050P60 = false;

            VESAResolutionRefreshRate1440x900P30 = false;
            VESAResolutionRefreshRate1440x900P60 = false;
            VESAResolutionRefreshRate1600x900P30 = false;
        	
            VESAResolutionRefreshRate1600x900P60 = false;
            VESAResolutionRefreshRate1600x1200P30 = false;
            VESAResolutionRefreshRate1600x1200P60 = false;

            VESAResolutionRefreshRate1680x1024P30 = false;
            VESAResolutionRefreshRate1680x1024P60 = false;
            VESAResolutionRefreshRate1680x1050P30 = false;
        	
            VESAResolutionRefreshRate1680x1050P60 = false;
            VESAResolutionRefreshRate1920x1200P30 = false;
            VESAResolutionRefreshRate1920x1200P60 = false;

	        // HH Resolution Variables
            HHResolutionRefreshRate800x480P30 = false;
            HHResolutionRefreshRate800x480P60 = false;
            HHResolutionRefreshRate854x480P30 = false;
        	
            HHResolutionRefreshRate854x480P60 = false;
            HHResolutionRefreshRate864x480P30 = false;
            HHResolutionRefreshRate864x480P60 = false;

            HHResolutionRefreshRate640x360P30 = false;
            HHResolutionRefreshRate640x360P60 = false;
            HHResolutionRefreshRate960x540P30 = false;

            HHResolutionRefreshRate960x540P60 = false;
            HHResolutionRefreshRate848x480P30 = false;
            HHResolutionRefreshRate848x480P60 = false;

            // IndexToCEA is what the parser yields for a native byte with both low bits clear, so
            // a reset object and a parsed all-zero buffer hold the same values.
            NativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToCEA;
            NativeResolutionModeIndex = 0;

	       //H.264 Codec Variables
            ProfileCBP = false;
            ProfileCHP = false;
            LevelsH264L3_1 = false;
            LevelsH264L3_2 = false;
            LevelsH264L4 = false;
            LevelsH264L4_1 = false;
            LevelsH264L4_2 = false;

            LatencyField = 0;
            MinSliceSizeField = 0;
            SliceEncodingParAllowedNumberSlicesPerPictureMinus1 = 0;
            SliceEncodingParRatioOfMaxMinSliceSize = 0;

            VideoFrameRateControlSupported = false;
            VideoFrameRateControlAllowedTimeInterval = 0;
            VideoFrameRateControlChangeSupported = false;

        }

        /// <summary>
        /// Parses source at once. The bool from InitObjectFromByteArray is not checked, so if the
        /// buffer check fails the fields keep their default values and Reset is not called. The 21
        /// passed to the base matches the number of bytes this class reads and writes.
        /// </summary>
        public DCWFDVideoFormats(byte[] source, int start, int len)
            : base(21)
        {
            InitObjectFromByteArray(source, start, len);
        }

        /// <summary>
        /// Creates an instance through Reset, ready for fields to be set and then serialised with
        /// CopyToByteArray.
        /// </summary>
        public DCWFDVideoFormats()
            : base(21)
        {
            Reset();
        }

        /// <summary>
        /// Serialises the fields into 21 bytes at dest[start] in the same order
        /// InitObjectFromByteArray reads them, building each bitmap from zero by ORing in the enum
        /// bit for every true flag, and returns _fieldSize. Each 32-bit and 16-bit value is split
        /// with GetByte using indexes 0 to 3 (or 0 and 1) in that order.
        /// </summary>
        public override int CopyToByteArray(byte[] dest, int start, int maxLen)
        {
            // temp starts at zero so only true flags contribute bits; with only 640x480P60 and
            // 1920x1080P60 set it ends as 0x00000101.
            UInt32 temp = 0;

            if (CEAResolutionRefreshRate640x480P60)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate640x480P60);

            if (CEAResolutionRefreshRate720x480P60)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate720x480P60);
	        
            if (CEAResolutionRefreshRate720x480I60)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate720x480I60);

	        if (CEAResolutionRefreshRate720x576P50)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate720x576P50);

	        if (CEAResolutionRefreshRate720x576I50)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate720x576I50);

            if (CEAResolutionRefreshRate1280x720P30)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P30);

            if (CEAResolutionRefreshRate1280x720P60)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P60);
	        
            if (CEAResolutionRefreshRate1920x1080P30)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P30);

            if (CEAResolutionRefreshRate1920x1080P60)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P60);

	        if (CEAResolutionRefreshRate1920x1080I60)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080I60);

	        if (CEAResolutionRefreshRate1280x720P25)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P25);
        	
            if (CEAResolutionRefreshRate1280x720P50)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P50);

	        if (CEAResolutionRefreshRate1920x1080P25)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P25);
	        
            if (CEAResolutionRefreshRate1920x1080P50)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P50);

	        if (CEAResolutionRefreshRate1920x1080I50)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080I50);
	        
            if (CEAResolutionRefreshRate1280x720P24)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1280x720P24);

	        if (CEAResolutionRefreshRate1920x1080P24)
                temp = (UInt32)(temp | (UInt32)CEABitMaps.CEAResolutionRefreshRate1920x1080P24);

	        // CEA word goes to offsets 0 to 3.
	        dest[start++] = GetByte(temp, 0);
	        dest[start++] = GetByte(temp, 1);
	        dest[start++] = GetByte(temp, 2);
	        dest[start++] = GetByte(temp, 3);
	       
	        // Cleared before the VESA flags so no CEA bits leak into the VESA word.
	        temp = 0;

	        // Same bit assignments as in parsing, so a flag read as true is written back to the
	        // bit it came from.
	        if (VESAResolutionRefreshRate800x600P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate800x600P30);

	        if (VESAResolutionRefreshRate800x600P60)
	            temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate800x600P60);
	        
            if (VESAResolutionRefreshRate1024x768P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1024x768P30);

	        if (VESAResolutionRefreshRate1024x768P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1024x768P60);

	        if (VESAResolutionRefreshRate1152x864P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1152x864P30);

	        if (VESAResolutionRefreshRate1152x864P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1152x864P60);

	        if (VESAResolutionRefreshRate1280x768P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x768P30);

	        if (VESAResolutionRefreshRate1280x768P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x768P60);

	        if (VESAResolutionRefreshRate1280x800P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x800P30);

	        if (VESAResolutionRefreshRate1280x800P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x800P60);

	        if (VESAResolutionRefreshRate1360x768P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1360x768P30);

	        if (VESAResolutionRefreshRate1360x768P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1360x768P60);
        	
            if (VESAResolutionRefreshRate1366x768P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1366x768P30);

	        if (VESAResolutionRefreshRate1366x768P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1366x768P60);
        	
            if (VESAResolutionRefreshRate1280x1024P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x1024P30);
	        
            if (VESAResolutionRefreshRate1280x1024P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1280x1024P60);

	        if (VESAResolutionRefreshRate1400x1050P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1400x1050P30);

	        if (VESAResolutionRefreshRate1400x1050P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1400x1050P60);

	        if (VESAResolutionRefreshRate1440x900P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1440x900P30);
	        
            if (VESAResolutionRefreshRate1440x900P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1440x900P60);
	        
            if (VESAResolutionRefreshRate1600x900P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x900P30);
        	
            if (VESAResolutionRefreshRate1600x900P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x900P60);
	        
            if (VESAResolutionRefreshRate1600x1200P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x1200P30);

	        if (VESAResolutionRefreshRate1600x1200P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1600x1200P60);

	        if (VESAResolutionRefreshRate1680x1024P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1024P30);

	        if (VESAResolutionRefreshRate1680x1024P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1024P60);

	        if (VESAResolutionRefreshRate1680x1050P30)
                temp = (UInt32)(temp |(UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1050P30);
        	
            if (VESAResolutionRefreshRate1680x1050P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1680x1050P60);

	        if (VESAResolutionRefreshRate1920x1200P30)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1920x1200P30);
	        
            if (VESAResolutionRefreshRate1920x1200P60)
                temp = (UInt32)(temp | (UInt32)VESABitMaps.VESAResolutionRefreshRate1920x1200P60);

	        // VESA word goes to offsets 4 to 7.
	        dest[start++] = GetByte(temp, 0);
	        dest[start++] = GetByte(temp, 1);
	        dest[start++] = GetByte(temp, 2);
	        dest[start++] = GetByte(temp, 3);
	        
	        // Cleared again so the HH word starts empty.
	        temp = 0;

	        if (HHResolutionRefreshRate800x480P30)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate800x480P30);
        	
            if (HHResolutionRefreshRate800x480P60)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate800x480P60);

	        if (HHResolutionRefreshRate854x480P30)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate854x480P30);

            if (HHResolutionRefreshRate854x480P60)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate854x480P60);

	        if (HHResolutionRefreshRate864x480P30)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate864x480P30);

	        if (HHResolutionRefreshRate864x480P60)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate864x480P60);

	        if (HHResolutionRefreshRate640x360P30)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate640x360P30);
	        
            if (HHResolutionRefreshRate640x360P60)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate640x360P60);

	        if (HHResolutionRefreshRate960x540P30)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate960x540P30);
        	
            if (HHResolutionRefreshRate960x540P60)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate960x540P60);

	        if (HHResolutionRefreshRate848x480P30)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate848x480P30);
	        
            if (HHResolutionRefreshRate848x480P60)
                temp = (UInt32)(temp | (UInt32)HHBitMaps.HHResolutionRefreshRate848x480P60);

	        // HH word goes to offsets 8 to 11.
	        dest[start++] = GetByte(temp, 0);
	        dest[start++] = GetByte(temp, 1);
	        dest[start++] = GetByte(temp, 2);
	        dest[start++] =  GetByte(temp, 3);
	        
            // Anything other than IndexToVESA or IndexToHH is written with low bits 0x00, the same
            // as CEA.
            byte temp1 = 0;
	        if (NativeResolutionRefreshRateIndex == NativeResolutionRefreshRateIndexes.IndexToVESA)
                temp1 = 0x01;
	        else if (NativeResolutionRefreshRateIndex == NativeResolutionRefreshRateIndexes.IndexToHH)
                temp1 = 0x02;
	        else
                temp1 = 0x00;
	        // The mode index is shifted into bits 3 to 7: mode 4 with IndexToHH gives 0x02 | 0x20
	        // = 0x22, the same byte the parser turns back into those two values. The result is
	        // cast to byte, so only indexes 0 to 31 fit.
	        dest[start++] = (byte)(temp1 | (NativeResolutionModeIndex << 3));

	        // Profile byte at offset 13, built from zero.
	        temp1 = 0;

	        if (ProfileCBP)
                temp1 = (byte)(temp1 | (byte)ProfileBitMaps.ProfileCBP);
	        if (ProfileCHP) 
                temp1 = (byte)(temp1 | (byte)ProfileBitMaps.ProfileCHP);

	        dest[start++] = temp1;

            // Level byte at offset 14, one bit per true level flag.
            temp1 = 0;

	        if (LevelsH264L3_1) 
                temp1 = (byte)(temp1 | (byte)LevelBitMaps.Level3_1);
	        if (LevelsH264L3_2) 
                temp1 = (byte)(temp1 | (byte)LevelBitMaps.Level3_2);
	        if (LevelsH264L4)
                temp1 = (byte)(temp1 | (byte)LevelBitMaps.Level4);
	        if (LevelsH264L4_1)
                temp1 = (byte)(temp1 | (byte)LevelBitMaps.Level4_1);
	        if (LevelsH264L4_2)
                temp1 = (byte)(temp1 | (byte)LevelBitMaps.Level4_2);

	        dest[start++] = temp1;

            // Latency at offset 15; the cast keeps only the low eight bits of the int.
            dest[start++] = (byte)LatencyField;

            // Minimum slice size at offsets 16 and 17; the cast to UInt16 keeps the low 16 bits.
            dest[start++] = GetByte((UInt16)MinSliceSizeField, 0);
            dest[start++] = GetByte((UInt16)MinSliceSizeField, 1);

	        // The ratio is shifted into bits 10 to 12 and each part is masked, so a value wider
	        // than its field loses its upper bits instead of spilling into the other field. Ratio
	        // 3 and slice value 5 give 0x0C00 | 0x0005 = 0x0C05; ratio 9 would become 0x2400 &
	        // 0x1C00 = 0x0400 and read back as 1.
	        UInt16 temp2 = 0;
            UInt16 tmp_ratio = (UInt16)((UInt16)this.SliceEncodingParRatioOfMaxMinSliceSize << 10);
            temp2 = (UInt16)(temp2 | ((UInt16)this.SliceEncodingParAllowedNumberSlicesPerPictureMinus1 & (UInt16)SliceEncodingBitMaps.MaxSlicesPerPicture));
            temp2 = (UInt16)(temp2 | (tmp_ratio & (UInt16)SliceEncodingBitMaps.RatioMaxMin));

            // Slice-encoding word at offsets 18 and 19.
            dest[start++] = GetByte(temp2, 0);
            dest[start++] = GetByte(temp2, 1);
	        
            // Frame-rate-control byte at offset 20; interval 5 with both flags set gives 0x01 |
            // 0x0A | 0x10 = 0x1B, the byte parsed in the example above.
            temp1 = 0;

	        if (VideoFrameRateControlSupported)
                temp1 = (byte)(temp1 | (byte)VideoFrameControlBitMaps.VideoFrameSupport);

            // The interval is shifted into bits 1 to 3 and masked with 0x0E, so only 0 to 7
            // round-trip; 9 is written as 0x12 & 0x0E = 0x02 and reads back as 1.
            temp1 = (byte)(temp1 | (byte)((byte)(this.VideoFrameRateControlAllowedTimeInterval << 1) & (byte)VideoFrameControlBitMaps.AllowedTimeInterval));
            if (VideoFrameRateControlChangeSupported)
                temp1 = (byte)(temp1 | (byte)VideoFrameControlBitMaps.SupportFrameRateChange);
	        
            dest[start++] = temp1;

	        // Returns the base class's _fieldSize rather than a count computed here; the bytes
	        // written above number 21.
	        return _fieldSize;
        }

        /// <summary>
        /// Overrides the identifier hook; the value is DCWFDSubElementID.DCWFDVideoFormats narrowed
        /// to a byte.
        /// </summary>
        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDVideoFormats;
        }
    }
}
