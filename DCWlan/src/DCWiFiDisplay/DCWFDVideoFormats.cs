/*
 * Parses and builds a fixed 21-byte video formats subelement: three 32-bit words of resolution and
 * refresh-rate flags, then a native resolution byte, a profile byte, a level byte, a latency byte,
 * a 16-bit minimum slice size, a 16-bit slice encoding word and a frame-rate control byte. Each
 * public field stands for one bit or one bit range of that layout. InitObjectFromByteArray and
 * CopyToByteArray walk the layout in the same order and use the same private enums as masks, so a
 * field read at one offset is written back at the same offset. Reset clears every field, and the
 * parameterless constructor relies on it. SubElementId reports which subelement this is.
 */
using System;

namespace Pritebex.DCWiFiDisplay
{
    /**
    * Video format subelement
    */
    public class DCWFDVideoFormats : DCWFDInfoSubElement
    {
        /// <summary>
        /// Single-bit masks for the first 32-bit word. The 17 members cover bits 0 to 16, so bits
        /// 17 to 31 of that word are ignored when parsing and are always written as zero.
        /// </summary>
        enum CEABitMaps
        {
            CEAResolutionRefreshRate640x480P60 = 1,
            CEAResolutionRefreshRate720x480P60 = 2,
            CEAResolutionRefreshRate720x480I60 = 4,
            CEAResolutionRefreshRate720x576P50 = 8,
            CEAResolutionRefreshRate720x576I50 = 16,
            CEAResolutionRefreshRate1280x720P30 = 32,
            CEAResolutionRefreshRate1280x720P60 = 64,
            CEAResolutionRefreshRate1920x1080P30 = 128,
            CEAResolutionRefreshRate1920x1080P60 = 256,
            CEAResolutionRefreshRate1920x1080I60 = 512,
            CEAResolutionRefreshRate1280x720P25 = 1024,
            CEAResolutionRefreshRate1280x720P50 = 2048,
            CEAResolutionRefreshRate1920x1080P25 = 4096,
            CEAResolutionRefreshRate1920x1080P50 = 8192,
            CEAResolutionRefreshRate1920x1080I50 = 16384,
            CEAResolutionRefreshRate1280x720P24 = 32768,
            CEAResolutionRefreshRate1920x1080P24 = 65536
        };

        /// <summary>
        /// Single-bit masks for the second 32-bit word. The 30 members cover bits 0 to 29, so bits
        /// 30 and 31 are ignored when parsing and are always written as zero.
        /// </summary>
        enum VESABitMaps
        {
            VESAResolutionRefreshRate800x600P30 = 1,
            VESAResolutionRefreshRate800x600P60 = 2,
            VESAResolutionRefreshRate1024x768P30 = 4,
            VESAResolutionRefreshRate1024x768P60 = 8,
            VESAResolutionRefreshRate1152x864P30 = 16,
            VESAResolutionRefreshRate1152x864P60 = 32,
            VESAResolutionRefreshRate1280x768P30 = 64,
            VESAResolutionRefreshRate1280x768P60 = 128,
            VESAResolutionRefreshRate1280x800P30 = 256,
            VESAResolutionRefreshRate1280x800P60 = 512,
            VESAResolutionRefreshRate1360x768P30 = 1024,
            VESAResolutionRefreshRate1360x768P60 = 2048,
            VESAResolutionRefreshRate1366x768P30 = 4096,
            VESAResolutionRefreshRate1366x768P60 = 8192,
            VESAResolutionRefreshRate1280x1024P30 = 16384,
            VESAResolutionRefreshRate1280x1024P60 = 32768,
            VESAResolutionRefreshRate1400x1050P30 = 65536,
            VESAResolutionRefreshRate1400x1050P60 = 131072,
            VESAResolutionRefreshRate1440x900P30 = 262144,
            VESAResolutionRefreshRate1440x900P60 = 524288,
            VESAResolutionRefreshRate1600x900P30 = 1048576,
            VESAResolutionRefreshRate1600x900P60 = 2097152,
            VESAResolutionRefreshRate1600x1200P30 = 4194304,
            VESAResolutionRefreshRate1600x1200P60 = 8388608,
            VESAResolutionRefreshRate1680x1024P30 = 16777216,
            VESAResolutionRefreshRate1680x1024P60 = 33554432,
            VESAResolutionRefreshRate1680x1050P30 = 67108864,
            VESAResolutionRefreshRate1680x1050P60 = 134217728,
            VESAResolutionRefreshRate1920x1200P30 = 268435456,
            VESAResolutionRefreshRate1920x1200P60 = 536870912,
        };

