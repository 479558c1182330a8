using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace DCWlanProfile
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileConnectionMode
    {
        auto,
        manual,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileConnectionType
    {
        IBSS,
        ESS,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMConnectivityPhyType
    {
        a,
        b,
        g,
        n,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecurityAuthEncryptionAuthentication
    {
        open,
        shared,
        WPA,
        WPAPSK,
        WPA2,
        WPA2PSK,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecurityAuthEncryptionEncryption
    {
        none,
        WEP,
        TKIP,
        AES,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecurityOneXAuthMode
    {
        machineOrUser,
        machine,
        user,
        guest,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecurityOneXAuthPeriod
    {
        [XmlEnum("1")]
        Item1,
        [XmlEnum("3600")]
        Item3600,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecurityOneXHeldPeriod
    {
        [XmlEnum("1")]
        Item1,
        [XmlEnum("3600")]
        Item3600,
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    [XmlType(AnonymousType = true, Namespace = "http://www.microsoft.com/networking/WLAN/profile/v1")]
    public enum WLANProfileMSMSecurityOneXMaxAuthFailures
    {
        [XmlEnum("1")]
        Item1,
        [XmlEnum("100")]
        Item100,
    }
}
