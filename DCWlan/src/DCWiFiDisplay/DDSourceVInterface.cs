/*
 * Wraps one COM display source object in a lazily created singleton and checks that the server
 * initialised before any session, stream, capture-rectangle or graph-view command. The constructor
 * creates the COM object and calls IPC_Init; if that fails, the server state is marked
 * start-failed and later calls return an error status instead of throwing. Session and stream
 * calls check that the caller's device is the one bound by StartSession, set the state to
 * CommandPending, then call the COM method. If the COM call throws, they restore the previous
 * state and log the message through NativeWifi.traceSrc. Handlers registered by StartSession
 * receive DDEventArgs through raise_ProcessDDEvent.
 */
using System;
using DirectDisplayServerLib;

namespace Pritebex.DCWiFiDisplay
{

public class DDSourceVInterface : IDisposable
{
	private DDEventHandler _processDDEvent;

	public System.Windows.Threading.Dispatcher _dispatcher;

	private DirectDisplaySourceClass _displayServer;

	/// <summary>
	/// Set only in the constructor and in StartSession's failure path; any value other than
	/// ServerInited makes every checked command refuse to run.
	/// </summary>
	private DDServerState _serverState;

	/// <summary>
	/// The device bound by StartSession; StopSession clears it, as does a failed start, and while
	/// it is null any device passes the device checks.
	/// </summary>
	private DCDisplayDevice _currentDevice;

	/// <summary>
	/// Set to CommandPending before each COM command and put back to its earlier value if that
	/// command throws.
	/// </summary>
	private DDState _state;

	/// <summary>
	/// Single shared instance, created on the first read of Instance.
	/// </summary>
	private static DDSourceVInterface _me;

	public static DDSourceVInterface Instance
	{
		get
		{

			if (_me == null)
			{
				_me = new DDSourceVInterface();
			}

			return _me;
		}
	}

	/// <summary>
	/// Binds dev, copies config into the COM server's properties and starts a session. It refuses
	/// only when another device with a different Address is bound, so a new object with the same
	/// Address rebinds to dev.
	/// </summary>
	public DDStatus StartSession(DCDisplayConfig config, DDEventHandler hdl, DCDisplayDevice dev)
	{
		DDStatus status;
		status = DDStatus.DD_Success;

		if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
		{
			status = DDStatus.DD_ServerNotFound;
		}
		else if ((_currentDevice != null) && !dev.Address.Equals(_currentDevice.Address) && (_serverState == DDServerState.DD_ServerState_ServerInited))
		{
			status = DDStatus.DD_ConnectWithOtherDevice;
		}
		else
		{
			_currentDevice = dev;
			_displayServer.ConfigFilePath = config.ConfigPath;

			_displayServer.DestIpAddress = config.DestinationIp.ToString();

			// A second sink is coupled only when a secondary address is given and is not
			// IPAddress.None; otherwise coupling is switched off so a setting left by an earlier
			// session does not carry over.
			if (config.SecDestinationIp != null && !config.SecDestinationIp.Equals(System.Net.IPAddress.None))
			{
				_displayServer.CoupledSinkEnable = 1;
				_displayServer.DestIpAddress2 = config.SecDestinationIp.ToString();
			}
			else
			{
				_displayServer.CoupledSinkEnable = 0;
			}

			// When SourceIp is null the property is not written, so the server keeps the source
			// address it already had.
			if (config.SourceIp != null)
			{
				_displayServer.SourceIpAddress = config.SourceIp.ToString();
			}
			_displayServer.RtspPort = config.Port;
			// Out-of-range enum values are skipped and the server's previous setting stays. The
			// accepted ranges are 0..1 here and for transport, 0..2 for video and 0..3 for audio;
			// for example, a TransportType cast from 2 fails the < 2 test.
			if (config.SessionMgmtType >= 0 && (int) config.SessionMgmtType < 2)
			{
				_displayServer.SessionManagementType = config.SessionMgmtType;
			}

			if (config.VideoEncoderType >= 0 && (int) config.VideoEncoderType < 3)
			{
				_displayServer.VideoEncoderType = config.VideoEncoderType;
			}

			if (config.AudioEncoderType >= 0 && (int) config.AudioEncoderType < 4)
			{
				_displayServer.AudioEncoderType = config.AudioEncoderType;
			}

			if (config.TransportType >= 0 && (int) config.TransportType < 2)
			{
				_displayServer.TransportType = config.TransportType;
			}

			// The rectangle is read, updated and assigned back as a whole, so the new edges reach
			// the server through the property setter.
			tag_dds_rect captureRect = _displayServer.CaptureRect;
			captureRect.bottom = config.DisplayCaptureRect.Bottom;
			captureRect.left = config.DisplayCaptureRect.Left;
			captureRect.right = config.DisplayCaptureRect.Right;
			captureRect.top = config.DisplayCaptureRect.Top;
			_displayServer.CaptureRect = captureRect;

			DDState oldState = _state;

			try
			{
				// Removing before adding means a handler passed to repeated StartSession calls is
				// still registered only once.
				ProcessDDEvent -= hdl;
				ProcessDDEvent += hdl;
				_state = DDState.CommandPending;
				_displayServer.StartSession();
			}
			catch (System.Exception ex)
			{
				// A failed start marks the server as not initialised, so all later checked calls
				// fail their server check.
				_serverState = DDServerState.DD_ServerState_ServerNotInited;
				status = DDStatus.DD_Error;
				_state = oldState;
				NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, ex.Message);

				_currentDevice = null;
			}

		}
		return status;
	}

