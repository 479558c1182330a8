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
			_wlanInterface = new DCWlanVInterface(_guid);
		}
		public virtual bool IsAdapterSupported()
		{
			bool flag = this.IsAdapterSupported(name, (ValueType)this.guid);
			return flag;
		}
		public virtual string name
		{
			get
			{
				string name = _name;
				return name;
			}
		}
		public virtual Guid guid
		{
			get
			{
				Guid guid = _guid;
				return guid;
			}
		}
		public virtual bool vInterface
		{
			get
			{
				bool vInterface = _vInterface;
				return vInterface;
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
				bool supportDC = _supportDC;
				return supportDC;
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
				DCMode type = _type;
				return type;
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
				string name = _name;
				return name;
			}
		}
		public virtual DCWlanVInterface wlanInterface
		{
			get
			{
				DCWlanVInterface wlanInterface = _wlanInterface;
				return wlanInterface;
			}
		}
	}
}
