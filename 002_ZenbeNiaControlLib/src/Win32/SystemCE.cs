using System;
using System.Runtime.InteropServices;

namespace ZenbeNia.ControlLib.Win32
{
	/// <summary>
	/// Windows CE 系统函数
	/// </summary>
	public class SystemCE
	{
		/// <summary>
		/// 系统API，查找窗口
		/// </summary>
		[DllImport("coredll.dll")]
		internal extern static int FindWindow(string lpWindowName, string lpClassName);

		/// <summary>
		/// 系统API
		/// </summary>
		[DllImport("coredll.dll")]
		internal extern static int ShowWindow(int hwnd, int nCmdShow);

		// Flags recognized by ShowWindow() function
		public const int SW_SHOW = 5;       // Display Window
		public const int SW_HIDE = 0;       // Hide Window

		/// <summary>
		/// 显示或隐藏任务栏
		/// </summary>
		/// <param name="show">显示任务栏</param>
        [Obsolete("建议使用ZenbeNia.Device.DLL中的此方法")]
		public static void TastBarVisible(bool show) 
        { 
            // Looks up the window by the taskbar's class name. When no such window exists, zero
            // comes back and nothing is changed.
            int hwnd=FindWindow ("HHTaskBar", null);
            if (hwnd != 0)
            {
                ShowWindow(hwnd, show ? SW_SHOW : SW_HIDE);
            }
        } 

	}


}
