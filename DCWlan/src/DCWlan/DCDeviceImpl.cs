/*
 * Models one wireless station seen by the host. A record is built from a station entry or from a
 * bare MAC address, then filled in as discovery results and shared folders arrive.
 * UpdateMyProperties merges discovery records into a read-only observable list and uses them, with
 * the shared-folder list, to settle the device type and friendly name. Property setters and
 * AddSharedResource raise PropertyChanged through a lock-guarded event, and they also name derived
 * properties such as Description, Category and browsable so bound views refresh those too.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;

namespace Pritebex.DCWlan
{
    internal class DCDeviceImpl : DCDevice
    {
        PhysicalAddress mac;                                                            /**  mac address of the station*/
        UInt32 _AID;                                                                    /** Association ID.*/                        
        Int64 _startTime;                                                               /**  the time that the station associated.*/
        Int64 _lastTime;                                                                /**  the time that the informaiton updated last time.*/
        String _name;                                                                   /**  NetBIOS name.*/
        String _friendlyName;                                                           /**  friendlyName.*/
        IPAddress _ipAddress;                                                           /**  Ipv4 address of the station.*/
        IPAddress _ip6;                                                                 /**  Ipv6 address of the station*/
        DCDeviceType _type;                                                             /**  station type defined from below:
                                                                                       DC_DeviceUnknown,DC_Handset,DC_Printer,DC_Tuner,
                                                                                       DC_Display, DC_Storage,DC_SimpleConfiguration,DC_WindowsPC, 
                                                                                       DC_Macintosh*/
        ObservableCollection<DCDeviceProperties> _props;
        /// <summary>
        /// Read-only wrapper over _props that the properties getter hands out; callers see entries
        /// added by UpdateMyProperties but cannot change the list themselves.
        /// </summary>
        ReadOnlyObservableCollection<DCDeviceProperties> _properties;
        List<String> _sharedResources;                                                  /** the shared resources named as shared strings.*/
        DCP2PDevice _p2pDev;                                                            /** The P2P Device info of this device. Null if it's not p2p capable.*/

        /// <summary>
        /// Builds the record from a station entry. The entry itself is stored as the MAC address,
        /// so WlanSta has to be a PhysicalAddress or convert to one; its name and type code seed
        /// the record.
        /// </summary>
        public DCDeviceImpl(WlanSta s)
        {
            mac = s;
            _name = s._name;                // name included in beacons or assoc.req.
            try
            {
                // Maps the station's type code to a device category. Any exception from the
                // lookup, such as a code missing from the table, leaves the type DC_DeviceUnknown
                // instead of failing construction.
                _type = DCHostVInterfaceImpl.deviceTypeCategory[s._type];
            }
            catch(Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);
                _type = DCDeviceType.DC_DeviceUnknown;
            }
            _ipAddress = new IPAddress(0);
            _ip6 = new IPAddress(0);
            _friendlyName = "";             // not available
            _startTime = 0;
            _lastTime = 0;
            _AID = 0;
            _props = new ObservableCollection<DCDeviceProperties>();
            _properties = new ReadOnlyObservableCollection<DCDeviceProperties>(_props);
            _sharedResources = new List<String>();
            _p2pDev = null;

        }

        /// <summary>
        /// Builds a record known only by its MAC address; every other field starts empty, zero or
        /// unknown until later updates fill it.
        /// </summary>
        public DCDeviceImpl(PhysicalAddress a)
        {
            mac = a;
            _ipAddress = new IPAddress(0);
            _ip6 = new IPAddress(0);
            _name = "";
            _friendlyName = "";
            _type = DCDeviceType.DC_DeviceUnknown;
            _startTime = 0;
            _lastTime = 0;
            _AID = 0;
            _props = new ObservableCollection<DCDeviceProperties>();
            _properties = new ReadOnlyObservableCollection<DCDeviceProperties>(_props);
            _sharedResources = new List<String>();
            _p2pDev = null;
        }

        /// <summary>
        /// Raises PropertyChanged with this device as sender; setters call it once for each
        /// affected property name, including derived ones.
        /// </summary>
        public void OnPropertyChanged(String name)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(name);
            raise_PropertyChanged(this, e);
        }

        /// <summary>
        /// Update the properties of this device with a DCFDDevice
        /// </summary>
        /// <param name="fdDevice"></param>
        public void UpdateMyProperties(Pritebex.DCWlan.DCFDHelper.DCFDDevice fdDevice)
        {
            DCDeviceProperties props = null;
            Boolean bExisted = false;
            // Looks for an entry already made from the same discovery record. When fdDevice has a
            // uuid, only the uuid is compared; otherwise name and category must both match.
            foreach(var p in _props)
            {
                if (!String.IsNullOrEmpty(fdDevice.uuid))
                {
                    if (p.uuid == fdDevice.uuid)
                    {
                        bExisted = true;
                        break;
                    }
                }
                else if ((p.name == fdDevice.name) && (p.category == fdDevice.category))
                {
                    bExisted = true;
                    break;
                }
            } // foreach
            if (!bExisted)
            {
                _props.Add(new DCDeviceProperties(fdDevice));

                // Only the first record ever added sets the friendly name, and the type if it is
                // still unknown; later records never override them. Writing through the properties
                // rather than the fields raises the change events.
                if (_props.Count == 1) { // First UPNP item? Use it to deduct type and friendlyName.
                    if (this.type == DCDeviceType.DC_DeviceUnknown)
                    {
                        try
                        {
                            // A category missing from the table leaves the type unknown and writes
                            // the category text to the debug output.
                            this.type = DCHostVInterfaceImpl.deviceTypeCategory[_props[0].category];
                        }
                        catch (Exception e)
                        {
                            System.Diagnostics.Debug.WriteLine("Unknown device type string:" + e.Message + " + " +_props[0].category);
                        }
                    }
                    this.friendlyName = _props[0].friendlyName;
                } 
                else if (fdDevice.category == "Computers")
                {
                    // Enhance PC detection with UPNP's info.
                    String uri = fdDevice.deviceUri.TrimStart(new char[] {'\\'});
                    // A later Computers record marks the device as a notebook when its URI,
                    // stripped of leading backslashes, equals the upper-cased device name. For
                    // example, two backslashes then HOST with name "host" compares "HOST" to
                    // "HOST". The URI is not upper-cased itself, so its case must already match.
                    if(uri == name.ToUpper())
                    {
                        this.type = DCDeviceType.DC_Notebook;
                    }
                }
            } // Not existed.

            // Runs whether or not a record was added: a device still of unknown type that shares
            // folders (see AddSharedResource) is treated as a notebook.
            if ((DCDeviceType.DC_DeviceUnknown == _type) && (_sharedResources.Count > 0))
            {
                this.type = DCDeviceType.DC_Notebook;
            }
        } // UpdateMyProperies

        /// <summary>
        /// Adds a share path once; a duplicate is ignored and raises no events. browsable is
        /// announced as well because it is derived from the share count.
        /// </summary>
        public void AddSharedResource(String path)
        {
            if (!_sharedResources.Contains(path))
            {
                _sharedResources.Add(path);
                OnPropertyChanged("sharedFolders");
                OnPropertyChanged("browsable");
            }
        }
        #region DCDevice properties
        public override PhysicalAddress macAddress
        {
            get { return this.mac; }
        }

        public override String name
        {
            get { return this._name; }
            // Description is announced too, because it falls back to name when the friendly name
            // is empty.
            set { 
                _name = value;
                OnPropertyChanged("name");
                OnPropertyChanged("Description");
            }
        }

        public override String friendlyName
        {
            get { return this._friendlyName; }
            // Description is announced too, because it returns the friendly name whenever that is
            // non-empty.
            set {
                _friendlyName = value; 
                OnPropertyChanged("friendlyName");
                OnPropertyChanged("Description");
            }
        }

        public override IPAddress ipAddress
        {
            get { return this._ipAddress; }
            set { 
                _ipAddress = value;
                OnPropertyChanged("ipAddress");
            }
        }

        public override IPAddress ip6Address
        {
            get { return this._ip6; }
            set { 
                _ip6 = value;
                OnPropertyChanged("ip6Address");
            }
        }

        public override DCDeviceType type
        {
            get { return this._type; }
            // Category is announced with type because Category simply returns type.
            set { 
                _type = value; 
                OnPropertyChanged("type");
                OnPropertyChanged("Category");
                }
        }

        public override Int64 StartTime
        {
            get { return this._startTime; }
        }

        public override Int64 LastTime
        {
            get { return this._lastTime; }
        }

        public override uint AID
        {
            get { return this._AID; }
        }

        public override ReadOnlyObservableCollection<DCDeviceProperties> properties
        {
            get { return this._properties; }
        }

        /// <summary>
        /// Returns the internal list itself, so paths added through it skip the duplicate check and
        /// the change events of AddSharedResource.
        /// </summary>
        public override List<String> sharedFolders
        {
            get { return this._sharedResources; }
        }

        public override bool browsable
        {
            // True once at least one share path has been added.
            get { return _sharedResources.Count > 0; }
        }

        public override DCP2PDevice p2pDevice
        {
            get { return this._p2pDev; }
            set { _p2pDev = value; }
        }

        public override String Description
        {
            get
            {
                // Prefers a non-empty friendly name; for example, friendlyName "" and name "PC1"
                // gives "PC1".
                if (_friendlyName.Length > 0)
                    return this._friendlyName;
                return this._name;
            }
        }

        public override DCDeviceType  Category
        {
            get
            {
                return type;
            }

          }
        public override System.Net.NetworkInformation.PhysicalAddress  Address
        {
             get
             {
                 return mac;
             }
        }

        #endregion

        #region PropertyChanged Event
        /// <summary>
        /// Backing delegate for the explicit add and remove accessors below.
        /// </summary>
        event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// raise this event when property be changed.
        /// </summary>
        public override event PropertyChangedEventHandler PropertyChanged
        {
            
            // Subscriptions change under a lock on this instance, so concurrent add and remove
            // calls do not lose handlers.
            add {
                lock (this)
                    propertyChanged += value;
            }
            remove {
                lock (this)
                    propertyChanged -= value;
            }
        }

        protected virtual void raise_PropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = propertyChanged;
            if (handler != null)
                handler(o, e);
        }
        #endregion
    } // class DCDeviceImpl
}
