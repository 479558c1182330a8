/*
 * Checks the WLAN profile classes by round trips through the WLAN profile XML. Read parses XML
 * into a WLANProfile. Write puts a DCProfile into a new WLANProfile and serializes it. The tests
 * compare the fields that come back, check the elements that each network type, connection mode,
 * authentication and encryption writes, and check the setters' limits on key and SSID length.
 */
using System.IO;
using System.Xml.Serialization;
using DCWlanProfile;
using Pritebex.DCWlan;
using Xunit;

public class ProfileTests
{
    /// <summary>
    /// Static, so every test in the class uses this one serializer for the WLANProfile root type.
    /// </summary>
    static readonly XmlSerializer Serializer = new XmlSerializer(typeof(WLANProfile));

    static WLANProfile Read(string xml)
    {
        return (WLANProfile) Serializer.Deserialize(new StringReader(xml));
    }

    /// <summary>
    /// Wraps the profile in the Profile property of a new WLANProfile, so the output carries the
    /// full root element, as the stored XML does.
    /// </summary>
    static string Write(DCProfile profile)
    {
        WLANProfile wlan = new WLANProfile();
        wlan.Profile = profile;
        StringWriter writer = new StringWriter();
        Serializer.Serialize(writer, wlan);
        return writer.ToString();
    }

    [Fact]
    public void HostProfileXmlReadsBackAsTheSameProfile()
    {
        DCHostProfile host = new DCHostProfile();
        host.profileName = "Home <AP>";
        host.ssid = "Tom & Jerry's \"AP\"";
        host.wpapsk = "pass<word>&1";

        // hostXmlProfile has to escape the <, > and & in the name, SSID and key, or Read would
        // throw or return different strings.
        DCProfile profile = Read(host.hostXmlProfile).Profile;

        Assert.Equal("Home <AP>", profile.profileName);
        Assert.Equal("Tom & Jerry's \"AP\"", profile.ssid);
        Assert.Equal("pass<word>&1", profile.wpapsk);
        // Besides the three fields that were set, the host XML fixes WPA2-PSK with AES, automatic
        // connection and an infrastructure network.
        Assert.Equal(DCAuthMethod.DC_Auth_WPA2PSK, profile.authentication);
        Assert.Equal(DCEncryptionMethod.DC_Encrypt_AES, profile.encryption);
        Assert.True(profile.autoConnect);
        Assert.Equal(DCNetworkType.DC_Infrastructure, profile.networkType);
    }

    [Fact]
    public void HostProfileHasItsOwnKeyOrTakesTheProfileItIsMadeFrom()
    {
        DCHostProfile first = new DCHostProfile(), second = new DCHostProfile();
        // Each new host profile makes its own key, and its length is within the 8 to 64 characters
        // that wpapsk accepts.
        Assert.NotEqual(first.wpapsk, second.wpapsk);
        Assert.InRange(first.wpapsk.Length, 8, 64);

        DCProfile client = new DCProfile();
        client.ssid = "Home";
        client.wpapsk = "home passphrase";
        client.authentication = DCAuthMethod.DC_Auth_WPA2PSK;
        client.encryption = DCEncryptionMethod.DC_Encrypt_AES;
        // A host built from a client profile takes the client's key, authentication and encryption
        // instead of making a new key.
        DCHostProfile host = new DCHostProfile(client);
        Assert.Equal("home passphrase", host.wpapsk);
        Assert.Equal(DCAuthMethod.DC_Auth_WPA2PSK, host.authentication);
        Assert.Equal(DCEncryptionMethod.DC_Encrypt_AES, host.encryption);
    }

