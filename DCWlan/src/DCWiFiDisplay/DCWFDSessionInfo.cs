/*
 * Parses and rebuilds a byte buffer of display information subelements, each stored as a one-byte
 * ID, a two-byte length and a value. DCWFDInfoElement walks the buffer and hands each known record
 * to a subelement constructor, which parses it through InitObjectFromByteArray. The results are
 * kept in an array indexed by ID and read back through typed properties. The session-info
 * subelement holds a list of length-prefixed device descriptors, and each descriptor is a fixed
 * record of three addresses plus device-info and coupled-sink bytes. CopyToByteArray writes
 * objects back in the same layout, filling absent fields with zeros.
 */
namespace Pritebex.DCWiFiDisplay {
/// <summary>
/// Fixed 23-byte record: the base constructor receives 23, which matches the 6 + 6 + 4 + 1 + 6
/// bytes read and written below.
/// </summary>
public class DCWFDDeviceInfoDescriptor : DCWFDInfoSubElement {

    public System.Net.NetworkInformation.PhysicalAddress deviceAddress;
    public System.Net.NetworkInformation.PhysicalAddress associatedBSSID;
    public DCWFDDeviceInfo deviceInfo;
    public DCWFDCoupledSinkInfo coupledSinkInfo;
    public System.Net.NetworkInformation.PhysicalAddress coupledSinkAddress;
    /// <summary>
    /// Reads the record in order from start, moving start forward one byte at a time.
    /// CheckBufferSize decides first whether the buffer can hold the record, and when it returns
    /// false nothing is read.
    /// </summary>
    protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
    {
        byte[] mac = null;
        int i, j, k;
        if (!this.CheckBufferSize(displayIEs, start, len))
            return false;
        mac = new byte[6];
        k = 0;
        while (k < 6) {
            mac[k] = displayIEs[start];
            start = start + 1;
            k = k + 1;
        }
        this.deviceAddress = new System.Net.NetworkInformation.PhysicalAddress(mac);
        mac = new byte[6];
        j = 0;
        while (j < 6) {
            mac[j] = displayIEs[start];
            start = start + 1;
            j = j + 1;
        }
        this.associatedBSSID = new System.Net.NetworkInformation.PhysicalAddress(mac);
        // The four device-info bytes go into positions 0, 1, 4 and 5 of a six-byte array, with
        // positions 2 and 3 zeroed, and that array is passed to DCWFDDeviceInfo as a six-byte
        // source.
        mac = new byte[6];
        mac[0] = displayIEs[start];
        start = start + 1;
        mac[1] = displayIEs[start];
        start = start + 1;
        mac[2] = 0;
        mac[3] = 0;
        mac[4] = displayIEs[start];
        start = start + 1;
        mac[5] = displayIEs[start];
        start = start + 1;
        this.deviceInfo = new DCWFDDeviceInfo(mac, 0, 6);
        // The same array is reused here: its first byte now holds the coupled-sink status byte,
        // which is parsed as a one-byte source.
        mac[0] = displayIEs[start];
        start = start + 1;
        this.coupledSinkInfo = new DCWFDCoupledSinkInfo(mac, 0, 1);
        // Six more bytes then overwrite the array to form the coupled-sink address, which brings
        // the total read to 23.
        i = 0;
        while (i < 6) {
            mac[i] = displayIEs[start];
            start = start + 1;
            i = i + 1;
        }
        this.coupledSinkAddress = new System.Net.NetworkInformation.PhysicalAddress(mac);
        return true;
    }
    /// <summary>
    /// Sets the addresses to PhysicalAddress.None, whose address bytes are empty, so
    /// CopyToByteArray writes zeros for them.
    /// </summary>
    protected override void Reset()
    {
        this.deviceAddress = System.Net.NetworkInformation.PhysicalAddress.None;
        this.associatedBSSID = System.Net.NetworkInformation.PhysicalAddress.None;
        this.deviceInfo = null;
        this.coupledSinkInfo = null;
        this.coupledSinkAddress = System.Net.NetworkInformation.PhysicalAddress.None;
    }
    /// <summary>
    /// Parses straight from the buffer without calling Reset, so if the size check fails the fields
    /// keep their default nulls; CopyToByteArray also writes those as zeros.
    /// </summary>
    public DCWFDDeviceInfoDescriptor(byte[] source, int start, int len)    : base(23)
    {
        this.InitObjectFromByteArray(source, start, len);
    }

    public DCWFDDeviceInfoDescriptor() : base(23)
    {
        this.Reset();
    }
    
