using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using ZenbeNia.Compress;
using ZenbeNia.Utility.Zip;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenraNo.Tests
{
    public class CompressTests
    {
        const string Text = "盘点单号PD001,商品:苹果,数量12";

        [Fact]
        public void GzipAndZipRoundTripChineseText()
        {
            Assert.Equal(Text, CompressFactory.UnGzipData(CompressFactory.GzipData(Text)));
            Assert.Equal(Text, CompressFactory.UnZipData(CompressFactory.ZipData(Text)));
        }

        [Fact]
        public void StreamZipAndUnZipRoundTripAndLeaveTheStreamsOpen()
        {
            byte[] data = Encoding.UTF8.GetBytes(Text);
            MemoryStream zipped = new MemoryStream();
            SharpZIP.StreamZip(new MemoryStream(data), zipped, 9);
            zipped.Seek(0, SeekOrigin.Begin);
            MemoryStream plain = new MemoryStream();
            SharpZIP.StreamUnZip(zipped, plain);
            Assert.True(zipped.CanSeek && plain.CanSeek);
            Assert.Equal(data, plain.ToArray());
        }

        [Fact]
        public void UnZipMutiFileExtractsEveryFileAndReturnsThePaths()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string zip = Path.Combine(dir, "down.zip");
            Directory.CreateDirectory(dir);
            using (ZipOutputStream s = new ZipOutputStream(File.Create(zip)))
            {
                foreach (string name in new string[] { "Goods_2.txt", "sub/Shop_1.txt" })
                {
                    s.PutNextEntry(new ZipEntry(name));
                    byte[] b = Encoding.UTF8.GetBytes(name + Text);
                    s.Write(b, 0, b.Length);
                }
            }
            // WebClient passes the folder joined with "\\" (MONO_IOMAP maps it).
            var files = SharpZIP.UnZipMutiFile(zip, dir + "\\P01", false);
            Assert.Equal(2, files.Count);
            Assert.Equal("Goods_2", Path.GetFileNameWithoutExtension(files[0]));
            Assert.Equal("sub/Shop_1.txt" + Text, File.ReadAllText(files[1]));
            Assert.True(File.Exists(zip));
            Directory.Delete(dir, true);
        }
    }
}
