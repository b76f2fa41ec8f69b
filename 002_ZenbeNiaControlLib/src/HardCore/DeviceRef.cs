/*
 * Shared network and battery utility instances, created once by the static constructor when
 * DeviceRef is first used.
 */
using ZenbeNia.Device.Net;
using ZenbeNia.Device.Battery;

namespace ZenbeNia.ControlLib.HardCore
{
    public class DeviceRef
    {
        public static NetworkUtility netUtility;
        public static BatteryUtility batUtility;

        static DeviceRef()
        {
            netUtility = NetworkUtility.CreateInstance();
            batUtility = BatteryUtility.CreateInstance();
        }
    }
}
