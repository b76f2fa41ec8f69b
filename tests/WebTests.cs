/*
 * Exercises the web library against a local HttpListener. Serve starts a loopback server on a free
 * port, and its handler sees each request, so a test can check what the client sent and reply as
 * it chooses. The tests cover the device lock on the web client, a resumed download checked by
 * MD5, SOAP calls both zipped and plain, and the round trip of ResultAnalysis's table string.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using ZenbeNia.Compress;
using ZenbeNia.Web;
using ZenbeNia.Web.Analysis;
using ZenbeNia.Web.HttpDownload;
using ZenbeNia.Web.Utility;

namespace ZenraNo.Tests
{
    public class WebTests
    {
        /// <summary>
        /// A concrete subclass, so that ResultAnalysis can be given an AbstractXML.
        /// </summary>
        class Xml : AbstractXML { }

        /// <summary>An HTTP server on 127.0.0.1 and a free port, answering with handle.</summary>
        static HttpListener Serve(Action<HttpListenerContext> handle, out string url)
        {
            // Binding to port 0 lets the system pick a free port, which is read and released for
            // HttpListener.
            TcpListener t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port + "/";
            t.Stop();
            HttpListener l = new HttpListener();
            l.Prefixes.Add(url);
            l.Start();
            new Thread(delegate()
            {
                // Requests are handled one at a time; once the listener is disposed, GetContext
                // throws and the thread ends.
                try { while (true) { HttpListenerContext c = l.GetContext(); handle(c); c.Response.Close(); } }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return l;
        }

        [Fact]
        public void NewWebClientIsRefusedByTheDeviceLock()
        {
            // The refusal may come wrapped, so the innermost exception is the one checked.
            Exception e = Assert.ThrowsAny<Exception>(() => new ZenbeNia.Web.Client.WebClient("http://127.0.0.1:1"));
            while (e.InnerException != null) e = e.InnerException;
            Assert.Equal("此设备未通过验证,不能使用本程序!", e.Message);
        }

        [Fact]
        public void HttpDownfileResumesAPartialFileAndChecksTheMd5()
        {
            byte[] data = new byte[20000];
            // Seed 1 gives the same bytes on every run.
            new Random(1).NextBytes(data);
            string range = null;
            string url;
            using (Serve(delegate(HttpListenerContext c)
            {
                range = c.Request.Headers["Range"];
                // For bytes=7000-20000, Substring(6) drops "bytes=" and the part before "-" is
                // 7000. Without a Range header everything is sent, starting at 0.
                int from = range == null ? 0 : int.Parse(range.Substring(6).Split('-')[0]);
                if (from > 0) c.Response.StatusCode = 206;
                c.Response.OutputStream.Write(data, from, data.Length - from);
            }, out url))
            {
                string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "PD.zip");
                Directory.CreateDirectory(Path.GetDirectoryName(local));
                // The .sp file holds the first 7000 bytes, like a download left unfinished.
                File.WriteAllBytes(local + ".sp", data.Take(7000).ToArray());
                string md5 = MD5Valid.MD5StringHash(data);
                HttpDownfile down = new HttpDownfile();
                // The handler reads md5 each time it runs, so changing md5 later changes the check
                // for the next download.
                down.CheckFileEvent += delegate(HttpEventArgs args, string msg) { args.Filelength = data.Length; args.MD5 = md5; };

                Assert.Equal(1, down.DownFile(url + "PD.zip", local, false, true));
                // The client resumed at byte 7000.
                Assert.Equal("bytes=7000-20000", range);
                Assert.Equal(data, File.ReadAllBytes(local));
                Assert.False(File.Exists(local + ".sp"));

                // A wrong hash makes the download throw and leaves no file behind.
                md5 = "x";
                Assert.Throws<Exception>(() => down.DownFile(url + "PD.zip", local, false, false));
                Assert.False(File.Exists(local));
                // Directory.Delete throws on a directory that is not empty, so this also shows
                // that nothing was left.
                Directory.Delete(Path.GetDirectoryName(local));
            }
        }

        [Fact]
        public void SoapCallsAreZippedBothWaysThroughSharpZip()
        {
            string request = null;
            string url;
            using (Serve(delegate(HttpListenerContext c)
            {
                MemoryStream ms = new MemoryStream();
                // The request body arrives zipped and has to be unzipped before it can be read.
                SharpZIP.StreamUnZip(c.Request.InputStream, ms);
                request = Encoding.UTF8.GetString(ms.ToArray());
                byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<WebDownloadResponse xmlns=\"http://tempuri.org/\"><WebDownloadResult>商品,F_苹果</WebDownloadResult></WebDownloadResponse></soap:Body></soap:Envelope>");
                c.Response.ContentType = "text/xml; charset=utf-8";
                // The reply is zipped at level 9, and the client unzips it to get the result.
                SharpZIP.StreamZip(new MemoryStream(reply), c.Response.OutputStream, 9);
            }, out url))
            {
                ZenbeNia.Web.Client.SPWeb.Server server = new ZenbeNia.Web.Client.SPWeb.Server();
                server.Url = url + "Server.asmx";
                Assert.Equal("商品,F_苹果", server.WebDownload("__Default|Goods"));
                Assert.Contains("<param>__Default|Goods</param>", request);
            }
        }

        [Fact]
        public void AsyncWebMethodSendsTheTypeAndTheParameters()
        {
            string request = null;
            string url;
            using (Serve(delegate(HttpListenerContext c)
            {
                // This request is read as plain text, with no unzipping.
                request = new StreamReader(c.Request.InputStream).ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<WebMethodResponse xmlns=\"http://tempuri.org/\"><WebMethodResult>1</WebMethodResult></WebMethodResponse></soap:Body></soap:Envelope>");
                c.Response.ContentType = "text/xml; charset=utf-8";
                c.Response.OutputStream.Write(reply, 0, reply.Length);
            }, out url))
            {
                ZenbeNia.Web.Client.SPWeb.Server server = new ZenbeNia.Web.Client.SPWeb.Server();
                server.Url = url + "Server.asmx";
                // The Begin/End pair completes one call and returns its result.
                Assert.Equal("1", server.EndWebMethod(server.BeginWebMethod("Goods", new[] { "001" }, null, null)));
                Assert.Contains("<strType>Goods</strType>", request);
                Assert.Contains("<string>001</string>", request);
            }
        }

        [Fact]
        public void ResultAnalysisSplitsATableStringIntoRowsAndFields()
        {
            // Rows are pushed before their table name. PushFinish returns the table string, and
            // PopListTable parses it back into tables.
            ResultAnalysis ra = new ResultAnalysis(new Xml());
            ra.PushRow("001", "苹果");
            ra.PushRow("002", "梨");
            ra.PushTable("Goods");
            TableList list = ra.PopListTable(ra.PushFinish());
            Assert.Equal(1, list.Count);
            Assert.Equal("Goods", list[0].ClientName);
            Assert.Equal(2, list[0].Rows.Count);
            // Fields keep their order within a row.
            Assert.Equal(new string[] { "002", "梨" }, list[0].Rows[1].Field);
        }
    }
}
