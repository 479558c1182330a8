// Stand-in for the DirectDisplay source server (the COM server DirectDisplayServerLib, which
// captures the screen, encodes it and streams it to a Wi-Fi Display sink). That server is not
// rebuilt here: this class keeps the settings DDSourceVInterface gives it and writes one line
// to the console for each command it is asked to carry out.
using System;
using Pritebex.DCWiFiDisplay;

namespace DirectDisplayServerLib
{

public struct tag_dds_rect
{
	public int left;
	public int top;
	public int right;
	public int bottom;
}

public class DirectDisplaySourceClass
{
	public string ConfigFilePath;
	public string DestIpAddress;
	public string DestIpAddress2;
	public string SourceIpAddress;
	public int CoupledSinkEnable;
	public int RtspPort;
	public DDSessionMgmtType SessionManagementType;
	public DDVideoEncoderType VideoEncoderType;
	public DDAudioEncoderType AudioEncoderType;
	public DDTransportType TransportType;
	public tag_dds_rect CaptureRect;
	public int EventHandlerHwnd;

	public void IPC_Init()
	{
		Console.WriteLine("DirectDisplay: init");
	}

	public void StartSession()
	{
		Console.WriteLine("DirectDisplay: start session to {0}:{1}{2}, capture {3}",
			DestIpAddress, RtspPort,
			CoupledSinkEnable != 0 ? ", second sink " + DestIpAddress2 : "",
			RectText());
	}

	public void StopSession()
	{
		Console.WriteLine("DirectDisplay: stop session to {0}:{1}", DestIpAddress, RtspPort);
	}

	public void Play()
	{
		Console.WriteLine("DirectDisplay: play, capture {0}", RectText());
	}

	public void Stop()
	{
		Console.WriteLine("DirectDisplay: stop");
	}

	public void CreateFilterGraphView()
	{
		Console.WriteLine("DirectDisplay: create filter graph view");
	}

	public void DeleteFilterGraphView()
	{
		Console.WriteLine("DirectDisplay: delete filter graph view");
	}

	private string RectText()
	{
		return String.Format("({0},{1})-({2},{3})", CaptureRect.left, CaptureRect.top, CaptureRect.right, CaptureRect.bottom);
	}
}

}
