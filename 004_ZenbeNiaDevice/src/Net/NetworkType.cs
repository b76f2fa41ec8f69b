/*
 * Network kinds; None is -1, so a default NetworkType is EDGE.
 */
namespace ZenbeNia.Device.Net
{
    public enum NetworkType
    {
        None = -1,

        EDGE = 0,

        WIFI = 1

    }
}
