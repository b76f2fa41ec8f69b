/*
 * Callback that receives a battery charge band and the power source.
 */
namespace ZenbeNia.Device.Battery
{
    public delegate void BatteryValueHandler(BatvalueEnum batteriesValue, PowerStatus status);
}
