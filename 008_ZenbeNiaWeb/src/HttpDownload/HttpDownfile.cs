/*
 * Downloads a URL to a local path through a temporary "<path>.sp" file, and can resume from that
 * file's length. DownFile first picks a mode (redownload, continue, cancel or keep old) and lets
 * FileExistEvent handlers see or change it. It then raises CheckFileEvent so handlers can supply
 * the expected length and MD5, and DownFileFromServer streams the response. The server method
 * appends to the .sp file, copies it over the target, deletes it and checks the MD5 when one was
 * given, reporting progress through the inherited MessageShow.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using ZenbeNia.Web.Utility;
namespace ZenbeNia.Web.HttpDownload
{
    /// <summary>
    /// Http下载类
    /// </summary>
    public class HttpDownfile : AbstractMessage
    {
        private const int BUFFER_BLOCK = 5120;
        /// <summary>
        /// Backing delegates for the two custom events below; DownFile invokes them directly, and a
        /// null field means that step is skipped.
        /// </summary>
        private HttpDownRequest<HttpEventArgs> __fileexist;
        private HttpDownRequest<HttpEventArgs> __checkFileEvent;

        public event HttpDownRequest<HttpEventArgs> FileExistEvent
        {
            add
            {
                this.__fileexist = (HttpDownRequest<HttpEventArgs>)System.Delegate.Combine(this.__fileexist, value);
            }
            remove
            {
                this.__fileexist = (HttpDownRequest<HttpEventArgs>)System.Delegate.Remove(this.__fileexist, value);
            }
        }
        public event HttpDownRequest<HttpEventArgs> CheckFileEvent
        {
            add
            {
                this.__checkFileEvent = (HttpDownRequest<HttpEventArgs>)System.Delegate.Combine(this.__checkFileEvent, value);
            }
            remove
            {
                this.__checkFileEvent = (HttpDownRequest<HttpEventArgs>)System.Delegate.Remove(this.__checkFileEvent, value);
            }
        }
        

        /// <summary>
        /// Http下载服务构造函数
        /// </summary>
        public HttpDownfile()
        {
        }
        /// <summary>
        ///使用HTTP下载文件
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="LocalFile"></param>
        /// <returns></returns>
        public int DownFile(string URL, string LocalFile)
        {
            return DownFile(URL, LocalFile, true);
        }
        /// <summary>
        /// 使用HTTP下载文件
        /// </summary>
        /// <param name="URL">Http地址</param>
        /// <param name="LocalFile">本地存储路径</param>
        /// <param name="exeEvent">本地已存在时,是否触发本地事件.</param>
        /// <returns></returns>
        public int DownFile(string URL, string LocalFile, bool exeEvent)
        {
            // Continue defaults to false, so this overload resumes only when a FileExistEvent
            // handler chooses Continue.
            return DownFile(URL, LocalFile, exeEvent, false);
        }
        /// <summary>
        /// 使用HTTP下载文件
        /// </summary>
        /// <param name="URL">Http地址</param>
        /// <param name="LocalFile">本地存储路径</param>
        /// <param name="exeEvent">本地已存在时,是否触发事件.</param>
        /// <param name="Continue">是否继续下载</param>
        /// <returns></returns>
        public int DownFile(string URL, string LocalFile, bool exeEvent, bool Continue)
        {
            //获取要创建的Bridge文件路径
            string BridgeFolder = Path.GetDirectoryName(LocalFile);
            // 判断Bridge文件夹是否存在
            if (!Directory.Exists(BridgeFolder))
            {
                // 创建本地Bridge文件夹
                Directory.CreateDirectory(BridgeFolder);
            }

            //本地文件
            string oldLocationName = LocalFile;
            // The partial download lives beside the target; its current length is the offset the
            // Continue path resumes from.
            string newLocationName = string.Format("{0}.sp", oldLocationName);
            HttpEventArgs result = new HttpEventArgs();
           
            // Starting mode is Continue only when events are off and resume was requested; every
            // other combination starts as ReDown.
            if (!exeEvent && Continue)
            {
                result.Option = HttpDownOption.Continue;
            }
            else
            {
                result.Option = HttpDownOption.ReDown;
            }
            string filename;
            // With a handler attached, the mode is recomputed from disk: an existing target gives
            // ReDown, an existing .sp file gives Continue, and otherwise it is Ask. The handler
            // gets the same args object, so the switch below acts on whatever Option the handler
            // leaves.
            if (exeEvent && __fileexist!=null)
            {
                filename = string.Empty;
                if (File.Exists(oldLocationName))
                {
                    result.Option = HttpDownOption.ReDown;
                    filename = oldLocationName;
                }
                else if (File.Exists(newLocationName))
                {
                    result.Option = HttpDownOption.Continue;
                    filename = newLocationName;
                }
                else
                {
                    result.Option = HttpDownOption.Ask;
                    filename = "Ask Download";
                }
                __fileexist(result, filename);
               
            }
            // Return code: 1 for a download or no action, -1 for Cancel, -2 for UserOld.
            int _result = 1;
            // If no CheckFileEvent handler sets them, Filelength stays 0 and MD5 stays null, so
            // the range has no end, progress shows 0% and the hash check is skipped.
            HttpEventArgs result1 = new HttpEventArgs();
            switch (result.Option)
            {
                case HttpDownOption.ReDown:
                    result1.Option = HttpDownOption.ReDown;
                    if (this.__checkFileEvent != null)
                    {
                        MessageShow("正在打包文件...");
                        __checkFileEvent(result1, "ReDown");
                    }
                    DownFileFromServer(URL, 0, (int)result1.Filelength, LocalFile, result1.MD5);
                    break;
                case HttpDownOption.Continue:
                    result1.Option = HttpDownOption.Continue;
                    if (this.__checkFileEvent != null)
                    {
                        MessageShow("正在获取文件信息...");
                        this.__checkFileEvent(result1, "Continue");
                    }
                    int position = 0;
                    if (File.Exists(newLocationName))
                    {
                        FileInfo info = new FileInfo(newLocationName);
                        position = (int)info.Length;
                    }

                    DownFileFromServer(URL, position, (int)result1.Filelength, LocalFile, result1.MD5);
                    break;
                // This method never picks Cancel itself; only a FileExistEvent handler can set it.
                case HttpDownOption.Cancel:
                    _result = -1;
                    result1.Option = HttpDownOption.Cancel;
                    if (this.__checkFileEvent != null)
                    {
                        __checkFileEvent(result1, "Cancel");
                    }
                    break;
                case HttpDownOption.UserOld:
                    _result = -2;
                    break;
                // Ask falls through here: nothing is downloaded and 1 is returned.
                default:
                    break;
            }

            return _result;
        }

        /// <summary>
        /// 从服务器下载文件
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="position"></param>
        /// <param name="fileLength"></param>
        /// <param name="localFile"></param>
        /// <param name="md5string"></param>
        private void DownFileFromServer(string URL, int position,int fileLength,string localFile,string md5string)
        {
            MessageShow("开始下载文件...");            
            double filelength = fileLength / 1024.0;
            int k = position;
            double pov = 0; //已下载的数据包大小
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL); //指向网络上某点的URL

            // Resume only with an offset inside the known length, or when the length is unknown.
            // For example, offset 3000 of 10000 requests range 3000-10000, while an offset of
            // 10000 or more restarts at 0.
            if (k > 0 && (fileLength <= 0 || k < fileLength)) //如果要下载的文件已有一部分被下载则继往下载
            {
                if (fileLength > 0)
                {
                    req.AddRange(k, fileLength); //设置Range值从k起开始。
                }
                else
                {
                    req.AddRange(k); //设置Range值从k起开始。
                }
                pov = k / 1024.0;
            }
            else
            {
                k = 0;
                position = 0;
            }

            Stream ns = req.GetResponse().GetResponseStream(); //实例化目标URL的响应流

            //从position位置起。
            //循环网络流，持续向本地文件写入数据。
            int currentbytes = 0; //服务器响应字节总数
            byte[] by = new byte[BUFFER_BLOCK];
            //下载到形式如Setup.exe.sp的文件内.
            string TmpLocalFile = string.Format("{0}.sp", localFile);

            //=========【开始：删除原始文件】==============

            if (File.Exists(localFile))
            {
                // The old target is removed before writing, so a failed transfer leaves only the
                // .sp file.
                File.Delete(localFile);
            }
            // A fresh start deletes the .sp file first, because it is opened in Append mode and
            // its old bytes would otherwise come before the new data.
            if (position == 0)
            {
                if (File.Exists(TmpLocalFile))
                {
                    File.Delete(TmpLocalFile);
                }
            }
            //=========【结束：删除原始文件】==============
            using (FileStream st = new FileStream(TmpLocalFile, FileMode.Append, FileAccess.Write))
            {
                int progress = 0;
                while ((currentbytes = ns.Read(by, 0, BUFFER_BLOCK)) > 0)
                {
                    //文件的写入
                    st.Write(by, 0, currentbytes);//由position开始.
                    //将数据包大小累积
                    k = k + currentbytes;
                    pov = k / 1024.0;
                    // The long product keeps k*100 from overflowing int; 5120 of 10240 bytes gives
                    // 512000/10240 = 50%.
                    progress = fileLength > 0 ? Convert.ToInt32((long)k * 100 / fileLength) : 0;
                    MessageShow(string.Format("正在下载:{0,6:#.#}KB/{1,-6:#.#}KB ({2}%)", pov, filelength, progress));
                }
                st.Close();
            }
            //关闭可写流和读取流
            //===========【开始：重命名下载文件】========
            File.Copy(TmpLocalFile, localFile,true);
            File.Delete(TmpLocalFile);

            //===========【结束：重命名下载文件】========

            ns.Close(); //关闭响应流           
            MessageShow("正在验证文件内容...");
            // MD5FileHash returns Base64, or an empty string on a read failure, which then fails
            // the comparison; on a mismatch the target is deleted and an exception is thrown.
            if (!string.IsNullOrEmpty(md5string) && Utility.MD5Valid.MD5FileHash(localFile) != md5string)
            {
                File.Delete(localFile);
                throw (new Exception("文件下载内容不符!"));
            }
            MessageShow("文件下载完成.");
        }
    }
}
