/*
 * Prepares and opens the two SQL CE databases the program reads and writes: the direct one,
 * PD.sdf, beside the executable, and the indirect one, PDSP.sdf, in ResidentFlash or beside the
 * executable. Both access objects are created when the class loads, but Init must run before
 * DALDir or DALIndir are used for queries. Init opens the direct file first. It then makes sure
 * the indirect file exists, copying it from PD.sdf when it is missing or when replacement is asked
 * for, and opens it. DeInit closes both connections.
 */
#region using

using System;
using System.IO;

using System.Reflection;

using ZenbeNia.PD.Data;
using ZenbeNia.Utility;
using ZenraNo.DataBusiness;

#endregion
namespace ZenraNo.DBAccess
{
    /// <summary>
    /// 数据访问层初始化和释放
    /// </summary>
    internal static class DBAccess
    {
        # region 成员变量

        /// <summary>
        /// 直接数据库访问对象
        /// </summary>
        private static IDALayer sqlceDir = DalFactory.SqlceDir();

        /// <summary>
        /// 间接数据库访问对象
        /// </summary>
        private static IDALayer sqlceIndir = DalFactory.SqlceIndir();
        # endregion 成员变量

        #region 属性

        /// <summary>
        /// 直接数据库访问对象
        /// </summary>
        public static IDALayer DALDir
        {
            get { return sqlceDir; }
        }

        /// <summary>
        /// 间接数据库访问对象
        /// </summary>
        public static IDALayer DALIndir
        {
            get { return sqlceIndir; }
        }

        #endregion 属性

        /// <summary>
        /// 初始化和打开数据库
        /// </summary>
        /// <param name="strIsReplace">是否用直接数据库覆盖间接数据库</param>
        /// <param name="strFlashOrST">闪存或udisk启动程序</param>
        public static int Init(string strIsReplace, string strFlashOrST)
        {
            string sPath =
                Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase.ToString()).LocalPath);
            
            int i = 1;

            //设置直接数据库存放路径,数据库文件名
            sqlceDir.AbsolutePath = sPath;  
            sqlceDir.SqlceDatabaseName =  "PD.sdf";
           
            //设置间接数据库存放路径,数据库文件名
            if (strFlashOrST.Equals("F"))
            {
                // Full path: Mono's File.Exists misses a relative path joined with "\\".
                sqlceIndir.AbsolutePath = Path.GetFullPath("ResidentFlash");  
            }
            else
            {
                // Any value other than "F" keeps the indirect file in the executable folder; a
                // null strFlashOrST throws NullReferenceException at the Equals call above.
                sqlceIndir.AbsolutePath =sPath; 
            }
            sqlceIndir.SqlceDatabaseName = "PDSP.sdf";

            //打开直接数据库为立即刷新
            try
            {
                string sFileName = string.Empty;
                sFileName = string.Format("{0}\\{1}", sPath, sqlceDir.SqlceDatabaseName);
                if (File.Exists(sFileName))
                {
                    sqlceDir.FlushOrImmedia = 1;
                    sqlceDir.Open();
                }
                else
                {
                    // A missing PD.sdf does not stop the method: the indirect step still runs and
                    // may overwrite this code.
                    i = -1;
                }
               
            }
            catch(Exception ex)
            {
                LogManage.Instance.WriteLog("打开直接数据库出错。", ex);

                i = -2;
                
            }

            //打开间接数据库为立即刷新
            try
            {
                string sFileName = string.Empty;
                sFileName = string.Format("{0}\\{1}", sqlceIndir.AbsolutePath, sqlceIndir.SqlceDatabaseName);

                if (File.Exists(sFileName))
                {
                    // With "1" an existing indirect file is overwritten by a fresh copy of PD.sdf;
                    // any other value keeps it as it is.
                    if (strIsReplace.Equals("1"))
                    {
                        File.Copy(string.Format("{0}\\{1}", sPath, "PD.sdf"),
                           sFileName, true);//复制PD.sdf中的基础资料过去
                    }
                    sqlceIndir.FlushOrImmedia = 1;
                    sqlceIndir.Open();
                }
                else
                {
                    try
                    {
                        // The target is absent here, so no overwrite flag is needed; if PD.sdf is
                        // missing, FileNotFoundException (an IOException) lands in the first
                        // catch.
                        File.Copy(string.Format("{0}\\{1}", sPath, "PD.sdf"), sFileName);
                    }
                    catch(System.IO.IOException )
                    {
                        Log.WriteLog("Copying Dir File to Indir File Failed.");
                        i = -3;
                    }
                    catch
                    {
                        // Catches the non-IO failures, such as UnauthorizedAccessException, with
                        // the same log and code.
                        Log.WriteLog("Copying Dir File to Indir File Failed.");
                        i = -3;
                    }
                    // The indirect database is opened only when the copy succeeded.
                    if (i != -3)
                    {
                        sqlceIndir.FlushOrImmedia = 1;
                        sqlceIndir.Open();
                    }
                }
            }
            catch(Exception ex)
            {
                LogManage.Instance.WriteLog("打开间接数据库出错。", ex);
                // This overrides any earlier code. Example: PD.sdf opens (1), then the indirect
                // Open throws, and Init returns -4. Likewise a missing PD.sdf (-1) followed by a
                // failed copy returns -3.
                i = -4;
                
            }

            //返回初始化结果
            return i;

        }




        /// <summary>
        /// 初始化结束,连接结束。
        /// </summary>
        public static void DeInit()
        {
            try
            {   

                // The indirect connection closes first; if that call throws, the direct one is
                // left open and the exception is logged and rethrown.
                sqlceIndir.CloseConnection();
                sqlceDir.CloseConnection();
            }
            catch (Exception ex)
            {
                LogManage.Instance.WriteLog("CloseConnection Error:", ex);
                throw ex;
            }
        }
    }
}
