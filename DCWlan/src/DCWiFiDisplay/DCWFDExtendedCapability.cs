/*
 * Parses and builds the two-byte extended capability sub-element, whose bits 0 to 3 map to four
 * Boolean flags through ExtendedCapabilityBitMaps. InitObjectFromByteArray reads the two bytes
 * with the first as the high byte and tests each mask. CopyToByteArray rebuilds the 16-bit word
 * from the flags and writes it with GetByte. The other twelve bits are dropped on read and written
 * as zero.
 */
using System;

namespace Pritebex.DCWiFiDisplay
{
    public class DCWFDExtendedCapability : DCWFDInfoSubElement
    {
        /// <summary>
        /// The four flags are bits 0 to 3 of the 16-bit word, in the order declared.
        /// </summary>
        public Boolean extendedCapabilityUIBCSupported;
        public Boolean extendedCapabilityI2CReadWriteSupported;
        public Boolean extendedCapabilityPreferredDisplayModeSupported;
        public Boolean extendedCapabilityStandbyResumeControlSupported;

        private enum ExtendedCapabilityBitMaps
        {
            ExtendedCapabilityUIBCSupported = 0x0001,
            ExtendedCapabilityI2CReadWriteSupported = 0x0002,
            ExtendedCapabilityPreferredDisplayModeSupported  = 0x0004,
            ExtendedCapabilityStandbyResumeControlSupported = 0x0008,
        };

        /// <summary>
        /// Reads exactly two bytes from start; when CheckBufferSize fails it returns false and
        /// leaves the flags as they were.
        /// </summary>
        protected override Boolean InitObjectFromByteArray(Byte[] displayIEs, Int32 start, Int32 len)
        {
            if (!CheckBufferSize(displayIEs, start, len))
            {
                return false;
            }

            UInt16 value16 = 0;

            //BYTE1-BYTE2
            value16 = (ushort)displayIEs[start++];
            // The first byte is shifted into the high half; for example, 00 05 gives 0x0005, which
            // sets the UIBC and preferred display mode flags.
            value16 <<= 8;
            value16 |= (ushort)displayIEs[start++];

            this.extendedCapabilityUIBCSupported =((value16 & (UInt16)ExtendedCapabilityBitMaps.ExtendedCapabilityUIBCSupported ) !=0);
            this.extendedCapabilityI2CReadWriteSupported =((value16 & (UInt16)ExtendedCapabilityBitMaps.ExtendedCapabilityI2CReadWriteSupported) !=0);
            this.extendedCapabilityPreferredDisplayModeSupported =((value16 & (UInt16)ExtendedCapabilityBitMaps.ExtendedCapabilityPreferredDisplayModeSupported) !=0);
            this.extendedCapabilityStandbyResumeControlSupported =((value16 & (UInt16)ExtendedCapabilityBitMaps.ExtendedCapabilityStandbyResumeControlSupported) !=0);
            return true;
        }

        protected override void Reset()
        {
            this.extendedCapabilityUIBCSupported = false;
            this.extendedCapabilityI2CReadWriteSupported = false;
            this.extendedCapabilityPreferredDisplayModeSupported = false;
            this.extendedCapabilityStandbyResumeControlSupported = false;
        }

        /// <summary>
        /// The parse result is ignored, so a rejected buffer leaves all four flags false.
        /// </summary>
        public DCWFDExtendedCapability(Byte[] source, Int32 start, Int32 len)
            : base (2)
        {
            InitObjectFromByteArray(source, start, len);
        }

        public DCWFDExtendedCapability()
            : base(2)
        {
            Reset(); 
        }

       /// <summary>
       /// Writes two bytes at start, so dest must have room for both.
       /// </summary>
       public override Int32 CopyToByteArray(byte[] dest, Int32 start, Int32 maxLen)
        {
            //Start to Fill Extended Capability!
            UInt16 value16 = 0;

            //BYTE1-BYTE2
            if (this.extendedCapabilityUIBCSupported)
            {
                // Plain assignment is enough because this is the first bit placed and value16
                // starts at 0.
                value16 = (UInt16)ExtendedCapabilityBitMaps.ExtendedCapabilityUIBCSupported;
            }
            if(this.extendedCapabilityI2CReadWriteSupported)
            {
               value16 |= (UInt16) ExtendedCapabilityBitMaps.ExtendedCapabilityI2CReadWriteSupported;
            }
            if(this.extendedCapabilityPreferredDisplayModeSupported)
            {
               value16 |= (UInt16) ExtendedCapabilityBitMaps.ExtendedCapabilityPreferredDisplayModeSupported;
            }
            if(this.extendedCapabilityStandbyResumeControlSupported)
            {
               value16 |= (UInt16) ExtendedCapabilityBitMaps.ExtendedCapabilityStandbyResumeControlSupported;
            }

            // The word is split with GetByte indexes 0 and 1.
            dest[start++] = GetByte(value16, 0);
            dest[start++] = GetByte(value16, 1);

            return _fieldSize;
        }

       public override byte SubElementId()
       {
           return (byte)DCWFDSubElementID.DCWFDExtendedCapability;
       }
    }
}
