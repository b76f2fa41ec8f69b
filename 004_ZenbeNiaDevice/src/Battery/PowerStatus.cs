/*
 * Power source values; None is -1, so a default PowerStatus is Battery.
 */
namespace ZenbeNia.Device.Battery
{
    public enum PowerStatus { Battery = 0, AC = 1, None = -1 }

}
