/*
 * Defines the data types for wireless diagnostics: fixed-size opaque structs for native memory,
 * managed classes that mirror diagnostic readings and statistics, event arguments for test
 * notifications, and a notification record with a raw data pointer. The empty structs carry only a
 * byte size, so marshaling allocates or copies that many bytes without exposing any fields. The
 * managed classes hold plain public fields with no validation. The static lists in GuidEventMap
 * are state shared by all code in the process.
 */
using System;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Collections;
using Microsoft.VisualC;

namespace Pritebex.DCWlan.DiagLib
{
    /// <summary>
    /// The struct declares no fields, so its unmanaged form is an opaque 2060-byte block that can
    /// only be handled as a whole.
    /// </summary>
    [ StructLayout( LayoutKind.Sequential, Size=2060 ) ]
    struct _DCDIAG_NOTIFY_CLIENT_TEST_MSG
    {
    }

    public class DCEventArgs: EventArgs
    {
        public DC_TEST_NOTIFICATION_CODE msgId;
        public DC_TEST_RESULT            result;
        public string                    log;
        public DCEventType               type;

        /// <summary>
        /// Leaves result at its enum's zero value and log as null, so handlers must not assume a
        /// log string is present.
        /// </summary>
        public DCEventArgs( DCEventType type, DC_TEST_NOTIFICATION_CODE msgId )
        {
            this.type    = type; 
            this.msgId   = msgId;
        }

        public DCEventArgs( DCEventType type, DC_TEST_NOTIFICATION_CODE msgId, DC_TEST_RESULT result, string log )
        {
            this.type    = type; 
            this.msgId   = msgId;
            this.result  = result;
            this.log     = log;
        }
    }

    /// <summary>
    /// Same opaque pattern, with a 12-byte unmanaged size.
    /// </summary>
    [ StructLayout( LayoutKind.Sequential, Size=12 ) ]
    struct _DCDIAG_NOTIFY_DIAG_MSG
    {
    }

    [ StructLayout( LayoutKind.Sequential, Size=232 ) ]
    struct _DC_DIAGNOSTICDATA
    {
    }

    /// <summary>
    /// Fields start at zero and the byte arrays start as null until a caller fills them. lRcvRssi
    /// is the only signed reading here.
    /// </summary>
    public class DC_DIAGNOSTICDATA
    {
        public UInt32  ulXmitDataRate;
        public UInt32  ulRcvDataRate;
        public UInt32  ulCurrentChannel;
        public UInt32  ulCurrentFreq;
        public Int32   lRcvRssi;
        public UInt32  ulPowerLevel;
        public UInt32  ulSignalStrength;
        public UInt32  ulSignalQuality;
        public byte[]  ucBSSID;
        public byte[]  ucSSID;
        public UInt32  ulNetworkType;
        public UInt32  ulSecurity;
        public UInt32  ulStationState;
        public UInt32  ulEncryptionAlg;
        public UInt32  ulAuthenticationType;
        public byte[]  ucCountry;
        public UInt16  usMACRev;
        public UInt16  usPHYRev;
        public UInt16  usAnalog5GhzRev;
        public UInt16  usAnalog2GhzRev;
        public UInt32  ulSupportedWirelessModes;
        public UInt32  ulChannelflags;
        public UInt32  ulCurrentExtensionChannel;
        public UInt64  ullUpTime;
        public UInt32  ulPowerMgmt;
        public UInt32  ulQoSInfo;
        public UInt32  ulCCKMEnabled;
        public UInt32  ulMFPEnabled;
        public UInt32  ulPreamble;

    }

    [ StructLayout( LayoutKind.Sequential, Size=464 ) ]
    struct _DC_STATISTICS
    {
    }

    /// <summary>
    /// Each counter is an unsigned 64-bit field starting at zero. Nothing in this class resets or
    /// accumulates them.
    /// </summary>
    public class DC_STATISTICS
    {
	    public UInt64 ullXmitFramesOK;
	    public UInt64 ullXmitMulticastFrames;
	    public UInt64 ullXmitBroadcastFrames;
	    public UInt64 ullXmitUnicastFrames;
	    public UInt64 ullXmitTotalBytes;
        public UInt64 ullXmitBeacons;
        public UInt64 ullXmitFramesRetried;
		public UInt64 ullXmitFramesDropped;
		public UInt64 ullXmitRTSFrames;
        public UInt64 ullXmitRetriedRTScount;
		public UInt64 ullXmitHwAcks;
        public UInt64 ullXmitHwAcksMissing;
		public UInt64 ullXmitCTSFrames;
		public UInt64 ullXmitNoCTSFrames;
		public UInt64 ullRcvFramesOK;
		public UInt64 ullRcvMulticastFrames;
		public UInt64 ullRcvBroadcastFrames;
		public UInt64 ullRcvUnicastFrames;
		public UInt64 ullRcvTotalBytes;
		public UInt64 ullRcvBeacons;
        public UInt64 ullRcvEncryptionErrors;
		public UInt64 ullRcvDuplicateFrames;
        public UInt64 ullRcvAuthenticationRejects;
        public UInt64 ullRcvAssociationRejects;
		public UInt64 ullRcvFramesWithErrors;
        public UInt64 ullCRCErrors;
		public UInt64 ullAPMismatches;
        public UInt64 ullDataRateMismatches;
        public UInt64 ullAssociationTimeouts;
        public UInt64 ullCKIPMicErrors;
        public UInt64 ullCKIPMicNoErrors;
        public UInt64 ullAuthenticationTimeouts;
        public UInt64 ullTKIPMicErrors;
        public UInt64 ullTKIPMicNoErrors;
    }

    /// <summary>
    /// Both lists are static and have no locking, so they are shared by every thread. Nothing here
    /// keeps them the same length, so any pairing by index depends on the code that fills them.
    /// </summary>
    class GuidEventMap
    {
        static public ArrayList m_guidList = new ArrayList();
        static public ArrayList m_eventList = new ArrayList();
    }

    public class NOTIFICATION_DATA 
    {
        public UInt32        NotificationSource;
        public UInt32        NotificationCode;
        public Guid          InterfaceGuid;
        public UInt32        dwDataSize;
        /// <summary>
        /// The garbage collector does not track the memory this pointer refers to, and nothing here
        /// ties it to dwDataSize.
        /// </summary>
        unsafe public void*  pData;
    }

    public class DiagLib
    {

    }
}
