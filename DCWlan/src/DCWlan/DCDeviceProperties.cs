/*
 * Holds descriptive strings and a parsed URI copied from a discovered device record, and offers a
 * property-change event whose handlers are raised through raise_PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;

namespace Pritebex.DCWlan
{
	public class DCDeviceProperties : INotifyPropertyChanged
	{
        public string name;
        public string friendlyName;
        public string manufacturer;
        public string deviceModel;
        public Uri deviceUri;
        public string category;
        public string uuid;

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Copies the device strings as they are given. The URI is parsed only from a non-empty
        /// string; a null string or a malformed URI throws inside the try, is logged, and leaves
        /// deviceUri null.
        /// </summary>
        internal DCDeviceProperties(DCFDHelper.DCFDDevice fdDevice)
		{
			name = fdDevice.name;
			friendlyName = fdDevice.friendlyName;
			manufacturer = fdDevice.manufacturer;
			deviceModel = fdDevice.deviceModel;
			category = fdDevice.category;
			uuid = fdDevice.uuid;
			try
			{
				if(fdDevice.deviceUri.Length > 0)
					deviceUri = new Uri(fdDevice.deviceUri);
			}
			catch(Exception e)
			{
				Debug.WriteLine(e.Message);
			}
		}




		#region INotifyPropertyChanged Members

		/// <summary>
		/// Event raised when a property has been changed
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged
        {
          // The synchronized accessors lock on the instance, so subscribe and unsubscribe calls
          // made at the same time do not lose a combined delegate.
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add { propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value); }
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove { propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged, value); }
        }

		#endregion

		#region Private Methods

		private	void OnPropertyChanged (string name)
		{
			this.raise_PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
           // The delegate is copied to a local first, so a handler removed on another thread
           // between the null check and the call cannot make the call fail.
           PropertyChangedEventHandler handler = this.propertyChanged;
           if (handler != null) 
            {
                handler(sender, e);
            }
        }

		#endregion
	}
}
