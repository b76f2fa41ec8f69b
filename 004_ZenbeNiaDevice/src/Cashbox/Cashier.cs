/*
 * Static-only cash drawer access; Open triggers the drawer through the hardware library.
 */
namespace ZenbeNia.Device.Cashbox
{
    /// <summary>
    /// 钱箱类
    /// 
    /// </summary>
    public class Cashier
    {
        private Cashier() { }

        public static void Open()
        {
            PosModule.SpOpenMoney();
        }
    }
}
