/*
 * Static wrappers over the PosModule printer calls for opening, starting a job, sending text,
 * ending and closing the printer; the private constructor prevents instances.
 */
using ZenbeNia.Device.Core;
using System.Text;

namespace ZenbeNia.Device.Print
{
    /// <summary>
    /// 打印机
    /// </summary>
    public class Printer
    {
        #region 构造函数

        private Printer() { }
        #endregion


        /// <summary>
        /// 打开打印机
        /// </summary>
        public static int Initilize()
        {
          return   PosModule.SpPrintInit();
        }
        /// <summary>
        /// 关闭打印机
        /// </summary>
        public static void Deinitilize()
        {
            PosModule.SpPrintDeInit();
        }

        /// <summary>
        /// 初始化打印条..
        /// </summary>
        public static int StartPrint()
        {
           return  PosModule.SpStartPrint();
        }
        /// <summary>
        /// 结束打印
        /// </summary>
        public static void StopPrint()
        {
            PosModule.SpEndPrint();
        }
        /// <summary>
        /// 打印数据
        /// </summary>
        public static void PrintData(string data)
        {
            // Text is encoded with Encoding.Default, the platform's current code page, so
            // characters outside that page do not reach the printer unchanged.
            byte[] PrintContent = Encoding.Default.GetBytes(data);
            PosModule.SpPrinter(PrintContent);
        }
    }
}
