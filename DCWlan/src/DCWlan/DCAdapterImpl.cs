/*
 * Holds one wireless adapter's description and GUID. It creates that adapter's virtual interface
 * object from the GUID at construction. It also exposes settable capability flags that keep their
 * default values until a caller assigns them.
 */
using System;
namespace Pritebex.DCWlan
{
	internal partial class DCAdapterImpl : DCAdapter
	{
		private string _name;
		private Guid _guid;
		private bool _vInterface;
		private bool _supportDC;
		private DCMode _type;
		private DCWlanVInterface _wlanInterface;
		public DCAdapterImpl(string desc, Guid guid)
		{
			_name = desc;
			_guid = guid;
			// Built here from the GUID; the wlanInterface property hands back this object.
			_wlanInterface = new DCWlanVInterface(_guid);
		}
		public virtual bool IsAdapterSupported()
		{
			// Delegates to the two-argument overload, passing the stored description and GUID.
			return this.IsAdapterSupported(name, this.guid);
		}
		public virtual string name
		{
			get
			{
				return _name;
			}
		}
		public virtual Guid guid
		{
			get
			{
				return _guid;
			}
		}
		public virtual bool vInterface
		{
			get
			{
				return _vInterface;
			}
			set
			{
				_vInterface = value;
			}
		}
		public virtual bool supportDC
		{
			get
			{
				return _supportDC;
			}
			set
			{
				_supportDC = value;
			}
		}
		public virtual DCMode type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}
		public virtual string Description
		{
			get
			{
				// Returns the same stored description as name.
				return _name;
			}
		}
		public virtual DCWlanVInterface wlanInterface
		{
			get
			{
				return _wlanInterface;
			}
		}
	}
}
