/*
 * Zips and unzips with SharpZipLib. StreamZip writes one stream as a single entry, and StreamUnZip
 * writes the data of every entry back into one stream; both leave the streams open for the caller.
 * UnZipMutiFile extracts each file entry of a zip file into a directory and returns the full paths
 * it wrote.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace ZenbeNia.Compress
{
    /// <summary>
    /// 流及多文件的Zip压缩(SOAP压缩扩展和HTTP下载用)
    /// </summary>
    public class SharpZIP
    {
        /// <summary>
        /// 把源流从当前位置起压缩成一个Zip条目写入目标流,目标流不关闭
        /// </summary>
        public static void StreamZip(Stream source, Stream destination, int level)
        {
            ZipOutputStream zipStream = new ZipOutputStream(destination);
            zipStream.IsStreamOwner = false;
            // SharpZipLib's levels run from 0, which only stores, to 9, which compresses most.
            zipStream.SetLevel(level);
            // The entry name is fixed, and StreamUnZip ignores names, so a round trip through both
            // methods still works.
            zipStream.PutNextEntry(new ZipEntry("znName"));
            StreamUtils.Copy(source, zipStream, new byte[2048]);
            // Finish writes the central directory without closing the destination, and the
            // ZipOutputStream itself is never disposed.
            zipStream.Finish();
        }

        /// <summary>
        /// 把源流中各条目的内容解压写入目标流,两个流都不关闭
        /// </summary>
        public static void StreamUnZip(Stream source, Stream destination)
        {
            ZipInputStream zipInput = new ZipInputStream(source);
            zipInput.IsStreamOwner = false;
            // The entries are written one after another in order, so several entries come out
            // joined together, and an empty zip writes nothing.
            while (zipInput.GetNextEntry() != null)
            {
                StreamUtils.Copy(zipInput, destination, new byte[2048]);
            }
        }

        /// <summary>
        /// 把zip文件的各文件解压到目录中,返回解压出的文件路径
        /// </summary>
        /// <param name="sourceZip">zip文件</param>
        /// <param name="unZipDirectory">解压目录</param>
        /// <param name="deleteZip">解压后是否删除zip文件</param>
        public static List<string> UnZipMutiFile(string sourceZip, string unZipDirectory, bool deleteZip)
        {
            List<string> files = new List<string>();
            // The trailing separator keeps a sibling folder from passing the prefix check: with a
            // base of C:\out\, the path C:\outX\a.txt is rejected.
            string baseFullPath = Path.GetFullPath(unZipDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipInputStream zipInput = new ZipInputStream(File.OpenRead(sourceZip)))
            {
                ZipEntry entry;
                while ((entry = zipInput.GetNextEntry()) != null)
                {
                    // Directory entries are skipped, but the folders they name are still made from
                    // the paths of the files inside them.
                    if (!entry.IsFile)
                        continue;
                    string file = Path.GetFullPath(Path.Combine(unZipDirectory, entry.Name));
                    // An entry named ../a.txt under /out resolves to /a.txt and fails this check.
                    // The exception stops the extraction, and files written before it stay on
                    // disk.
                    if (!file.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                        throw new Exception("zip文件中的条目路径无效: " + entry.Name);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    using (FileStream fileStream = File.Create(file))
                    {
                        StreamUtils.Copy(zipInput, fileStream, new byte[2048]);
                    }
                    files.Add(file);
                }
            }
            // The zip is deleted only after every entry has been extracted, so an exception above
            // leaves it in place.
            if (deleteZip)
                File.Delete(sourceZip);
            return files;
        }
    }
}
