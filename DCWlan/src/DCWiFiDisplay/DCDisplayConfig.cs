/*
 * Holds the settings for one display session: destination, second destination and source
 * addresses, port, session, encoder and transport types, and a capture rectangle that a new
 * instance always has.
 */
using System.Net;

namespace Pritebex.DCWiFiDisplay
{

public class DCDisplayConfig
{
	public string ConfigPath;
	public IPAddress DestinationIp;
	public IPAddress SecDestinationIp;
	public IPAddress SourceIp;
	public int Port;
	public DDSessionMgmtType SessionMgmtType;
	public DDVideoEncoderType VideoEncoderType;
	public DDAudioEncoderType AudioEncoderType;
	public DDTransportType TransportType;
	public DCDisplayCapRect DisplayCaptureRect;

	public DCDisplayConfig()
	{
		this.DisplayCaptureRect = new DCDisplayCapRect();
	}
}

}
