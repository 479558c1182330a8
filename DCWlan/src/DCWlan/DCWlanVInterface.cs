namespace Pritebex.DCWlan
{
    // The WLAN virtual interface of a DCAdapter (DCAdapter.wlanInterface).
    public class DCWlanVInterface
    {
    }
}
