/*
 * Scanner reminder modes; None is -1, and the other values are 2 and 3.
 */
using System.Windows.Forms;


namespace ZenbeNia.Device.Scan
{
    public enum ScanType
    {
        None = -1,
        Sound = 2,
        ScanEmptySound = 3,

    }

}
