namespace DCWlanProfile {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    public partial class WLANProfileMSM {
        private WLANProfileMSMSecurity securityField;
        
        public WLANProfileMSM() {
            this.securityField = new WLANProfileMSMSecurity();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WLANProfileMSMSecurity security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    public partial class WLANProfileMSMSecurity {
        private WLANProfileMSMSecurityAuthEncryption authEncryptionField;
        
        private WLANProfileMSMSecuritySharedKey sharedKeyField;
        
        private WLANProfileMSMSecurityOneX oneXField;
        
        public WLANProfileMSMSecurity() {
            this.authEncryptionField = new WLANProfileMSMSecurityAuthEncryption();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WLANProfileMSMSecurityAuthEncryption authEncryption {
            get {
                return this.authEncryptionField;
            }
            set {
                this.authEncryptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public WLANProfileMSMSecuritySharedKey sharedKey {
            get {
                return this.sharedKeyField;
            }
            set {
                this.sharedKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.microsoft.com/networking/OneX/v1", Order=2)]
        public WLANProfileMSMSecurityOneX OneX {
            get {
                return this.oneXField;
            }
            set {
                this.oneXField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    public partial class WLANProfileMSMSecurityAuthEncryption {
        private WLANProfileMSMSecurityAuthEncryptionAuthentication authenticationField;
        
        private WLANProfileMSMSecurityAuthEncryptionEncryption encryptionField;
        
        private bool useOneXField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WLANProfileMSMSecurityAuthEncryptionAuthentication authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public WLANProfileMSMSecurityAuthEncryptionEncryption encryption {
            get {
                return this.encryptionField;
            }
            set {
                this.encryptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool useOneX {
            get {
                return this.useOneXField;
            }
            set {
                this.useOneXField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecuritySharedKeyKeyType {
        networkKey,
        passPhrase,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/OneX/v1")]
    public partial class WLANProfileMSMSecurityOneX {
        private WLANProfileMSMSecurityOneXEAPConfig eAPConfigField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WLANProfileMSMSecurityOneXEAPConfig EAPConfig {
            get {
                return this.eAPConfigField;
            }
            set {
                this.eAPConfigField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/OneX/v1")]
    public partial class WLANProfileMSMSecurityOneXEAPConfig {
        private WLANProfileMSMSecurityOneXEAPConfigEapHostConfig eapHostConfigField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.microsoft.com/provisioning/EapHostConfig", Order=0)]
        public WLANProfileMSMSecurityOneXEAPConfigEapHostConfig EapHostConfig {
            get {
                return this.eapHostConfigField;
            }
            set {
                this.eapHostConfigField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/provisioning/EapHostConfig")]
    public partial class WLANProfileMSMSecurityOneXEAPConfigEapHostConfig {
        private WLANProfileMSMSecurityOneXEAPConfigEapHostConfigEapMethod eapMethodField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WLANProfileMSMSecurityOneXEAPConfigEapHostConfigEapMethod EapMethod {
            get {
                return this.eapMethodField;
            }
            set {
                this.eapMethodField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/provisioning/EapHostConfig")]
    public partial class WLANProfileMSMSecurityOneXEAPConfigEapHostConfigEapMethod {
        private byte typeField;
        
        private uint authorIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.microsoft.com/provisioning/EapCommon", Order=0)]
        public byte Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.microsoft.com/provisioning/EapCommon", Order=1)]
        public uint AuthorId {
            get {
                return this.authorIdField;
            }
            set {
                this.authorIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    public partial class WLANProfileIHV {
        private WLANProfileIHVOUIHeader oUIHeaderField;
        
        private System.Xml.XmlElement securityField;
        
        public WLANProfileIHV() {
            this.oUIHeaderField = new WLANProfileIHVOUIHeader();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WLANProfileIHVOUIHeader OUIHeader {
            get {
                return this.oUIHeaderField;
            }
            set {
                this.oUIHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Xml.XmlElement security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.microsoft.com/networking/WLAN/profile/v1")]
    public partial class WLANProfileIHVOUIHeader {
        private byte[] oUIField;
        
        private byte[] typeField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=0)]
        public byte[] OUI {
            get {
                return this.oUIField;
            }
            set {
                this.oUIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary", Order=1)]
        public byte[] type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