        /// <summary>
        /// Single-bit masks for the third 32-bit word. The 12 members cover bits 0 to 11, so bits
        /// 12 to 31 are ignored when parsing and are always written as zero.
        /// </summary>
        enum HHBitMaps
        {
            HHResolutionRefreshRate800x480P30 = 1,
            HHResolutionRefreshRate800x480P60 = 2,
            HHResolutionRefreshRate854x480P30 = 4,
            HHResolutionRefreshRate854x480P60 = 8,
            HHResolutionRefreshRate864x480P30 = 16,
            HHResolutionRefreshRate864x480P60 = 32,
            HHResolutionRefreshRate640x360P30 = 64,
            HHResolutionRefreshRate640x360P60 = 128,
            HHResolutionRefreshRate960x540P30 = 256,
            HHResolutionRefreshRate960x540P60 = 512,
            HHResolutionRefreshRate848x480P30 = 1024,
            HHResolutionRefreshRate848x480P60 = 2048,
        };

        /// <summary>
        /// Each of these flags mirrors the CEABitMaps bit of the same name in the first word. A
        /// parse overwrites all of them, so a flag never carries over from an earlier buffer.
        /// </summary>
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
        /// <summary>
        /// Each of these flags mirrors the VESABitMaps bit of the same name in the second word, at
        /// offsets 4 to 7 of the subelement.
        /// </summary>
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
        /// <summary>
        /// Each of these flags mirrors the HHBitMaps bit of the same name in the third word, at
        /// offsets 8 to 11 of the subelement.
        /// </summary>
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
        /// Taken from the two low bits of the native byte at offset 12. Bit 0 selects IndexToVESA,
        /// bit 1 selects IndexToHH, and neither bit selects IndexToCEA.
        /// </summary>
        public NativeResolutionRefreshRateIndexes nativeResolutionRefreshRateIndex;
        /// <summary>
        /// Upper five bits of the native byte. A parse can only produce values from 0 to 31.
        /// </summary>
        public int nativeResolutionModeIndex;
        /// <summary>
        /// profileCBP is bit 0 and profileCHP is bit 1 of the byte at offset 13. The other six bits
        /// of that byte are ignored on read and written as zero.
        /// </summary>
        public bool profileCBP;
        public bool profileCHP;

        /// <summary>
        /// Masks for the profile byte. They share the same enum values that both the parse and the
        /// build use, so the two stay in step.
        /// </summary>
        enum ProfileBitMaps
        {
            ProfileCHP = 2,
            ProfileCBP = 1
        };

        /// <summary>
        /// Bits 0 to 4 of the byte at offset 14, one flag per LevelBitMaps member. Bits 5 to 7 of
        /// that byte are ignored on read and written as zero.
        /// </summary>
        public bool LevelsH264L3_1;
        public bool LevelsH264L3_2;
        public bool LevelsH264L4;
        public bool LevelsH264L4_1;
        public bool LevelsH264L4_2;

        /// <summary>
        /// Single-bit masks for the level byte, covering bits 0 to 4.
        /// </summary>
        enum LevelBitMaps
        {
            Level4_2 = 16,
            Level4_1 = 8,
            Level4 = 4,
            Level3_2 = 2,
            Level3_1 = 1
        };

        /// <summary>
        /// Raw byte at offset 15, so a parsed value is between 0 and 255.
        /// </summary>
        public int latencyField;
        /// <summary>
        /// 16-bit value at offsets 16 and 17, read most significant byte first, so a parsed value
        /// is between 0 and 65535.
        /// </summary>
        public int minSliceSizeField;

        /// <summary>
        /// MaxSlicesPerPicture (1023, 0x3FF) masks bits 0 to 9 and RatioMaxMin (7168, 0x1C00) masks
        /// bits 10 to 12 of the slice encoding word. Bits 13 to 15 belong to neither mask, so they
        /// are dropped on read and written as zero.
        /// </summary>
        enum SliceEncodingBitMaps
        {
            RatioMaxMin = 7168,
            MaxSlicesPerPicture = 1023
        };

