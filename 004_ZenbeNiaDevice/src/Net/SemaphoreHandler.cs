/*
 * Callback that receives a new signal level as a SemaphoreType.
 */
namespace ZenbeNia.Device.Net
{
    public delegate void NetworkSemaphoreHandler(SemaphoreType semap);
}
