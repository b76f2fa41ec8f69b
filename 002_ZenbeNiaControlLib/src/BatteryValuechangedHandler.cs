
/*
 * Parameterless void delegate type, named for battery value changes.
 */
namespace ZenbeNia.ControlLib
{
    public delegate void BatteryChangedHandler();
}