	/// <summary>
	/// Unlike StartSession, this compares object references, so a different object with the same
	/// Address is refused. The binding is cleared before the COM call and is not restored if
	/// StopSession throws.
	/// </summary>
	public DDStatus StopSession(DCDisplayDevice dev)
	{
		DDStatus status;
		status = DDStatus.DD_Success;
		DDState oldState = _state;
		if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
		{
			status = DDStatus.DD_ServerNotFound;
		}
		else if (_currentDevice != null && dev != _currentDevice)
		{
			status = DDStatus.DD_ConnectWithOtherDevice;
		}
		else
		{
			try
			{
				_currentDevice = null;
				_state = DDState.CommandPending;
				_displayServer.StopSession();
			}
			catch (System.Exception ex)
			{
				_state = oldState;
				status = DDStatus.DD_Error;
				NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, ex.Message);
			}
		}
		return status;
	}

	/// <summary>
	/// Starts playback through Play; unlike the session calls, a missing server is reported as
	/// DD_Error rather than DD_ServerNotFound.
	/// </summary>
	public DDStatus StartStream(DCDisplayDevice dev)
	{
		DDStatus status;
		status = DDStatus.DD_Success;
		DDState oldState = _state;
		if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
		{
			status = DDStatus.DD_Error;
		}
		else if (_currentDevice != null && dev != _currentDevice)
		{
			status = DDStatus.DD_ConnectWithOtherDevice;
		}
		else
		{
			try
			{
				_state = DDState.CommandPending;
				_displayServer.Play();
			}
			catch (System.Exception ex)
			{
				status = DDStatus.DD_Error;
				_state = oldState;
				NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, ex.Message);
			}
		}
		return status;
	}

	/// <summary>
	/// Stops playback through Stop but leaves the device bound, so StartStream can be called again
	/// without a new session.
	/// </summary>
	public DDStatus StopStream(DCDisplayDevice dev)
	{
		DDStatus status;
		status = DDStatus.DD_Success;
		DDState oldState = _state;
		if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
		{
			status = DDStatus.DD_Error;
		}
		else if (_currentDevice != null && dev != _currentDevice)
		{
			status = DDStatus.DD_ConnectWithOtherDevice;
		}
		else
		{
			try
			{
				_state = DDState.CommandPending;
				_displayServer.Stop();
			}
			catch (System.Exception ex)
			{
				status = DDStatus.DD_Error;
				_state = oldState;
				NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, ex.Message);
			}
		}
		return status;
	}

	/// <summary>
	/// Replaces the capture area with a freshly built rectangle; unlike the other commands it
	/// leaves _state unchanged.
	/// </summary>
	public DDStatus SetCapRect(DCDisplayCapRect rect, DCDisplayDevice dev)
	{
		DDStatus status;
		status = DDStatus.DD_Success;
		if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
		{
			status = DDStatus.DD_ServerNotFound;
		}
		else if (_currentDevice != null && dev != _currentDevice)
		{
			status = DDStatus.DD_ConnectWithOtherDevice;
		}
		else
		{
			try
			{
				tag_dds_rect dds_rect = new tag_dds_rect();
				dds_rect.top = rect.Top;
				dds_rect.left = rect.Left;
				dds_rect.right = rect.Right;
				dds_rect.bottom = rect.Bottom;
				_displayServer.CaptureRect = dds_rect;
			}
			catch (System.Exception ex)
			{
				status = DDStatus.DD_Error;
				NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, ex.Message);
			}
		}
		return status;
	}

	/// <summary>
	/// Deletes any existing graph view before creating a new one. A failed delete is ignored and a
	/// failed create is only logged, so the result is DD_Success unless the server check fails.
	/// </summary>
	public DDStatus OpenFilterGraphView()
	{

		try
		{
			if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
			{
				return DDStatus.DD_ServerNotFound;
			}

			// first close the current Filter Graph view.
			_displayServer.DeleteFilterGraphView();
		}
		catch (System.Exception)
		{
		}

		// Create(display) a new Filter Graph view.
		try
		{
			_displayServer.CreateFilterGraphView();
		}
		catch (System.Exception ex)
		{
			NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Error, 0, ex.Message);
		}
		return DDStatus.DD_Success;
	}

	/// <summary>
	/// Errors from deleting the view are swallowed; the result is DD_Success unless the server
	/// check fails.
	/// </summary>
	public DDStatus CloseFilterGraphView()
	{
		try
		{
			if (_serverState != DDServerState.DD_ServerState_ServerInited || _displayServer == null)
			{
				return DDStatus.DD_ServerNotFound;
			}
			_displayServer.DeleteFilterGraphView();
		}
		catch (System.Exception)
		{
		}

		return DDStatus.DD_Success;
	}

	public DDServerState ServerState
	{
		get
		{
			return this._serverState;
		}
	}

	/// <summary>
	/// Returns NotInited for any device other than the bound one, compared by reference; when no
	/// device is bound, passing null returns the shared state.
	/// </summary>
	public DDState CurrentState(DCDisplayDevice dev)
	{
		if (dev != _currentDevice)
		{
			return DDState.NotInited;
		}
		else
		{
			return _state;
		}
	}

	private void _ddEventHandler(DDEventArgs args)
	{
		raise_ProcessDDEvent(args);
	}

	private void Cleanup()
	{
	}

	/// <summary>
	/// Private so that instances come only through Instance. If IPC_Init throws, the COM object is
	/// kept, but the start-failed state makes every checked call refuse to use it.
	/// </summary>
	private DDSourceVInterface()
	{
		_displayServer = new DirectDisplaySourceClass();
		if (_displayServer == null)
		{
			_serverState = DDServerState.DD_ServerState_ServerStartFailed;
			return;
		}

		NativeWifi.traceSrc.TraceEvent(System.Diagnostics.TraceEventType.Information, 0, "Instantiate DisplayServer COM class successfully");

		try
		{
			_displayServer.IPC_Init();
			_displayServer.EventHandlerHwnd = 0; // unregistered default handler
			_currentDevice = null;
			_serverState = DDServerState.DD_ServerState_ServerInited;
		}
		catch (System.Exception)
		{
			_serverState = DDServerState.DD_ServerState_ServerStartFailed;
			return;
		}
	}
	/// <summary>
	/// Add and remove lock on the instance, so concurrent subscriptions cannot lose each other's
	/// handlers while the delegates are combined.
	/// </summary>
	public event DDEventHandler ProcessDDEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			_processDDEvent = (DDEventHandler) System.Delegate.Combine(_processDDEvent, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			_processDDEvent = (DDEventHandler) System.Delegate.Remove(_processDDEvent, value);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected void raise_ProcessDDEvent(DDEventArgs e)
	{
		// The delegate is copied to a local first, so a handler removed on another thread between
		// the null check and the call cannot cause a null reference.
		DDEventHandler handler = this._processDDEvent;
		if (handler != null)
		{
			handler(e);
		}
	}
	/// <summary>
	/// Only the disposing path does anything, and it calls Cleanup, which is empty.
	/// </summary>
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.Cleanup();
			return;
		}
	}
	#region IDisposable Member
	/// <summary>
	/// Runs the managed cleanup path, then suppresses finalization.
	/// </summary>
	public void Dispose()
	{
		this.Dispose(true);
		System.GC.SuppressFinalize(this);
	}
	#endregion
}

}
