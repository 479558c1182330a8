/*
 * Carries an event type and a payload object to handlers, plus a Result slot that starts null and
 * that only code in this assembly can read or set.
 */
using System;

namespace Pritebex.DCWiFiDisplay
{

public class DDEventArgs : EventArgs
{
	private DDEventType _type;
	private object _data;
	private object _result;

	public DDEventType Type
	{
		get
		{
			return _type;
		}

	}

	internal DDEventArgs(DDEventType type, object data)
	{
		this._type = type;
		this._data = data;
	}


	internal object Data
	{
		get
		{
			return _data;
		}

	}

	internal object Result
	{
		get
		{
			return _result;
		}

		set
		{
			_result = value;
		}

	}

}

}
