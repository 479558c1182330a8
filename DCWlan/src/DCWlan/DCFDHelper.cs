namespace Pritebex.DCWlan
{
	internal class DCFDHelper
	{
		// A device found by function discovery; DCDeviceProperties is built from it.
		internal class DCFDDevice
		{
			public string name;
			public string friendlyName;
			public string manufacturer;
			public string deviceModel;
			public string category;
			public string uuid;
			/// <summary>
			/// Kept as a string; DCDeviceProperties parses it into a Uri.
			/// </summary>
			public string deviceUri;
		}
	}
}
