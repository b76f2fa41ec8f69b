/*
 * Compresses strings in memory with GZip or as a single Zip entry, and creates and extracts Zip
 * archives of files and folders, using SharpZipLib. Strings become UTF-16 bytes through
 * CommonUtility before compression and are decoded the same way afterwards. GzipData/UnGzipData
 * and ZipData/UnZipData therefore round-trip only with each other or with data in that encoding.
 * All archives use level 9. Both extraction entry points go through UnZipFile, which refuses any
 * entry whose resolved path falls outside the target folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ZenbeNia.Utility.Utility;

namespace ZenbeNia.Utility.Zip
{
    /// <summary>
    /// 压缩工厂
    /// </summary>
    public class CompressFactory
    {
        #region GZip算法

        /// <summary>
        /// GZip压缩
        /// </summary>
        public static byte[] GzipData(string data)
        {
            if (data == null)
                throw new ArgumentNullException(@"压缩的数据为空");
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The GZip stream must be disposed before ToArray so its trailer is written.
                    // ToArray still works after the MemoryStream has been closed.
                    using (GZipOutputStream gzip = new GZipOutputStream(stream))
                    {
                        // Level 9 is the strongest and slowest compression.
                        gzip.SetLevel(9);
                        // UTF-16 doubles the raw size, so "abc" is 6 bytes before compression.
                        byte[] buffer = CommonUtility.ConvertoByte(data);
                        gzip.Write(buffer, 0, buffer.Length);
                    }
                    return stream.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GZip解压缩
        /// </summary>
        public static string UnGzipData(byte[] zipData)
        {
            if (zipData == null)
                throw new ArgumentNullException(@"压缩的数据为空");
            try
            {
                using (MemoryStream msInput = new MemoryStream(zipData))
                {
                    using (MemoryStream msOutput = new MemoryStream())
                    {
                        using (GZipInputStream gzip = new GZipInputStream(msInput))
                        {
                            int size;
                            // Output is copied in 2048-byte chunks until Read returns 0 at the end
                            // of the stream.
                            int sizeRead = 2048;
                            byte[] buffer = new byte[sizeRead];
                            while (true)
                            {
                                size = gzip.Read(buffer, 0, sizeRead);
                                if (size > 0)
                                    msOutput.Write(buffer, 0, size);
                                else
                                    break;
                            }
                        }
                        // Decoded as UTF-16, so GZip data made from another encoding comes back as
                        // garbled text.
                        return CommonUtility.ConvertoString(msOutput.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Zip算法

        /// <summary>
        /// Zip压缩(一个文件流压缩)
        /// </summary>
        public static byte[] ZipData(string input)
        {
            if (input == null)
                throw new ArgumentNullException(@"压缩的数据为空");
            try
            {
                byte[] value = CommonUtility.ConvertoByte(input);
                using (MemoryStream stream = new MemoryStream())
                {
                    using (ZipOutputStream zipStream = new ZipOutputStream(stream))
                    {
                        zipStream.SetLevel(9);
                        // The only entry is named "znName". UnZipData ignores entry names when
                        // reading.
                        ZipEntry zipEntry = new ZipEntry("znName");
                        zipStream.PutNextEntry(zipEntry);
                        zipStream.Write(value, 0, value.Length);
                    }
                    return stream.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Zip解压缩(一个文件流压缩)
        /// </summary>
        public static string UnZipData(byte[] input)
        {
            if (input == null)
                throw new ArgumentNullException(@"null input");
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (ZipInputStream outputStream = new ZipInputStream(new MemoryStream(input)))
                    {
                        int size;
                        int sizeRead = 2048;
                        byte[] buffer = new byte[sizeRead];
                        ZipEntry theEntry = new ZipEntry("znName");
                        // The bytes of every entry are joined, so an archive with several entries
                        // yields their texts concatenated.
                        while (outputStream.GetNextEntry() != null)
                        {
                            while ((size = outputStream.Read(buffer, 0, sizeRead)) > 0)
                                ms.Write(buffer, 0, size);
                        }
                    }
                    return CommonUtility.ConvertoString(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Zip文件压缩
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="zipFileName"></param>
        public static void ZipFile(string sourceFile, string zipFileName)
        {
            // A missing source throws before the archive or its folder is created.
            if (!File.Exists(sourceFile))
            {
                throw new ArgumentNullException("压缩的文件不存在。");
            }
            try
            {
                // The parent folder of the archive is created if needed. A bare file name gives an
                // empty directory part and is skipped.
                string tmpDire= Path.GetDirectoryName(zipFileName);
                if (!string.IsNullOrEmpty(tmpDire) && !Directory.Exists(tmpDire))
                {
                    Directory.CreateDirectory(tmpDire);
                }
                using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipFileName)))
                {
                    zipStream.SetLevel(9);
                    // The whole source file is read into one buffer sized to its length.
                    FileStream fs = File.OpenRead(sourceFile);
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    // Only the text after the last backslash is kept. A path with only forward
                    // slashes has no backslash, so LastIndexOf gives -1 and the whole path is
                    // kept.
                    string fileName = sourceFile.Substring(sourceFile.LastIndexOf("\\") + 1);
                    ZipEntry mZipEntry = new ZipEntry(fileName);
                    // The entry timestamp is the time of zipping, not the file's own time.
                    mZipEntry.DateTime = DateTime.Now;
                    mZipEntry.Size = fs.Length;
                    fs.Close();
                    zipStream.PutNextEntry(mZipEntry);
                    zipStream.Write(buffer, 0, buffer.Length);
                    // Finish writes the archive's central directory, without which the file cannot
                    // be opened as a zip.
                    zipStream.Finish();
                    zipStream.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Zip文件解压缩
        /// </summary>
        /// <param name="sourceZip"></param>
        /// <param name="unZipDirectory"></param>
        public static void UnZipFile(string sourceZip,string unZipDirectory)
        {
            if (!File.Exists(sourceZip))
            {
                throw new Exception("指定的zip文件不存在!");
            }
            // The target folder is created before any entry is read, so it remains even if
            // extraction fails.
            if (!Directory.Exists(unZipDirectory))
            {
                Directory.CreateDirectory(unZipDirectory);
            }
            try
            {
                // The trailing separator stops a sibling folder from passing the prefix test. With
                // target C:\out, a path under C:\out2 does not start with "C:\out\".
                string baseFullPath = Path.GetFullPath(unZipDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                using (ZipInputStream zipInput = new ZipInputStream(File.OpenRead(sourceZip)))
                {
                    ZipEntry entry;
                    while ((entry = zipInput.GetNextEntry()) != null)
                    {
                        // GetFullPath collapses ".." segments. An entry "..\x.txt" extracted to
                        // C:\out resolves to C:\x.txt and is rejected below.
                        string targetPath = Path.GetFullPath(string.Format("{0}\\{1}", unZipDirectory, entry.Name));
                        if (!targetPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new Exception("zip文件中的条目路径无效: " + entry.Name);
                        }
                        // Directory entries only create their folder and carry no data to copy.
                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(targetPath);
                            continue;
                        }
                        // Archives may list files without separate folder entries, so each file's
                        // parent folder is created here.
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                        // File.Create overwrites any existing file at the target path.
                        using (FileStream fileStream = File.Create(targetPath)) 
                        {
                            int size = 0;
                            byte[] buffer=new byte[2048];
                            while (true)
                            {
                                // Read returns data of the current entry only and returns 0 at its
                                // end. The outer loop then moves to the next entry.
                                size = zipInput.Read(buffer,0, buffer.Length);
                                if (size > 0)
                                    fileStream.Write(buffer, 0, size);
                                else
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Zip的目录压缩(目录中可也有目录)
        /// </summary>
        /// <param name="sourceDire"></param>
        /// <param name="zipFileName"></param>
        public static void ZipDiretory(string sourceDire, string zipFileName)
        {
            // The trailing separator makes the root prefix strip cleanly in ZipDire, leaving
            // relative entry names. An empty sourceDire makes this index throw.
            if (sourceDire[sourceDire.Length - 1] != Path.DirectorySeparatorChar)
            {
                sourceDire += Path.DirectorySeparatorChar;
            }
            string tmpDire= Path.GetDirectoryName(zipFileName);
            if (!string.IsNullOrEmpty(tmpDire) && !Directory.Exists(tmpDire))
            {
                Directory.CreateDirectory(tmpDire);
            }
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFileName)))
            {
                s.SetLevel(9);
                // The root is passed twice: once as the folder to walk and once as the prefix
                // removed from entry names.
                ZipDire(sourceDire, s, sourceDire);
                s.Finish();
                s.Close();
            }
        }

        /// <summary>
        /// 压缩备份目录
        /// </summary>
        /// <param name="sourceDire">zip的源目录</param>
        /// <param name="s">Zip 输出流对象</param>
        /// <param name="rootDire">the folder being zipped; entry names are relative to it</param>
        private static void ZipDire(string sourceDire, ZipOutputStream s, string rootDire)
        {
            // Paths from GetFileSystemEntries come without a trailing separator, so recursive
            // calls add one here.
            if (sourceDire[sourceDire.Length - 1] != Path.DirectorySeparatorChar)
            {
                sourceDire += Path.DirectorySeparatorChar;
            }
            string[] filenames = Directory.GetFileSystemEntries(sourceDire);
            foreach (string file in filenames)
            {
                if (Directory.Exists(file))
                {
                    // Subfolders are walked recursively. An empty folder adds no entry and is
                    // missing from the archive.
                    ZipDire(file, s, rootDire);
                }
                else
                {
	                FileStream fs = File.OpenRead(file);
	                byte[] buffer = new byte[fs.Length];
	                fs.Read(buffer, 0, buffer.Length);
	                // Entries get the path relative to the root folder, so subfolder paths are
	                // stored.
	                string fileName = file.Substring(rootDire.Length).Replace('\\', '/');
	                // Example: root D:\data\ and file D:\data\sub\a.txt give the entry name
	                // "sub/a.txt".
	                ZipEntry mZipEntry = new ZipEntry(fileName);
	                mZipEntry.DateTime = DateTime.Now;
	                mZipEntry.Size = fs.Length;
	                fs.Close();
	                s.PutNextEntry(mZipEntry);
	                s.Write(buffer, 0, buffer.Length);
                }
            }
        }

        /// <summary>
        /// 解压目录(不需创建目录)
        /// </summary>
        /// <param name="sourceZip">zip文件</param>
        /// <param name="unZipDirectory">解压目录</param>
        public static void UnZipDiretory(string sourceZip, string unZipDirectory)
        {
            // Same behaviour as UnZipFile, which creates the target folder itself and keeps the
            // stored subfolder paths.
            UnZipFile(sourceZip,unZipDirectory);
        }
        #endregion
    }
}