        /// <summary>
        /// Low ten bits of the slice encoding word, so a parsed value is between 0 and 1023. The
        /// value is stored exactly as read, with no one added.
        /// </summary>
        public int sliceEncodingParAllowedNumberSlicesPerPictureMinus1;
        /// <summary>
        /// Bits 10 to 12 of the slice encoding word, shifted down to the range 0 to 7.
        /// </summary>
        public int sliceEncodingParRatioOfMaxMinSliceSize;
        /// <summary>
        /// Bit 0 of the frame-rate control byte at offset 20.
        /// </summary>
        public bool videoFrameRateControlSupported;
        /// <summary>
        /// Bits 1 to 3 of the frame-rate control byte, shifted down to the range 0 to 7.
        /// </summary>
        public int videoFrameRateControlAllowedTimeInterval;
        /// <summary>
        /// Bit 4 of the frame-rate control byte.
        /// </summary>
        public bool videoFrameRateControlChangeSupported;

        /// <summary>
        /// Masks for the frame-rate control byte. VideoFrameSupport is bit 0, AllowedTimeInterval
        /// (14, binary 1110) is bits 1 to 3, and SupportFrameRateChange is bit 4. Bits 5 to 7 are
        /// not used.
        /// </summary>
        enum VideoFrameControlBitMaps
        {
            SupportFrameRateChange = 16,
            AllowedTimeInterval = 14,
            VideoFrameSupport = 1
        };

