using System.Diagnostics;

namespace Pritebex
{
    /// <summary>
    /// Holds one static trace source shared by every caller in the process.
    /// </summary>
    internal static class NativeWifi
    {
        // The trace source of the DCWlan and DCWiFiDisplay components.
        public static TraceSource traceSrc = new TraceSource("DCWlan");
    }
}