    /// <summary>
    /// Writes the same 23-byte layout that InitObjectFromByteArray reads. Any address that is null
    /// or not exactly six bytes, and any null info object, is written as zeros so the later fields
    /// never shift. The return value is _fieldSize, not a count of the bytes written.
    /// </summary>
    public override int CopyToByteArray(byte[] dest, int start, int maxLen) //copy the fields to a byte array.
    {
        byte[] bytes = null;
        if ((deviceAddress != null) && (deviceAddress.GetAddressBytes().Length == 6)) {
            bytes = this.deviceAddress.GetAddressBytes();
            dest[start] = bytes[0];
            start = start + 1;
            dest[start] = bytes[1];
            start = start + 1;
            dest[start] = bytes[2];
            start = start + 1;
            dest[start] = bytes[3];
            start = start + 1;
            dest[start] = bytes[4];
            start = start + 1;
            dest[start] = bytes[5];
            start = start + 1;
        }
        else {
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
        }
        if ((associatedBSSID != null) && (associatedBSSID.GetAddressBytes().Length == 6)) {
            bytes = this.associatedBSSID.GetAddressBytes();
            dest[start] = bytes[0];
            start = start + 1;
            dest[start] = bytes[1];
            start = start + 1;
            dest[start] = bytes[2];
            start = start + 1;
            dest[start] = bytes[3];
            start = start + 1;
            dest[start] = bytes[4];
            start = start + 1;
            dest[start] = bytes[5];
            start = start + 1;
        }
        else {
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
        }
        ushort tmp = 0;
        if ((deviceInfo != null)) {
            tmp = this.deviceInfo.GetWFDInformation();
            // The device-information word is written first, then the maximum-throughput word, each
            // as byte 0 then byte 1 through GetByte.
            dest[start] = DCWFDInfoSubElement.GetByte(tmp, 0);
            start = start + 1;
            dest[start] = DCWFDInfoSubElement.GetByte(tmp, 1);
            start = start + 1;
            tmp = this.deviceInfo.GetDeviceMaxThroughput();
            dest[start] = DCWFDInfoSubElement.GetByte(tmp, 0);
            start = start + 1;
            dest[start] = DCWFDInfoSubElement.GetByte(tmp, 1);
            start = start + 1;
        }
        else {
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
        }
        if ((coupledSinkInfo != null)) {
            dest[start] = this.coupledSinkInfo.GetCoupledSinkStatus();
            start = start + 1;
        }
        else {
            dest[start] = 0;
            start = start + 1;
        }
        if ((coupledSinkAddress != null) && (coupledSinkAddress.GetAddressBytes().Length == 6)) {
            bytes = this.coupledSinkAddress.GetAddressBytes();
            dest[start] = bytes[0];
            start = start + 1;
            dest[start] = bytes[1];
            start = start + 1;
            dest[start] = bytes[2];
            start = start + 1;
            dest[start] = bytes[3];
            start = start + 1;
            dest[start] = bytes[4];
            start = start + 1;
            dest[start] = bytes[5];
            start = start + 1;
        }
        else {
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
            dest[start] = 0;
            start = start + 1;
        }
        return this._fieldSize;
    }
    /// <summary>
    /// A descriptor has no subelement ID of its own; here it is carried inside the session-info
    /// list.
    /// </summary>
    public override byte SubElementId()
    {
        return (byte)DCWFDSubElementID.DCWFDUnknown;
    }
}
/// <summary>
/// Session-info subelement made of descriptors, each preceded in the buffer by a one-byte length.
/// It passes 0 to the base constructor and computes its size in FieldSize from the list.
/// </summary>
public class DCWFDSessionInfo : DCWFDInfoSubElement {

    public System.Collections.Generic.List< DCWFDDeviceInfoDescriptor> descriptorSet;