        /// <summary>
        /// If CheckBufferSize rejects the buffer, the method returns false before any field is
        /// assigned, so the object keeps its previous values. Otherwise it reads exactly 21 bytes
        /// from start to start+20 in a fixed order, overwrites every field and returns true.
        /// Multi-byte values are read most significant byte first.
        /// </summary>
        protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
        {
            uint tmp32;
            byte Tmp8;

            // No byte is read before this check passes. That is why a rejected buffer leaves every
            // field unchanged.
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }
            // Builds the first word from offsets 0 to 3, most significant byte first. Example:
            // bytes 0x00, 0x01, 0x00, 0x81 give 0x00010081. That sets 640x480P60 (mask 1),
            // 1920x1080P30 (mask 128) and 1920x1080P24 (mask 65536) to true, and every other CEA
            // flag to false.
            tmp32 = (uint)displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            // Each flag is true exactly when its mask bit is set. Bits outside the 17 masks have
            // no effect.
            CEAResolutionRefreshRate640x480P60 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate640x480P60) != 0 ? true : false);
            CEAResolutionRefreshRate720x480P60 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate720x480P60) != 0 ? true : false);
            CEAResolutionRefreshRate720x480I60 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate720x480I60) != 0 ? true : false);
            CEAResolutionRefreshRate720x576P50 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate720x576P50) != 0 ? true : false);
            CEAResolutionRefreshRate720x576I50 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate720x576I50) != 0 ? true : false);
            CEAResolutionRefreshRate1280x720P30 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1280x720P30) != 0 ? true : false);
            CEAResolutionRefreshRate1280x720P60 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1280x720P60) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080P30 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080P30) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080P60 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080P60) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080I60 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080I60) != 0 ? true : false);
            CEAResolutionRefreshRate1280x720P25 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1280x720P25) != 0 ? true : false);
            CEAResolutionRefreshRate1280x720P50 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1280x720P50) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080P25 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080P25) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080P50 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080P50) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080I50 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080I50) != 0 ? true : false);
            CEAResolutionRefreshRate1280x720P24 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1280x720P24) != 0 ? true : false);
            CEAResolutionRefreshRate1920x1080P24 = ((tmp32 & (uint)CEABitMaps.CEAResolutionRefreshRate1920x1080P24) != 0 ? true : false);

            // tmp32 is overwritten by the first assignment here rather than ORed into. Because of
            // that, the CEA bits cannot leak into this second word, which starts at offset 4.
            tmp32 = (uint)displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            // Same bit test as for the CEA word. Bits 30 and 31 of this word are not looked at.
            VESAResolutionRefreshRate800x600P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate800x600P30) != 0 ? true : false);
            VESAResolutionRefreshRate800x600P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate800x600P60) != 0 ? true : false);
            VESAResolutionRefreshRate1024x768P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1024x768P30) != 0 ? true : false);
            VESAResolutionRefreshRate1024x768P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1024x768P60) != 0 ? true : false);
            VESAResolutionRefreshRate1152x864P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1152x864P30) != 0 ? true : false);
            VESAResolutionRefreshRate1152x864P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1152x864P60) != 0 ? true : false);
            VESAResolutionRefreshRate1280x768P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1280x768P30) != 0 ? true : false);
            VESAResolutionRefreshRate1280x768P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1280x768P60) != 0 ? true : false);
            VESAResolutionRefreshRate1280x800P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1280x800P30) != 0 ? true : false);
            VESAResolutionRefreshRate1280x800P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1280x800P60) != 0 ? true : false);
            VESAResolutionRefreshRate1360x768P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1360x768P30) != 0 ? true : false);
            VESAResolutionRefreshRate1360x768P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1360x768P60) != 0 ? true : false);
            VESAResolutionRefreshRate1366x768P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1366x768P30) != 0 ? true : false);
            VESAResolutionRefreshRate1366x768P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1366x768P60) != 0 ? true : false);
            VESAResolutionRefreshRate1280x1024P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1280x1024P30) != 0 ? true : false);
            VESAResolutionRefreshRate1280x1024P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1280x1024P60) != 0 ? true : false);
            VESAResolutionRefreshRate1400x1050P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1400x1050P30) != 0 ? true : false);
            VESAResolutionRefreshRate1400x1050P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1400x1050P60) != 0 ? true : false);
            VESAResolutionRefreshRate1440x900P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1440x900P30) != 0 ? true : false);
            VESAResolutionRefreshRate1440x900P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1440x900P60) != 0 ? true : false);
            VESAResolutionRefreshRate1600x900P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1600x900P30) != 0 ? true : false);
            VESAResolutionRefreshRate1600x900P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1600x900P60) != 0 ? true : false);
            VESAResolutionRefreshRate1600x1200P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1600x1200P30) != 0 ? true : false);
            VESAResolutionRefreshRate1600x1200P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1600x1200P60) != 0 ? true : false);
            VESAResolutionRefreshRate1680x1024P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1680x1024P30) != 0 ? true : false);
            VESAResolutionRefreshRate1680x1024P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1680x1024P60) != 0 ? true : false);
            VESAResolutionRefreshRate1680x1050P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1680x1050P30) != 0 ? true : false);
            VESAResolutionRefreshRate1680x1050P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1680x1050P60) != 0 ? true : false);
            VESAResolutionRefreshRate1920x1200P30 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1920x1200P30) != 0 ? true : false);
            VESAResolutionRefreshRate1920x1200P60 = ((tmp32 & (uint)VESABitMaps.VESAResolutionRefreshRate1920x1200P60) != 0 ? true : false);

            // Third word, from offsets 8 to 11, assembled in the same most-significant-first
            // order.
            tmp32 = (uint)displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            tmp32 <<= 8;
            tmp32 |= displayIEs[start];
            start++;
            // Only bits 0 to 11 are tested. Bits 12 to 31 of this word are not looked at.
            HHResolutionRefreshRate800x480P30 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate800x480P30) != 0 ? true : false);
            HHResolutionRefreshRate800x480P60 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate800x480P60) != 0 ? true : false);
            HHResolutionRefreshRate854x480P30 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate854x480P30) != 0 ? true : false);
            HHResolutionRefreshRate854x480P60 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate854x480P60) != 0 ? true : false);
            HHResolutionRefreshRate864x480P30 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate864x480P30) != 0 ? true : false);
            HHResolutionRefreshRate864x480P60 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate864x480P60) != 0 ? true : false);
            HHResolutionRefreshRate640x360P30 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate640x360P30) != 0 ? true : false);
            HHResolutionRefreshRate640x360P60 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate640x360P60) != 0 ? true : false);
            HHResolutionRefreshRate960x540P30 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate960x540P30) != 0 ? true : false);
            HHResolutionRefreshRate960x540P60 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate960x540P60) != 0 ? true : false);
            HHResolutionRefreshRate848x480P30 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate848x480P30) != 0 ? true : false);
            HHResolutionRefreshRate848x480P60 = ((tmp32 & (uint)HHBitMaps.HHResolutionRefreshRate848x480P60) != 0 ? true : false);
            // Native resolution byte at offset 12. It packs the table selector in the low bits and
            // the mode index in the upper five bits.
            Tmp8 = displayIEs[start];
            start += 1;
            // The shift drops the three low bits. Example: 0x29 (41) gives mode index 5, and its
            // bit 0 then selects VESA.
            nativeResolutionModeIndex = Tmp8 >> 3;
            // Bit 0 is tested before bit 1, so a byte with both bits set (low bits 3) selects
            // IndexToVESA. Bit 2 is not tested by either branch.
            if ((Tmp8 & 1) == 1)
            {
                nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToVESA;
            }
            else if ((Tmp8 & 2) == 2)
            {
                nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToHH;
            }
            else
            {
                nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToCEA;
            }
            // Profile byte at offset 13. Only bits 0 and 1 are read.
            Tmp8 = displayIEs[start];
            start += 1;
            profileCBP = (Tmp8 & (byte)ProfileBitMaps.ProfileCBP) != 0 ? true : false;
            profileCHP = (Tmp8 & (byte)ProfileBitMaps.ProfileCHP) != 0 ? true : false;
            // Level byte at offset 14. Only bits 0 to 4 are read.
            Tmp8 = displayIEs[start];
            start += 1;
            LevelsH264L3_1 = (Tmp8 & (byte)LevelBitMaps.Level3_1) != 0 ? true : false;
            LevelsH264L3_2 = (Tmp8 & (byte)LevelBitMaps.Level3_2) != 0 ? true : false;
            LevelsH264L4 = (Tmp8 & (byte)LevelBitMaps.Level4) != 0 ? true : false;
            LevelsH264L4_1 = (Tmp8 & (byte)LevelBitMaps.Level4_1) != 0 ? true : false;
            LevelsH264L4_2 = (Tmp8 & (byte)LevelBitMaps.Level4_2) != 0 ? true : false;
            // Latency byte at offset 15, stored without any masking.
            Tmp8 = displayIEs[start];
            start += 1;
            latencyField = Tmp8;

            // Minimum slice size from offsets 16 and 17, most significant byte first. Example:
            // 0x01, 0x00 gives 256.
            UInt16 Tmp16;
            Tmp16 = (UInt16)displayIEs[start];
            start++;
            Tmp16 <<= 8;
            Tmp16 |= displayIEs[start];
            start++;
            minSliceSizeField = Tmp16;
            // Slice encoding word from offsets 18 and 19, most significant byte first. Both of its
            // fields are then taken from this single value.
            Tmp16 = (UInt16)displayIEs[start];
            start++;
            Tmp16 <<= 8;
            Tmp16 |= displayIEs[start];
            start++;
            // Keeps bits 0 to 9 only. Example: 0x0C07 (3079) gives 7.
            sliceEncodingParAllowedNumberSlicesPerPictureMinus1 =
                (Tmp16 & (UInt16) SliceEncodingBitMaps.MaxSlicesPerPicture);
            // The mask keeps bits 10 to 12 and the shift moves them down. Example: 0x0C07 & 0x1C00
            // = 0x0C00, and shifting that right by 10 gives 3.
            sliceEncodingParRatioOfMaxMinSliceSize =
                (Tmp16 & (UInt16) SliceEncodingBitMaps.RatioMaxMin) >> 10;
            // Frame-rate control byte at offset 20, the last byte of the subelement.
            Tmp8 = displayIEs[start];
            start += 1;
            // Bit 0 of the frame-rate control byte.
            videoFrameRateControlSupported = (Tmp8 &
                (byte)VideoFrameControlBitMaps.VideoFrameSupport) != 0 ? true : false;
            // Mask then shift. Example: byte 27 (binary 11011) gives 27 & 14 = 10, and shifting
            // right by 1 gives an interval of 5.
            videoFrameRateControlAllowedTimeInterval = (int)((Tmp8 &
                (byte)VideoFrameControlBitMaps.AllowedTimeInterval) >> 1);
            // Bit 4. With byte 27 this is true, and bit 0 makes the support flag true as well.
            videoFrameRateControlChangeSupported = (Tmp8 &
                (byte)VideoFrameControlBitMaps.SupportFrameRateChange) != 0 ? true : false;

            // Exactly 21 bytes were consumed. start is a by-value parameter, so its advance is not
            // visible to the caller.
            return true;
        }
        /// <summary>
        /// Puts the object in its empty state: all flags false, all numbers zero, and the native
        /// index set to IndexToCEA. Building right after this writes 21 zero bytes, because
        /// IndexToCEA encodes as 0 in the native byte.
        /// </summary>
        protected override void Reset()
        {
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
            // IndexToCEA is the case the parse picks when neither low bit is set. That keeps the
            // reset state consistent with an all-zero native byte.
            nativeResolutionRefreshRateIndex = NativeResolutionRefreshRateIndexes.IndexToCEA;
            nativeResolutionModeIndex = 0;
            profileCBP = false;
            profileCHP = false;
            LevelsH264L3_1 = false;
            LevelsH264L3_2 = false;
            LevelsH264L4 = false;
            LevelsH264L4_1 = false;
            LevelsH264L4_2 = false;
            latencyField = 0;
            minSliceSizeField = 0;
            sliceEncodingParAllowedNumberSlicesPerPictureMinus1 = 0;
            sliceEncodingParRatioOfMaxMinSliceSize = 0;
            videoFrameRateControlSupported = false;
            videoFrameRateControlAllowedTimeInterval = 0;
            videoFrameRateControlChangeSupported = false;
        }

        /// <summary>
        /// 21 is passed to the base class and equals the number of bytes the parse reads. The
        /// result of InitObjectFromByteArray is discarded, so a caller cannot learn from this
        /// constructor whether the size check passed.
        /// </summary>
        public DCWFDVideoFormats(byte[] source, int start, int len) : base(21)
        {
            // A rejected buffer means no field is assigned by this call.
            InitObjectFromByteArray(source, start, len);
        }
        /// <summary>
        /// Produces the empty state described at Reset, ready for fields to be set before
        /// CopyToByteArray.
        /// </summary>
        public DCWFDVideoFormats() : base(21)
        {
            Reset();
        }
        /// <summary>
        /// Writes the same 21-byte layout the parse reads, at offsets start to start+20 of dest.
        /// dest needs at least 21 bytes from start on, or the array writes throw
        /// IndexOutOfRangeException. Fields are written as they stand; Reset and the parse are the
        /// only code here that gives them values.
        /// </summary>
        public override int CopyToByteArray(Byte[] dest, int start, int maxLen)
        {
            // Starts at zero so that only flags that are true contribute a bit, each through an OR
            // with its CEABitMaps mask.
            UInt32 tmp32 = 0;

            if (CEAResolutionRefreshRate640x480P60)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate640x480P60);
            }
            if (CEAResolutionRefreshRate720x480P60)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate720x480P60);
            }
            if (CEAResolutionRefreshRate720x480I60)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate720x480I60);
            }
            if (CEAResolutionRefreshRate720x576P50)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate720x576P50);
            }
            if (CEAResolutionRefreshRate720x576I50)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate720x576I50);
            }
            if (CEAResolutionRefreshRate1280x720P30)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1280x720P30);
            }
            if (CEAResolutionRefreshRate1280x720P60)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1280x720P60);
            }
            if (CEAResolutionRefreshRate1920x1080P30)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080P30);
            }
            if (CEAResolutionRefreshRate1920x1080P60)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080P60);
            }
            if (CEAResolutionRefreshRate1920x1080I60)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080I60);
            }
            if (CEAResolutionRefreshRate1280x720P25)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1280x720P25);
            }
            if (CEAResolutionRefreshRate1280x720P50)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1280x720P50);
            }
            if (CEAResolutionRefreshRate1920x1080P25)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080P25);
            }
            if (CEAResolutionRefreshRate1920x1080P50)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080P50);
            }
            if (CEAResolutionRefreshRate1920x1080I50)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080I50);
            }
            if (CEAResolutionRefreshRate1280x720P24)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1280x720P24);
            }
            if (CEAResolutionRefreshRate1920x1080P24)
            {
                tmp32 |= (UInt32)(CEABitMaps.CEAResolutionRefreshRate1920x1080P24);
            }
            // The four bytes of the word go to offsets 0 to 3 in GetByte index order 0, 1, 2, 3.
            // Which byte each index picks is decided by GetByte.
            dest[start] = GetByte(tmp32, 0);
            start++;
            dest[start] = GetByte(tmp32, 1);
            start++;
            dest[start] = GetByte(tmp32, 2);
            start++;
            dest[start] = GetByte(tmp32, 3);
            start++;

            // Cleared before the VESA flags are ORed in. Without this, CEA bits would also appear
            // in the second word.
            tmp32 = 0;
            if (VESAResolutionRefreshRate800x600P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate800x600P30);
            }
            if (VESAResolutionRefreshRate800x600P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate800x600P60);
            }
            if (VESAResolutionRefreshRate1024x768P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1024x768P30);
            }
            if (VESAResolutionRefreshRate1024x768P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1024x768P60);
            }
            if (VESAResolutionRefreshRate1152x864P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1152x864P30);
            }
            if (VESAResolutionRefreshRate1152x864P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1152x864P60);
            }
            if (VESAResolutionRefreshRate1280x768P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1280x768P30);
            }
            if (VESAResolutionRefreshRate1280x768P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1280x768P60);
            }
            if (VESAResolutionRefreshRate1280x800P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1280x800P30);
            }
            if (VESAResolutionRefreshRate1280x800P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1280x800P60);
            }
            if (VESAResolutionRefreshRate1360x768P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1360x768P30);
            }
            if (VESAResolutionRefreshRate1360x768P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1360x768P60);
            }
            if (VESAResolutionRefreshRate1366x768P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1366x768P30);
            }
            if (VESAResolutionRefreshRate1366x768P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1366x768P60);
            }
            if (VESAResolutionRefreshRate1280x1024P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1280x1024P30);
            }
            if (VESAResolutionRefreshRate1280x1024P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1280x1024P60);
            }
            if (VESAResolutionRefreshRate1400x1050P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1400x1050P30);
            }
            if (VESAResolutionRefreshRate1400x1050P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1400x1050P60);
            }
            if (VESAResolutionRefreshRate1440x900P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1440x900P30);
            }
            if (VESAResolutionRefreshRate1440x900P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1440x900P60);
            }
            if (VESAResolutionRefreshRate1600x900P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1600x900P30);
            }
            if (VESAResolutionRefreshRate1600x900P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1600x900P60);
            }
            if (VESAResolutionRefreshRate1600x1200P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1600x1200P30);
            }
            if (VESAResolutionRefreshRate1600x1200P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1600x1200P60);
            }
            if (VESAResolutionRefreshRate1680x1024P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1680x1024P30);
            }
            if (VESAResolutionRefreshRate1680x1024P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1680x1024P60);
            }
            if (VESAResolutionRefreshRate1680x1050P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1680x1050P30);
            }
            if (VESAResolutionRefreshRate1680x1050P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1680x1050P60);
            }
            if (VESAResolutionRefreshRate1920x1200P30)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1920x1200P30);
            }
            if (VESAResolutionRefreshRate1920x1200P60)
            {
                tmp32 |= (UInt32)(VESABitMaps.VESAResolutionRefreshRate1920x1200P60);
            }
            // Second word, written to offsets 4 to 7 in the same GetByte index order.
            dest[start] = GetByte(tmp32, 0);
            start++;
            dest[start] = GetByte(tmp32, 1);
            start++;
            dest[start] = GetByte(tmp32, 2);
            start++;
            dest[start] = GetByte(tmp32, 3);
            start++;

            // Cleared again so that no VESA bit leaks into the third word.
            tmp32 = 0;
            if (HHResolutionRefreshRate800x480P30)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate800x480P30);
            }
            if (HHResolutionRefreshRate800x480P60)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate800x480P60);
            }
            if (HHResolutionRefreshRate854x480P30)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate854x480P30);
            }
            if (HHResolutionRefreshRate854x480P60)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate854x480P60);
            }
            if (HHResolutionRefreshRate864x480P30)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate864x480P30);
            }
            if (HHResolutionRefreshRate864x480P60)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate864x480P60);
            }
            if (HHResolutionRefreshRate640x360P30)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate640x360P30);
            }
            if (HHResolutionRefreshRate640x360P60)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate640x360P60);
            }
            if (HHResolutionRefreshRate960x540P30)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate960x540P30);
            }
            if (HHResolutionRefreshRate960x540P60)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate960x540P60);
            }
            if (HHResolutionRefreshRate848x480P30)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate848x480P30);
            }
            if (HHResolutionRefreshRate848x480P60)
            {
                tmp32 |= (UInt32)(HHBitMaps.HHResolutionRefreshRate848x480P60);
            }
            // Third word, written to offsets 8 to 11.
            dest[start] = GetByte(tmp32, 0);
            start++;
            dest[start] = GetByte(tmp32, 1);
            start++;
            dest[start] = GetByte(tmp32, 2);
            start++;
            dest[start] = GetByte(tmp32, 3);
            start++;
            /* native resolution refresh rate index */
            Byte Tmp8 = 0;
            // Encodes the selector the way the parse decodes it. IndexToVESA becomes 1, IndexToHH
            // becomes 2, and any other value, including IndexToCEA, becomes 0.
            if (nativeResolutionRefreshRateIndex ==
                    NativeResolutionRefreshRateIndexes.IndexToVESA
                )
            {
                Tmp8 = 1;
            }
            else
            {
                if (nativeResolutionRefreshRateIndex ==
                        NativeResolutionRefreshRateIndexes.IndexToHH
                    )
                {
                    Tmp8 = 2;
                }
                else
                {
                    Tmp8 = 0;
                }
            }
            // Mode index goes into the upper five bits. Example: mode 5 with VESA gives 5<<3 | 1 =
            // 41. Only modes 0 to 31 survive a round trip, because the parse yields at most 31.
            dest[start] = (Byte)(Tmp8 | (nativeResolutionModeIndex << 3));
            start++;
            // Profile byte at offset 13, holding only bits 0 and 1.
            Tmp8 = 0;
            if (profileCBP)
            {
                Tmp8 |= (Byte)(ProfileBitMaps.ProfileCBP);
            }
            if (profileCHP)
            {
                Tmp8 |= (Byte)(ProfileBitMaps.ProfileCHP);
            }
            dest[start] = Tmp8;
            start++;
            // Level byte at offset 14, holding only bits 0 to 4.
            Tmp8 = 0;
            if (LevelsH264L3_1)
            {
                Tmp8 |= (Byte)(LevelBitMaps.Level3_1);
            }
            if (LevelsH264L3_2)
            {
                Tmp8 |= (Byte)(LevelBitMaps.Level3_2);
            }
            if (LevelsH264L4)
            {
                Tmp8 |= (Byte)(LevelBitMaps.Level4);
            }
            if (LevelsH264L4_1)
            {
                Tmp8 |= (Byte)(LevelBitMaps.Level4_1);
            }
            if (LevelsH264L4_2)
            {
                Tmp8 |= (Byte)(LevelBitMaps.Level4_2);
            }
            dest[start] = Tmp8;
            start++;
            // In the default unchecked context the cast keeps the low eight bits, so a latency of
            // 300 is written as 44.
            dest[start] = (Byte)latencyField;
            start++;
            // Offsets 16 and 17, in GetByte index order 0 then 1. The UInt16 cast keeps only the
            // low 16 bits of the field.
            dest[start] = GetByte((UInt16)minSliceSizeField, 0);
            start++;
            dest[start] = GetByte((UInt16)minSliceSizeField, 1);
            start++;


            // Holds the slice encoding word. It starts at zero so bits 13 to 15 are written as
            // zero.
            UInt16 Tmp16 = 0;
            UInt16 Tmp16_1;
            // Moves the ratio into bits 10 to 12 before masking. Example: a ratio of 3 gives 3072
            // (0x0C00).
            Tmp16_1 = (UInt16)(
                    ((UInt16)sliceEncodingParRatioOfMaxMinSliceSize) << 10);
            // Masks the slice count to ten bits, so a value of 1030 is written as 6.
            Tmp16 |= (UInt16)((UInt16)sliceEncodingParAllowedNumberSlicesPerPictureMinus1
                                & (UInt16)SliceEncodingBitMaps.MaxSlicesPerPicture);
            // Masking drops ratio bits above bit 12. Example: a ratio of 9 gives 9216 & 7168 =
            // 1024, which parses back as 1. With a ratio of 3 and a count of 7 the word is 0x0C07.
            Tmp16 |= (UInt16)(Tmp16_1 & (UInt16) SliceEncodingBitMaps.RatioMaxMin);
            // Offsets 18 and 19, in GetByte index order 0 then 1.
            dest[start] = GetByte(Tmp16, 0);
            start++;
            dest[start] = GetByte(Tmp16, 1);
            start++;
            // Frame-rate control byte at offset 20. It starts at zero so bits 5 to 7 stay clear.
            Tmp8 = 0;
            if (videoFrameRateControlSupported)
            {
                Tmp8 |= (Byte)VideoFrameControlBitMaps.VideoFrameSupport;
            }
            // The interval is shifted into bits 1 to 3 and masked, so values above 7 lose their
            // high bits. Example: 9 gives 18 & 14 = 2, which parses back as 1.
            Tmp8 |= (Byte)((videoFrameRateControlAllowedTimeInterval << 1) &
                            (Byte)VideoFrameControlBitMaps.AllowedTimeInterval);
            if (videoFrameRateControlChangeSupported)
            {
                Tmp8 |= (Byte)VideoFrameControlBitMaps.SupportFrameRateChange;
            }
            // Last of the 21 bytes.
            dest[start] = Tmp8;
            start++;

            // Returns the base class's _fieldSize rather than a count computed here. The method
            // writes 21 bytes regardless.
            return _fieldSize;
        }
        /// <summary>
        /// Returns the DCWFDVideoFormats member of DCWFDSubElementID cast to a byte, identifying
        /// this subelement type.
        /// </summary>
        public override byte SubElementId()
        {
            return (byte)DCWFDSubElementID.DCWFDVideoFormats;
        }
    }
}
