internal partial class PritebexDevice
{
    private unsafe void CloseDeviceHandle()
    {
        // Marks the handle as closed by storing -1 in it.
        this.m_handle = (void*) -1L;
    }
}