    /// <summary>
    /// Walks the length-prefixed descriptors until the next one would run past start + len. For len
    /// 48 holding two 23-byte descriptors: the length 23 is read at offset 0 and the descriptor
    /// spans 1..23. The next length byte fits at 24, so the second descriptor spans 25..47. Then 25
    /// + 23 + 1 = 49 exceeds 48 and the loop stops.
    /// </summary>
    protected override bool InitObjectFromByteArray(byte[] displayIEs, int start, int len)
    {
        int descriptorLength;
        if (!this.CheckBufferSize(displayIEs, start, len))
            return false;
        int end = start + len;
        if ((this.descriptorSet == null)) {
            this.descriptorSet = new System.Collections.Generic.List< DCWFDDeviceInfoDescriptor>();
        }
        // The list is cleared before the null check, so a failed parse leaves an empty list
        // instead of old descriptors.
        this.descriptorSet.Clear();
        if (((displayIEs == null) || (end < (start + 1)))) //Get length of Descriptor
            return false;
        descriptorLength = displayIEs[start];
        start = start + 1;
        // A declared length that runs past end stops the walk without adding that descriptor. Each
        // descriptor still runs its own size check on the length it is given.
        while (((start + descriptorLength) <= end)) {
            this.descriptorSet.Add(new DCWFDDeviceInfoDescriptor(displayIEs, start, descriptorLength)); //accumulate descriptor to SessionInfo
            // Another descriptor needs at least its length byte inside the range; otherwise the
            // loop ends.
            if ((((start + descriptorLength) + 1) <= end)) {
                start = start + descriptorLength;
                descriptorLength = displayIEs[start];
                start = start + 1;
                continue;
            }
            break;
        }
        return true;
    }
    protected override void Reset()
    {
        // A null list is handled by CopyToByteArray, FieldSize and AddDeviceInfoDescriptor.
        this.descriptorSet = null;
    }

    public DCWFDSessionInfo(byte[] source, int start, int len)    : base(0)
    {
        this.InitObjectFromByteArray(source, start, len);
    }

    public DCWFDSessionInfo() : base(0)
    {
        this.Reset();
    }
    
    /// <summary>
    /// Returns the number of bytes written: one length byte plus the descriptor's bytes for each
    /// entry, or 0 when there is no list.
    /// </summary>
    public override int CopyToByteArray(byte[] dest, int start, int maxLen) //copy the descriptors to a byte array, each after its length.
    {
        int total, val_size;
        if ((this.descriptorSet == null))
            return 0;
        total = 0;
        foreach (DCWFDDeviceInfoDescriptor descriptor in this.descriptorSet) {
            dest[start] = descriptor.FieldSize();
            start = start + 1;
            total = total + 1;
            val_size = descriptor.CopyToByteArray(dest, start, maxLen);
            start = start + val_size;
            total = total + val_size;
        }
        return total;
    }
    /// <summary>
    /// Adds up each descriptor's size plus its length byte. The byte cast wraps, so eleven
    /// descriptors whose FieldSize is 23 give 264, which is reported as 8.
    /// </summary>
    public override byte FieldSize()
    {
        byte datasize = 0;
        if ((this.descriptorSet == null))
            return 0;
        foreach (DCWFDDeviceInfoDescriptor descriptor in this.descriptorSet) {
            datasize = (byte)(datasize + descriptor.FieldSize() + 1);
        }
        return datasize;
    }
    public override byte SubElementId()
    {
        return (byte)DCWFDSubElementID.DCWFDSessionInfo;
    }
    /// <summary>
    /// Creates the list on first use, because Reset and the default constructor leave it null.
    /// </summary>
    public void AddDeviceInfoDescriptor(DCWFDDeviceInfoDescriptor descriptor)
    {
        if ((this.descriptorSet == null)) {
            this.descriptorSet = new System.Collections.Generic.List<DCWFDDeviceInfoDescriptor>();
        }
        this.descriptorSet.Add(descriptor);
    }

}
/// <summary>
/// Holds at most one parsed subelement per ID, in an array indexed by the ID value.
/// </summary>
public class DCWFDInfoElement {

