/*
 * Exercises three parts of the DCWlan SDK in turn and prints each result to the console. It
 * encodes Wi-Fi Display device-info and video-format sub-elements and decodes the device info back
 * from bytes. It then builds a hosted-network profile and parses its XML back. Finally it drives a
 * Wi-Fi Display session for one ExampleDisplay while a second display also asks to start.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using DCWlanProfile;
using Pritebex.DCWlan;
using Pritebex.DCWiFiDisplay;

class Program
{
    static void Main()
    {
        Console.WriteLine("1. Wi-Fi Display sub-elements");
        DCWFDDeviceInfo info = new DCWFDDeviceInfo();
        info.type = DCDisplayType.Source;
        // 7236 is also the port that the session in step 3 targets.
        info.tcpPortNumber = 7236;
        info.maxAverageThroughput = 300;
        DCWFDVideoFormats video = new DCWFDVideoFormats();
        video.CEAResolutionRefreshRate1920x1080P30 = true;
        video.profileCBP = true;
        video.LevelsH264L4 = true;
        Console.WriteLine("device info:   " + info.ToIEString());
        Console.WriteLine("video formats: " + video.ToIEString());
        // The buffer is sized by FieldSize so that CopyToByteArray writes the whole sub-element
        // from offset 0, and the reading constructor is given the same offset and length to parse
        // it back.
        byte[] bytes = new byte[info.FieldSize()];
        info.CopyToByteArray(bytes, 0, bytes.Length);
        DCWFDDeviceInfo read = new DCWFDDeviceInfo(bytes, 0, bytes.Length);
        Console.WriteLine("read back: port {0}, throughput {1}", read.tcpPortNumber, read.maxAverageThroughput);

        Console.WriteLine("2. Profiles");
        DCHostProfile host = new DCHostProfile();
        host.ssid = "DCWlan Example";
        host.wpapsk = "example passphrase";
        Console.WriteLine(host.hostXmlProfile);
        XmlSerializer serializer = new XmlSerializer(typeof(WLANProfile));
        // hostXmlProfile is XML text, so deserializing it into WLANProfile and printing its fields
        // shows what the SSID and passphrase settings produced.
        DCProfile profile = ((WLANProfile) serializer.Deserialize(new StringReader(host.hostXmlProfile))).Profile;
        Console.WriteLine("read back: name {0}, SSID {1}, {2}, {3}", profile.profileName, profile.ssid, profile.authentication, profile.encryption);
        try
        {
            // WPA passphrases take 8 to 63 characters and "short" has 5; the catch expects the
            // setter to refuse it with DCException, so the example carries on.
            host.wpapsk = "short";
        }
        catch (DCException e)
        {
            Console.WriteLine("passphrase \"short\" refused: " + e.Message);
        }

        Console.WriteLine("3. Wi-Fi Display session");
        ExampleDisplay display = new ExampleDisplay("Living room TV", "02-00-00-00-00-01");
        ExampleDisplay other = new ExampleDisplay("Office monitor", "02-00-00-00-00-02");
        DCDisplayConfig config = new DCDisplayConfig();
        config.DestinationIp = IPAddress.Loopback;
        config.Port = 7236;
        config.DisplayCaptureRect = new DCDisplayCapRect(0, 1280, 0, 720);
        // Arguments are evaluated left to right, so CurrentState is read after StartSession
        // returns; with a null handler, state is seen only by reading CurrentState.
        Console.WriteLine("start session: {0}, state {1}", display.StartSession(config, null), display.CurrentState);
        Console.WriteLine("start stream: {0}", display.StartStream());
        // The capture rectangle is changed while streaming, replacing the 1280 by 720 area set in
        // the config with 1920 by 1080.
        Console.WriteLine("capture rectangle: {0}", display.SetCaptureRect(new DCDisplayCapRect(0, 1920, 0, 1080)));
        // other starts with the same config while display's session is still open, showing what
        // status the SDK returns for a second device.
        Console.WriteLine("{0} asks to start: {1}", other.name, other.StartSession(config, null));
        // The stream stops before the session, reversing the start order, and the last
        // CurrentState is read after StopSession returns.
        Console.WriteLine("stop stream: {0}", display.StopStream());
        Console.WriteLine("stop session: {0}, state {1}", display.StopSession(), display.CurrentState);
    }
}