    [Fact]
    public void ProfileWrittenAsXmlReadsBackTheSame()
    {
        DCProfile profile = new DCProfile();
        profile.profileName = "Office";
        profile.ssid = "OfficeNet";
        profile.wpapsk = "tkip-passphrase";
        profile.authentication = DCAuthMethod.DC_Auth_WPAPSK;
        profile.encryption = DCEncryptionMethod.DC_Encrypt_Tkip;
        profile.autoConnect = false;
        profile.networkType = DCNetworkType.DC_AdHoc;

        string xml = Write(profile);

        // DC_AdHoc is written as IBSS, and autoConnect false as manual; a WPA-PSK key is written
        // with key type passPhrase.
        Assert.Contains("<connectionType>IBSS</connectionType>", xml);
        Assert.Contains("<connectionMode>manual</connectionMode>", xml);
        Assert.Contains("<keyType>passPhrase</keyType>", xml);
        DCProfile read = Read(xml).Profile;
        Assert.Equal("Office", read.profileName);
        Assert.Equal("OfficeNet", read.ssid);
        Assert.Equal("tkip-passphrase", read.wpapsk);
        Assert.Equal(DCAuthMethod.DC_Auth_WPAPSK, read.authentication);
        Assert.Equal(DCEncryptionMethod.DC_Encrypt_Tkip, read.encryption);
        Assert.False(read.autoConnect);
        Assert.Equal(DCNetworkType.DC_AdHoc, read.networkType);
    }

    [Fact]
    public void WepAndCckmProfilesWriteTheirOwnElements()
    {
        DCProfile wep = new DCProfile();
        wep.ssid = "OldNet";
        wep.authentication = DCAuthMethod.DC_Auth_Share;
        wep.encryption = DCEncryptionMethod.DC_Encrypt_WEP40;
        string xml = Write(wep);
        // With shared authentication and WEP40, the XML holds shared and WEP, and the key type
        // changes to networkKey.
        Assert.Contains("<authentication>shared</authentication>", xml);
        Assert.Contains("<encryption>WEP</encryption>", xml);
        Assert.Contains("<keyType>networkKey</keyType>", xml);

        DCProfile cckm = new DCProfile();
        cckm.ssid = "Campus";
        cckm.authentication = DCAuthMethod.DC_Auth_CCKM;
        WLANProfile wlan = Read(Write(cckm));
        // A CCKM profile also writes an IHV section, whose OUI header holds these three bytes and
        // a one-byte type of zero.
        Assert.Equal(new byte[] { 0x00, 0x03, 0x7F }, wlan.IHV.OUIHeader.OUI);
        Assert.Equal(new byte[] { 0x00 }, wlan.IHV.OUIHeader.type);
    }

    [Fact]
    public void ProfileRulesRefuseBadKeysAndCutTheSsid()
    {
        DCProfile profile = new DCProfile();
        // The wpapsk setter throws DCException when a key is under 8 or over 64 characters; keys
        // of exactly 8 and exactly 64 are accepted.
        Assert.Throws<DCException>(() => profile.wpapsk = "1234567");
        Assert.Throws<DCException>(() => profile.wpapsk = new string('k', 65));
        profile.wpapsk = "12345678";
        profile.wpapsk = new string('k', 64);
        Assert.Equal(64, profile.wpapsk.Length);

        DCEncryptionKey key = new DCEncryptionKey();
        // The len setter accepts 5 and 13 and throws on 8.
        Assert.Throws<DCException>(() => key.len = 8);
        key.len = 5;
        key.len = 13;
        Assert.Equal(13u, key.len);

        // An SSID longer than 32 characters is cut to 32. A profile with no name of its own
        // reports the SSID as its name until profileName is set.
        profile.ssid = new string('s', 40);
        Assert.Equal(new string('s', 32), profile.ssid);
        Assert.Equal(profile.ssid, profile.profileName);
        profile.profileName = "Named";
        Assert.Equal("Named", profile.profileName);
    }

    [Fact]
    public void SignalMapsToStrengthAndDecibels()
    {
        // A signal value of 30 maps to Weak at -85 dB, and 200 maps to Excellant at 0 dB.
        DCSignal weak = new DCSignal(30);
        Assert.Equal(DCSignalStrength.DC_Signal_Weak, weak.strength);
        Assert.Equal(-85, weak.signalDB);

        DCSignal full = new DCSignal(200);
        Assert.Equal(DCSignalStrength.DC_Signal_Excellant, full.strength);
        Assert.Equal(0, full.signalDB);
    }
}