    private DCWFDInfoSubElement[] _set;
    /// <summary>
    /// Reads records made of a one-byte ID and a two-byte length, high byte first, so the length
    /// bytes 0x01 0x02 give 258. A null buffer, or one shorter than three bytes, leaves every slot
    /// null.
    /// </summary>
    internal DCWFDInfoElement(byte[] displayIEs)
    {
        int startOffset, fsize;
        DCWFDSubElementID type;
        this._set = new DCWFDInfoSubElement[(int)DCWFDSubElementID.DCWFDMaxSize];
        if ((displayIEs == null) || (displayIEs.Length < 3)) //Validate data size
            return;
        startOffset = 0;
        type = (DCWFDSubElementID)displayIEs[startOffset];
        startOffset = startOffset + 1;
        fsize = displayIEs[startOffset];
        startOffset = startOffset + 1;
        fsize = fsize << 8;
        fsize = fsize | displayIEs[startOffset];
        startOffset = startOffset + 1;
        // A record whose value would run past the end of the buffer stops the walk; records parsed
        // before it are kept.
        while (((startOffset + fsize) <= displayIEs.Length)) {
            // IDs with no matching case are not parsed but are still stepped over. A repeated ID
            // replaces the earlier object in its slot.
            switch (type) {
                case DCWFDSubElementID.DCWFDDeviceInfo:
                    // Any exception from a subelement constructor is swallowed and the slot keeps
                    // its previous value, so one malformed record does not stop the others from
                    // being parsed.
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDDeviceInfo] = new DCWFDDeviceInfo(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDAssociatedBSSID:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDAssociatedBSSID] = new DCWFDAssociatedBSSID(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDAudioFormats:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDAudioFormats] = new DCWFDAudioFormats(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDVideoFormats:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDVideoFormats] = new DCWFDVideoFormats(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFD3DVideoFormats:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFD3DVideoFormats] = new DCWFD3DVideoFormats(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDContentProtection:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDContentProtection] = new DCWFDContentProtection(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDCoupledSinkInfo:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDCoupledSinkInfo] = new DCWFDCoupledSinkInfo(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDExtendedCapability:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDExtendedCapability] = new DCWFDExtendedCapability(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDLocalIPAddress:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDLocalIPAddress] = new DCWFDLocalIPAddress(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
                case DCWFDSubElementID.DCWFDSessionInfo:
                    try
                    {
                        this._set[(int)DCWFDSubElementID.DCWFDSessionInfo] = new DCWFDSessionInfo(displayIEs, startOffset, fsize);
                    }
                    catch(System.Exception) { }
                    break;
            }
            
            // The next record is read only if its three header bytes fit after the current value.
            if (((startOffset + fsize) + 3) <= displayIEs.Length) {
                startOffset = startOffset + fsize;
                type = (DCWFDSubElementID)displayIEs[startOffset];
                startOffset = startOffset + 1;
                fsize = displayIEs[startOffset];
                startOffset = startOffset + 1;
                fsize = fsize << 8;
                fsize = fsize | displayIEs[startOffset];
                startOffset = startOffset + 1;
                continue;
            }
            break;
        }
    }
    
    /// <summary>
    /// Each property casts the slot for its ID; the result is null when that subelement was absent
    /// or failed to parse.
    /// </summary>
    public DCWiFiDisplay.DCWFDDeviceInfo DCWFDDeviceInfoSub { get
    {
        return (DCWFDDeviceInfo)this._set[(int)DCWFDSubElementID.DCWFDDeviceInfo];
    }}
    public DCWiFiDisplay.DCWFDAssociatedBSSID DCWFDAssociatedBSSIDSub { get
    {
        return (DCWFDAssociatedBSSID)this._set[(int)DCWFDSubElementID.DCWFDAssociatedBSSID];
    }}
    public DCWiFiDisplay.DCWFDAudioFormats DCWFDAudioFormatsSub { get
    {
        return (DCWFDAudioFormats)this._set[(int)DCWFDSubElementID.DCWFDAudioFormats];
    }}
    public DCWiFiDisplay.DCWFDVideoFormats DCWFDVideoFormatsSub { get
    {
        return (DCWFDVideoFormats)this._set[(int)DCWFDSubElementID.DCWFDVideoFormats];
    }}
    public DCWiFiDisplay.DCWFD3DVideoFormats DCWFD3DVideoFormatsSub { get
    {
        return (DCWFD3DVideoFormats)this._set[(int)DCWFDSubElementID.DCWFD3DVideoFormats];
    }}
    public DCWiFiDisplay.DCWFDContentProtection DCWFDContentProtectionSub { get
    {
        return (DCWFDContentProtection)this._set[(int)DCWFDSubElementID.DCWFDContentProtection];
    }}
    public DCWiFiDisplay.DCWFDCoupledSinkInfo DCWFDCoupledSinkInfoSub { get
    {
        return (DCWFDCoupledSinkInfo)this._set[(int)DCWFDSubElementID.DCWFDCoupledSinkInfo];
    }}
    public DCWiFiDisplay.DCWFDExtendedCapability DCWFDExtendedCapabilitySub { get
    {
        return (DCWFDExtendedCapability)this._set[(int)DCWFDSubElementID.DCWFDExtendedCapability];
    }}
    public DCWiFiDisplay.DCWFDLocalIPAddress DCWFDLocalIPAddressSub { get
    {
        return (DCWFDLocalIPAddress)this._set[(int)DCWFDSubElementID.DCWFDLocalIPAddress];
    }}
    public DCWiFiDisplay.DCWFDSessionInfo DCWFDSessionInfoSub { get
    {
        return (DCWFDSessionInfo)this._set[(int)DCWFDSubElementID.DCWFDSessionInfo];
    }}

}
}
