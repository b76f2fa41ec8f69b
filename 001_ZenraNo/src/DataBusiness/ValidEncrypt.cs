/*
 * Declares functions exported by CSharpUseGeneral.dll as static extern methods through P/Invoke,
 * so managed code can call the native library directly. Every byte[] argument is marshalled to the
 * native side as a pointer to its buffer.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ZenraNo.DataUtility;

namespace ZenraNo.DataBusiness
{
    /// <summary>
    /// 加密设备公用C#类
    /// </summary>
    class ValidEncrypt
    {

        #region 设备公用

            [DllImport("CSharpUseGeneral.dll", EntryPoint = "ValidTSJJ")]
            public static extern int ValidTSJJ(byte[] barCode, int iInter, int iR);


            /// <summary>
            /// The iLen argument tells the native routine how many bytes to handle in sour and
            /// dest.
            /// </summary>
            [DllImport("CSharpUseGeneral.dll", EntryPoint = "EncryptAll")]
            public static extern void EncryptAll(byte[] sour, byte[] dest, int iLen);

            [DllImport("CSharpUseGeneral.dll", EntryPoint = "DecryptAll")]
            public static extern void DecryptAll(byte[] sour, byte[] dest, int iLen);

            [DllImport("CSharpUseGeneral.dll", EntryPoint = "Generator")]
            public static extern void Generator(byte[] sz, int iLen);


            //设置系统声音最大化
            [DllImport("CSharpUseGeneral.dll", EntryPoint = "SetSysMaxVolume")]
            public static extern void SetSysMaxVolume();


            [DllImport("CSharpUseGeneral.dll", EntryPoint = "FunctionTag")]
            public static extern void FunctionTag(int iTag);

            [DllImport("CSharpUseGeneral.dll", EntryPoint = "GetExeFileInfo")]
            public static extern int GetExeFileInfo(int iType, byte[] sz, int iLen);

            /// <summary>
            /// The C# long passed here is 64 bits wide.
            /// </summary>
            [DllImport("CSharpUseGeneral.dll", EntryPoint = "SysMessageBeep")]
            public static extern void SysMessageBeep(long iType);


        #endregion

    }

}
