/*
 * Starts the program by running the login form as the main form on an MTA thread.
 */
using System;
using System.Windows.Forms;

namespace ZenraNo
{
    /// <summary>
    /// 程序主入口
    /// </summary>
    static class Program
    {
       
        [MTAThread]
        static void Main()
        {
            Application.Run(new UI.FrmLogin());
        }

    }
}
