/*
 * Network interface kinds; each non-zero value is a distinct bit.
 */
namespace ZenbeNia.Device.Net
{
    public enum NetType
    {
        No = 0,

        USB = 2,
        
        GPRS = 4,

        DM9000 = 8,
        
        BLUETOOTH = 16
    }
}
