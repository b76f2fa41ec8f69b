/*
 * Signal level bands from NoConnect (0) up to xHigh (5); NoConnect is also the default value.
 */
namespace ZenbeNia.Device.Net
{
    public enum SemaphoreType
    {
        xHigh = 5,
        High = 4,
        Normal = 3,
        Low = 2,
        xLow = 1,
        NoConnect = 0
    }
}
