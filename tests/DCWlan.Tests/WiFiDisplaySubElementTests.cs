/*
 * Tests the Wi-Fi Display sub-elements by sizing each one with FieldSize and writing it with
 * CopyToByteArray. The bytes are read back through the type's (buffer, offset, length)
 * constructor, and the public fields are compared by reflection. Some tests pin the exact bytes
 * and the ToIEString text: the sub-element ID, a space, then the two-byte length and the body in
 * hex. The last test checks that a buffer shorter than the declared length leaves the element at
 * its defaults instead of throwing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using Pritebex.DCWiFiDisplay;
using Xunit;

public class WiFiDisplaySubElementTests
{
    /// <summary>
    /// Sizes the buffer from FieldSize and checks that CopyToByteArray reports exactly that many
    /// bytes written, so any disagreement between the two fails every test that serializes.
    /// </summary>
    static byte[] Bytes(DCWFDInfoSubElement element)
    {
        byte[] bytes = new byte[element.FieldSize()];
        Assert.Equal(bytes.Length, element.CopyToByteArray(bytes, 0, bytes.Length));
        return bytes;
    }

    /// <summary>
    /// Finds the (byte[], int, int) constructor by reflection; for a sub-element type without one,
    /// Activator throws MissingMethodException.
    /// </summary>
    static T RoundTrip<T>(T element) where T : DCWFDInfoSubElement
    {
        byte[] bytes = Bytes(element);
        return (T) Activator.CreateInstance(typeof(T), bytes, 0, bytes.Length);
    }

    /// <summary>
    /// Compares only public fields, not properties, using object.Equals, so address fields compare
    /// by value through the Equals of PhysicalAddress and IPAddress; the failure message names the
    /// field.
    /// </summary>
    static void AssertSameFields(object expected, object actual)
    {
        foreach (FieldInfo field in expected.GetType().GetFields())
        {
            Assert.True(Equals(field.GetValue(expected), field.GetValue(actual)), field.Name);
        }
    }

    // Each flag, set alone, reads back alone: no two flags share a bit, none is dropped.
    static void AssertEachFlagRoundTrips<T>() where T : DCWFDInfoSubElement, new()
    {
        // Every public bool field counts as a flag. NotEmpty stops a type with no bool fields from
        // passing without checking anything.
        FieldInfo[] flags = typeof(T).GetFields().Where(f => f.FieldType == typeof(bool)).ToArray();
        Assert.NotEmpty(flags);
        foreach (FieldInfo flag in flags)
        {
            T element = new T();
            flag.SetValue(element, true);
            T read = RoundTrip(element);
            foreach (FieldInfo other in flags)
            {
                // Each flag must read back true exactly when it is the one that was set.
                Assert.True((other == flag) == (bool) other.GetValue(read), flag.Name + " -> " + other.Name);
            }
        }
    }

    [Fact]
    public void DeviceInfoBuildsItsBytesAndIEStringAndReadsThemBack()
    {
        DCWFDDeviceInfo info = new DCWFDDeviceInfo();
        info.type = DCDisplayType.PrimarySink;
        info.coupledSinkByWFDSource = false;
        info.supportHDCP = true;
        info.preferP2P = false;
        info.tcpPortNumber = 7236;
        info.maxAverageThroughput = 300;

        byte[] bytes = Bytes(info);

        // The bytes are the two-byte bitmap, then port 7236 = 0x1C44, then throughput 300 =
        // 0x012C, with the high byte first.
        Assert.Equal(new byte[] { 0x01, 0x91, 0x1C, 0x44, 0x01, 0x2C }, bytes);
        // The IE string is ID 0, then length 0x0006, then the six bytes above.
        Assert.Equal("0 000601911C44012C", info.ToIEString());
        AssertSameFields(info, new DCWFDDeviceInfo(bytes, 0, bytes.Length));
    }

    [Fact]
    public void EveryFlagOfEachSubElementSurvivesARoundTrip()
    {
        AssertEachFlagRoundTrips<DCWFDVideoFormats>();
        AssertEachFlagRoundTrips<DCWFD3DVideoFormats>();
        AssertEachFlagRoundTrips<DCWFDAudioFormats>();
        AssertEachFlagRoundTrips<DCWFDContentProtection>();
        AssertEachFlagRoundTrips<DCWFDExtendedCapability>();
    }

    [Fact]
    public void VideoFormatFieldsSurviveARoundTrip()
    {
        // The loop covers every refresh-rate index, so each enum value has to survive the bit
        // packing.
        foreach (NativeResolutionRefreshRateIndexes index in Enum.GetValues(typeof(NativeResolutionRefreshRateIndexes)))
        {
            DCWFDVideoFormats video = new DCWFDVideoFormats();
            DCWFD3DVideoFormats video3D = new DCWFD3DVideoFormats();
            video.nativeResolutionRefreshRateIndex = video3D.nativeResolutionRefreshRateIndex = index;
            video.nativeResolutionModeIndex = video3D.nativeResolutionModeIndex = 21;
            // The test values are non-zero with mixed bits, so a field that is shifted or masked
            // wrong reads back different; 0x2A5 needs ten bits.
            video.latencyField = video3D.latencyField = 0xA5;
            video.minSliceSizeField = video3D.minSliceSizeField = 0xBEEF;
            video.sliceEncodingParAllowedNumberSlicesPerPictureMinus1 = video3D.sliceEncodingParAllowedNumberSlicesPerPictureMinus1 = 0x2A5;
            video.sliceEncodingParRatioOfMaxMinSliceSize = video3D.sliceEncodingParRatioOfMaxMinSliceSize = 5;
            video.videoFrameRateControlAllowedTimeInterval = video3D.videoFrameRateControlAllowedTimeInterval = 5;
            AssertSameFields(video, RoundTrip(video));
            AssertSameFields(video3D, RoundTrip(video3D));
        }
    }

    [Fact]
    public void AudioLatenciesSurviveARoundTrip()
    {
        DCWFDAudioFormats audio = new DCWFDAudioFormats();
        audio.LPCMDecoderLatency = 0x11;
        audio.ACCDecoderLatency = 0x22;
        audio.AC3DecoderLatency = 0x33;
        AssertSameFields(audio, RoundTrip(audio));
    }

    [Fact]
    public void CoupledSinkInfoCarriesItsAddressOnlyWhenItHasOne()
    {
        DCWFDCoupledSinkInfo alone = new DCWFDCoupledSinkInfo();
        alone.coupled = true;
        // Without an address, the body is the one status byte, so the string is ID 6, length 0001,
        // then 01 for coupled.
        Assert.Equal(1, alone.FieldSize());
        Assert.Equal("6 000101", alone.ToIEString());
        // Reading back a body with no address gives PhysicalAddress.None.
        Assert.Equal(PhysicalAddress.None, RoundTrip(alone).coupledDeviceAddress);

        DCWFDCoupledSinkInfo withAddress = new DCWFDCoupledSinkInfo();
        withAddress.teardownCoupling = true;
        withAddress.coupledDeviceAddress = PhysicalAddress.Parse("02-11-22-33-44-55");
        // With an address, the size is 7: the status byte 02 for teardownCoupling, then the six
        // address bytes.
        Assert.Equal(7, withAddress.FieldSize());
        Assert.Equal("6 000702021122334455", withAddress.ToIEString());
        DCWFDCoupledSinkInfo read = RoundTrip(withAddress);
        Assert.False(read.coupled);
        Assert.True(read.teardownCoupling);
        Assert.Equal(withAddress.coupledDeviceAddress, read.coupledDeviceAddress);
    }

    [Fact]
    public void AssociatedBSSIDAndLocalIPAddressSurviveARoundTrip()
    {
        DCWFDAssociatedBSSID bssid = new DCWFDAssociatedBSSID();
        bssid.associatedBSSID = PhysicalAddress.Parse("02-AA-BB-CC-DD-EE");
        // The BSSID body is just the six address bytes, so the length is 0006.
        Assert.Equal("1 000602AABBCCDDEE", bssid.ToIEString());
        Assert.Equal(bssid.associatedBSSID, RoundTrip(bssid).associatedBSSID);

        DCWFDLocalIPAddress local = new DCWFDLocalIPAddress();
        local.ipAddress = IPAddress.Parse("192.168.49.1");
        Assert.Equal("8 000501C0A83101", local.ToIEString());
        DCWFDLocalIPAddress read = RoundTrip(local);
        Assert.Equal(1, read.Version);
        Assert.Equal(local.ipAddress, read.ipAddress);
    }

    static DCWFDDeviceInfoDescriptor Descriptor(string device, string bssid, string coupledSink, int throughput)
    {
        DCWFDDeviceInfoDescriptor descriptor = new DCWFDDeviceInfoDescriptor();
        descriptor.deviceAddress = PhysicalAddress.Parse(device);
        descriptor.associatedBSSID = PhysicalAddress.Parse(bssid);
        descriptor.deviceInfo = new DCWFDDeviceInfo();
        descriptor.deviceInfo.type = DCDisplayType.PrimarySink;
        descriptor.deviceInfo.maxAverageThroughput = throughput;
        descriptor.coupledSinkInfo = new DCWFDCoupledSinkInfo();
        descriptor.coupledSinkInfo.coupled = true;
        descriptor.coupledSinkAddress = PhysicalAddress.Parse(coupledSink);
        return descriptor;
    }

    [Fact]
    public void SessionInfoCarriesEachDescriptorAfterItsLength()
    {
        DCWFDSessionInfo session = new DCWFDSessionInfo();
        session.AddDeviceInfoDescriptor(Descriptor("02-11-22-33-44-55", "02-AA-BB-CC-DD-EE", "02-00-00-00-00-01", 300));
        session.AddDeviceInfoDescriptor(Descriptor("02-66-77-88-99-00", "02-FF-EE-DD-CC-BB", "02-00-00-00-00-02", 150));

        // Each descriptor takes 24 bytes, a length byte of 23 and its 23-byte body, so two of them
        // make 48; that is why the second length byte sits at index 24.
        Assert.Equal(48, session.FieldSize());
        byte[] bytes = Bytes(session);
        Assert.Equal(23, bytes[0]);
        Assert.Equal(23, bytes[24]);
        // The string is ID 9, then length 0x0030 = 48, then the first descriptor's length 0x17 =
        // 23, then its device address.
        Assert.StartsWith("9 003017021122334455", session.ToIEString());

        DCWFDSessionInfo read = new DCWFDSessionInfo(bytes, 0, bytes.Length);
        Assert.Equal(2, read.descriptorSet.Count);
        for (int i = 0; i < 2; i++)
        {
            DCWFDDeviceInfoDescriptor expected = session.descriptorSet[i], actual = read.descriptorSet[i];
            Assert.Equal(expected.deviceAddress, actual.deviceAddress);
            Assert.Equal(expected.associatedBSSID, actual.associatedBSSID);
            Assert.Equal(expected.coupledSinkAddress, actual.coupledSinkAddress);
            Assert.Equal(DCDisplayType.PrimarySink, actual.deviceInfo.type);
            Assert.Equal(expected.deviceInfo.maxAverageThroughput, actual.deviceInfo.maxAverageThroughput);
            Assert.True(actual.coupledSinkInfo.coupled);
        }

        // The session info ends at its length: a sub-element after it is no descriptor.
        byte[] followed = bytes.Concat(new byte[] { 1, 0, 6, 0x02, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE }).ToArray();
        // Passing 48 as the length makes parsing stop before the nine extra bytes.
        Assert.Equal(2, new DCWFDSessionInfo(followed, 0, bytes.Length).descriptorSet.Count);

        // A descriptor with no addresses yet writes zeros in their place.
        Assert.Equal(new byte[23], Bytes(new DCWFDDeviceInfoDescriptor()));
    }

    [Fact]
    public void ABufferTooShortForItsSubElementResetsItToItsDefaults()
    {
        // The declared length of 6 runs past the three-byte buffer, so every field keeps its
        // default, including the default port of 554.
        DCWFDDeviceInfo info = new DCWFDDeviceInfo(new byte[] { 0x01, 0x91, 0x1C }, 0, 6);
        AssertSameFields(new DCWFDDeviceInfo(), info);
        Assert.Equal(554, info.tcpPortNumber);

        // A null buffer with length 15 gives defaults too, without throwing.
        AssertSameFields(new DCWFDAudioFormats(), new DCWFDAudioFormats(null, 0, 15));

        // A declared length under the field's size, at the end of the buffer.
        AssertSameFields(new DCWFDDeviceInfo(), new DCWFDDeviceInfo(new byte[] { 0x01, 0x91, 0x1C }, 0, 3));
        // A BSSID body of two bytes, under its six-byte size, leaves the address at
        // PhysicalAddress.None.
        Assert.Equal(PhysicalAddress.None, new DCWFDAssociatedBSSID(new byte[] { 0x02, 0xAA, 0xBB }, 0, 3).associatedBSSID);
    }
}
