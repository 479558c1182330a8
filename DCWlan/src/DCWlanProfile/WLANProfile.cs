namespace DCWlanProfile {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using Pritebex.DCWlan;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.microsoft.com/networking/WLAN/profile/v1", IsNullable=false)]
    public class WLANProfile {
        public WLANProfile() {
        profile = new DCProfile();
        MSM = new WLANProfileMSM();
        SSIDConfig =
                new WLANProfileSSIDConfig[1];
        SSIDConfig[0] = new WLANProfileSSIDConfig();
    }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public Pritebex.DCWlan.DCProfile Profile{
    get
    {
        profile.profileName = name;
        profile.ssid =SSIDConfig[0].SSID[0].name;

        if(connectionModeSpecified) {
            if (connectionMode == WLANProfileConnectionMode.auto) {
                profile.autoConnect = true;
            }
            if (connectionMode == WLANProfileConnectionMode.manual) {
                profile.autoConnect = false;
            }
        }

        profile.enableBroadcast = SSIDConfig[0].nonBroadcast;

        profile.authentication = GetDCAuthentication();

        profile.encryption = GetDCEncryption();


        profile.networkType = GetNetworkType();

        if (profile.authentication == DCAuthMethod.DC_Auth_WPA2PSK ||
            profile.authentication == DCAuthMethod.DC_Auth_WPAPSK) {
                profile.wpapsk = GetDCWpaPSK();
        }

        return profile;
    }
    set
    {
        name = value.profileName;
        SSIDConfig[0].nonBroadcastSpecified = value.enableBroadcast;

        SSIDConfig[0].nonBroadcast = value.enableBroadcast;

        SSIDConfig[0].SSID[0].name = value.ssid;


        connectionModeSpecified = true;

        connectionMode = value.autoConnect ?
            WLANProfileConnectionMode.auto :
                WLANProfileConnectionMode.manual;

        SetAuthentication(value);

        SetEncryption(value);

        SetNetworkType(value);

        SetShareKey(value);
    }
    }
    void SetAuthentication(DCProfile dcProfile)
    {
        switch (dcProfile.authentication)
        {
            case DCAuthMethod.DC_Auth_Open:
                MSM.security.authEncryption.authentication =
                WLANProfileMSMSecurityAuthEncryptionAuthentication.open;
                break;
            case DCAuthMethod.DC_Auth_Share:
                MSM.security.authEncryption.authentication =
                WLANProfileMSMSecurityAuthEncryptionAuthentication.shared;
                break;
            case DCAuthMethod.DC_Auth_WPA2PSK:
                MSM.security.authEncryption.authentication =
                WLANProfileMSMSecurityAuthEncryptionAuthentication.WPA2PSK;
                break;
            case DCAuthMethod.DC_Auth_WPAPSK:
                MSM.security.authEncryption.authentication =
                WLANProfileMSMSecurityAuthEncryptionAuthentication.WPAPSK;
                break;
            case DCAuthMethod.DC_Auth_CCKM:
                IHV = new WLANProfileIHV();
                IHV.OUIHeader.OUI = new byte[3];
                IHV.OUIHeader.type = new byte[1];

                IHV.OUIHeader.OUI[0] = 0;
                IHV.OUIHeader.OUI[1] = 3;
                IHV.OUIHeader.OUI[2] = 127;
                IHV.OUIHeader.type[0] = 0;
                break;
            default:
                MSM.security.authEncryption.authentication =
                WLANProfileMSMSecurityAuthEncryptionAuthentication.open;
                break;
        }
    }

    DCAuthMethod GetDCAuthentication()
    {
        DCAuthMethod method = DCAuthMethod.DC_Auth_Unknown;
        string inner = null;

        if ((IHV != null) && (IHV.OUIHeader.OUI != null) &&
            (IHV.OUIHeader.type != null) &&
            (IHV.OUIHeader.OUI[0] == 0) &&
                (IHV.OUIHeader.OUI[1] == 3) &&
                (IHV.OUIHeader.OUI[2] == 127) &&
                (IHV.OUIHeader.type[0] == 0) &&
                (IHV.security != null))
            {
                inner = IHV.security.InnerXml;
                if (inner.Contains("<cckm>"))
                {
                    return DCAuthMethod.DC_Auth_CCKM;
                }
            }

        switch (MSM.security.authEncryption.authentication)
        {
            case WLANProfileMSMSecurityAuthEncryptionAuthentication.open:
                {
                    method = DCAuthMethod.DC_Auth_Open;
                    if (MSM.security.authEncryption.useOneX)
                        method = DCAuthMethod.DC_Auth_OneX;
                    break;
                }
            case WLANProfileMSMSecurityAuthEncryptionAuthentication.shared:
                {
                    method = DCAuthMethod.DC_Auth_Share;
                    break;
                }
            case WLANProfileMSMSecurityAuthEncryptionAuthentication.WPA:
                {
                    method = DCAuthMethod.DC_Auth_WPA;
                    break;
                }
            case WLANProfileMSMSecurityAuthEncryptionAuthentication.WPAPSK:
                {
                    method = DCAuthMethod.DC_Auth_WPAPSK;
                    break;
                }
            case WLANProfileMSMSecurityAuthEncryptionAuthentication.WPA2:
                {
                    method = DCAuthMethod.DC_Auth_WPA2;
                    break;
                }
            case WLANProfileMSMSecurityAuthEncryptionAuthentication.WPA2PSK:
                {
                    method = DCAuthMethod.DC_Auth_WPA2PSK;
                    break;
                }
        }

        return method;
    }
    void SetEncryption(DCProfile dcProfile)
    {
        WLANProfileMSMSecurityAuthEncryptionEncryption encryption =
                WLANProfileMSMSecurityAuthEncryptionEncryption.none;

        switch (dcProfile.encryption)
        {
            case DCEncryptionMethod.DC_Encrypt_WEP104:
            case DCEncryptionMethod.DC_Encrypt_WEP40:
                {
                    encryption = WLANProfileMSMSecurityAuthEncryptionEncryption.WEP;
                    break;
                }
            case DCEncryptionMethod.DC_Encrypt_Tkip:
                {
                    encryption = WLANProfileMSMSecurityAuthEncryptionEncryption.TKIP;
                    break;
                }
            case DCEncryptionMethod.DC_Encrypt_AES:
                {
                    encryption = WLANProfileMSMSecurityAuthEncryptionEncryption.AES;
                    break;
                }
        }
        MSM.security.authEncryption.encryption = encryption;
    }

    DCEncryptionMethod GetDCEncryption()
    {
        DCEncryptionMethod method = DCEncryptionMethod.DC_Encrypt_Unknown;

        switch (MSM.security.authEncryption.encryption)
        {
            case WLANProfileMSMSecurityAuthEncryptionEncryption.none:
                method = DCEncryptionMethod.DC_Encrypt_None;
                break;
            case WLANProfileMSMSecurityAuthEncryptionEncryption.TKIP:
                method = DCEncryptionMethod.DC_Encrypt_Tkip;
                break;
            case WLANProfileMSMSecurityAuthEncryptionEncryption.WEP:
                method = DCEncryptionMethod.DC_Encrypt_WEP104;
                break;
            case WLANProfileMSMSecurityAuthEncryptionEncryption.AES:
                method = DCEncryptionMethod.DC_Encrypt_AES;
                break;
        }
        return method;
    }

    void SetNetworkType(DCProfile dcprofile)
    {
        switch (dcprofile.networkType)
        {
            case DCNetworkType.DC_Infrastructure:
                {
                    connectionType = WLANProfileConnectionType.ESS;
                    break;
                }
            case DCNetworkType.DC_AdHoc:
                {
                    connectionType = WLANProfileConnectionType.IBSS;
                    break;
                }
            default:
                {
                    connectionType = WLANProfileConnectionType.ESS;
                    break;
                }
        }
    }

    DCNetworkType GetNetworkType()
    {
        DCNetworkType type = DCNetworkType.DC_Infrastructure;

        switch (connectionType)
        {
            case WLANProfileConnectionType.ESS:
                {
                    type = DCNetworkType.DC_Infrastructure;
                    break;
                }
            case WLANProfileConnectionType.IBSS:
                {
                    type = DCNetworkType.DC_AdHoc;
                    break;
                }
            default:
                {
                    type = DCNetworkType.DC_Infrastructure;
                    break;
                }
        }
        return type;
    }

    void SetEapType(DCProfile dcprofile)
    {
        int type = 0;
        int author = 0;
        switch (dcprofile.eap)
        {
            case DCEapType.DC_PeapMSChap:
                {
                    type = 25;
                    break;
                }
            case DCEapType.DC_TLS:
                {
                    type = 13;
                    break;
                }
            case DCEapType.DC_CiscoLeap:
                {
                    type = 17;
                    author = 9;
                    break;
                }
            case DCEapType.DC_CiscoFast :
                {
                    type = 43;
                    author = 9;
                    break;
                }
            case DCEapType.DC_CiscoPeapGTC:
                {
                    type = 25;
                    author = 9;
                    break;
                }
            case DCEapType.DC_EapSim:
                {
                    type = 18;
                    break;
                }
            case DCEapType.DC_TTLS:
                {
                    type = 21;
                    break;
                }
        }
        MSM.security.OneX.EAPConfig.EapHostConfig.EapMethod.Type = (byte)type;
        MSM.security.OneX.EAPConfig.EapHostConfig.EapMethod.AuthorId =(uint)author;
    }


    DCEapType GetEapType() 
        {
            DCEapType type = DCEapType.DC_EapUnknown;
            int eaptype = MSM.security.OneX.EAPConfig.EapHostConfig.EapMethod.Type;
            int eapauth = (int)MSM.security.OneX.EAPConfig.EapHostConfig.EapMethod.AuthorId;

            // So if the author is 9, the eap type can tell us
            if ((eaptype == 43) && (eapauth == 9)) {
                type = DCEapType.DC_CiscoFast;
            }else if ((eaptype== 17) && (eapauth == 9)){
                 type = DCEapType.DC_CiscoLeap;
            } else if ((eaptype == 25) && (eapauth == 9)){
                type = DCEapType.DC_CiscoPeapGTC;
            } else 
            {
                switch (eaptype)
                {
                    case 13:
                        {
                            type = DCEapType.DC_TLS;
                            break;
                        }
                    case 18:
                        {
                            type = DCEapType.DC_EapSim;
                            break;
                        }
                    case 21:
                        {
                            type = DCEapType.DC_TTLS;
                            break;
                        }
                    case 25:
                        {
                            type = DCEapType.DC_PeapMSChap;
                            break;
                        }
                }
            }
            return type;
        }


    void SetShareKey(DCProfile dcProfile)
    {
        if (dcProfile.encryption == DCEncryptionMethod.DC_Encrypt_WEP104 ||
            dcProfile.encryption == DCEncryptionMethod.DC_Encrypt_WEP40)
        {
            MSM.security.sharedKey = new WLANProfileMSMSecuritySharedKey();
            MSM.security.sharedKey.keyType = WLANProfileMSMSecuritySharedKeyKeyType.networkKey;
            MSM.security.sharedKey.keyMaterial = dcProfile.wpapsk;
        }
        else if ((dcProfile.authentication == DCAuthMethod.DC_Auth_WPA2PSK) ||
            (dcProfile.authentication == DCAuthMethod.DC_Auth_WPAPSK))
        {
            MSM.security.sharedKey = new WLANProfileMSMSecuritySharedKey();
            MSM.security.sharedKey.keyType = WLANProfileMSMSecuritySharedKeyKeyType.passPhrase;
            MSM.security.sharedKey.keyMaterial = dcProfile.wpapsk;
        }
    }

     string GetDCWpaPSK()
    {
        string key = null;

        if ((MSM.security.sharedKey.keyType ==
        WLANProfileMSMSecuritySharedKeyKeyType.passPhrase) &&
        !MSM.security.sharedKey.ProtectedField)
        {
            key = MSM.security.sharedKey.keyMaterial;
        }

        return key;
    }

    private string nameField;
    
    private WLANProfileSSIDConfig[] sSIDConfigField;
    
    private WLANProfileConnectionType connectionTypeField;
    
    private WLANProfileConnectionMode connectionModeField;
    
    private bool connectionModeFieldSpecified;
    
    private bool autoSwitchField;
    
    private bool autoSwitchFieldSpecified;
    
    private System.Xml.XmlElement[] anyField;
    
    private WLANProfileMSM mSMField;
    
    private WLANProfileIHV iHVField;
    
    private System.Xml.XmlElement[] any1Field;

    DCProfile profile;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("SSIDConfig", Order=1)]
    public WLANProfileSSIDConfig[] SSIDConfig {
        get {
            return this.sSIDConfigField;
        }
        set {
            this.sSIDConfigField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public WLANProfileConnectionType connectionType {
        get {
            return this.connectionTypeField;
        }
        set {
            this.connectionTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public WLANProfileConnectionMode connectionMode {
        get {
            return this.connectionModeField;
        }
        set {
            this.connectionModeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool connectionModeSpecified {
        get {
            return this.connectionModeFieldSpecified;
        }
        set {
            this.connectionModeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public bool autoSwitch {
        get {
            return this.autoSwitchField;
        }
        set {
            this.autoSwitchField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool autoSwitchSpecified {
        get {
            return this.autoSwitchFieldSpecified;
        }
        set {
            this.autoSwitchFieldSpecified = value;
        }
    }

        /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=5)]
    public WLANProfileMSM MSM {
        get {
            return this.mSMField;
        }
        set {
            this.mSMField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public WLANProfileIHV IHV {
        get {
            return this.iHVField;
        }
        set {
            this.iHVField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAnyElementAttribute(Order=7)]
    public System.Xml.XmlElement[] Any1 {
        get {
            return this.any1Field;
        }
        set {
            this.any1Field = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
public class WLANProfileMSMConnectivity {
    
    private WLANProfileMSMConnectivityPhyType[] phyTypeField;
    
    private System.Xml.XmlElement[] anyField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("phyType")]
    public WLANProfileMSMConnectivityPhyType[] phyType {
        get {
            return this.phyTypeField;
        }
        set {
            this.phyTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
}



[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
public class WLANProfileMSMSecuritySharedKey {
    
    private WLANProfileMSMSecuritySharedKeyKeyType keyTypeField;
    
    private bool protectedField;
    
    private string keyMaterialField;
    
    private System.Xml.XmlElement[] anyField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public WLANProfileMSMSecuritySharedKeyKeyType keyType {
        get {
            return this.keyTypeField;
        }
        set {
            this.keyTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("protected", Order=1)]
    public bool ProtectedField {
        get {
            return this.protectedField;
        }
        set {
            this.protectedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string keyMaterial {
        get {
            return this.keyMaterialField;
        }
        set {
            this.keyMaterialField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAnyElementAttribute(Order=3)]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
}
}
