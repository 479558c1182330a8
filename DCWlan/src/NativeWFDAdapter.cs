/// <summary>
/// Implements the Wi-Fi Display interface over a WlanAdapter held from construction. Each
/// write-only sub-element property (device info, BSSID, audio, video, 3D video, content protection,
/// coupled sink, extended capability, local IP, session info) passes a non-null value to
/// SetDisplayIEs, but only while an adapter is held.
/// </summary>
class NativeWFDAdapter : Pritebex.DCWiFiDisplay.DCWFDInterface {
    /// <summary>
    /// Set once by the constructor. Every setter checks it, so an instance built with a null
    /// adapter ignores every assignment.
    /// </summary>
    private WlanAdapter m_pAdapter ;
    /// <summary>
    /// Single entry point for all the sub-element setters, which pass their values as the shared
    /// DCWFDInfoSubElement type.
    /// </summary>
    private void SetDisplayIEs(Pritebex.DCWiFiDisplay.DCWFDInfoSubElement i) {
        try {
        }
        catch {
        }
    }

    /// <summary>
    /// Stores the adapter as given with no null check; the setters guard against null instead.
    /// </summary>
    public NativeWFDAdapter(WlanAdapter pAdapter) {
        m_pAdapter = pAdapter;
    }

    public Pritebex.DCWiFiDisplay.DCWFDDeviceInfo DCWFDDeviceInfoSub {
        // Write-only: assigning null, or assigning with no adapter held, does nothing. The setters
        // below follow the same rule.
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDAssociatedBSSID DCWFDAssociatedBSSIDSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDAudioFormats DCWFDAudioFormatsSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDVideoFormats DCWFDVideoFormatsSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFD3DVideoFormats DCWFD3DVideoFormatsSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDContentProtection DCWFDContentProtectionSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDCoupledSinkInfo DCWFDCoupledSinkInfoSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDExtendedCapability DCWFDExtendedCapabilitySub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDLocalIPAddress DCWFDLocalIPAddressSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public Pritebex.DCWiFiDisplay.DCWFDSessionInfo DCWFDSessionInfoSub {
        set {
            if ( (value != null) && (m_pAdapter != null) ) {
                SetDisplayIEs(value);
            }
        }
    }
    public System.Collections.Generic.List< Pritebex.DCWlan.DCRawDevice > GetPairedDisplays() {
        return null;
    }
    public bool ConnectDisplay(Pritebex.DCWlan.DCRawDevice a) {
        return false;
    }
}
