/*
 * Connects a desktop client to a SOAP service at "<url>/Server.asmx" and moves data both ways.
 * WebClient downloads ZIP packages over HTTP, unzips them and passes the list of extracted files
 * to a logic client. It also fetches table data as raw text or as a parsed TableList, and uploads
 * content that a logic client builds. Each call picks its logic client from the first
 * '|'-separated segment of param: "__Default" selects the built-in DefaultLogicClient, and any
 * other value selects the one given to SetLogicClass. ClientParameter builds those param strings,
 * ClientXml is a singleton holding table and connection settings read from a file beside the
 * assembly, and failures are rethrown as WebClientException, whose constructors append to a dated
 * log through Log.
 */
namespace ZenbeNia.Web.Client
{
    using System;
    using ZenbeNia.Web.Core;
    using System.Data;
    using System.Xml;
    using System.Text;
    using System.IO;
    using System.Windows.Forms;

    using ZenbeNia.Web.Analysis;
    using ZenbeNia.Web.Utility;
    using System.Collections.Generic;

    /// <summary>
    /// One instance holds the service address, credentials and download state. HttpDownload keeps
    /// its arguments in fields that the download callbacks read, so a second HttpDownload on the
    /// same instance overwrites them.
    /// </summary>
    public class WebClient
    {
        private string _url;
        /// <summary>
        /// Logic client used whenever param's first '|' segment is "__Default". Both constructors
        /// create it, so it is never null.
        /// </summary>
        private ZenbeNia.Web.Core.ILogicClient _defaulticlient;
        /// <summary>
        /// Logic client for every other param. It stays null until SetLogicClass is called, and a
        /// non-default param then fails with NullReferenceException in HttpDownload, WebDownload or
        /// WebUpload.
        /// </summary>
        private ZenbeNia.Web.Core.ILogicClient _iclient;
        private SPWeb.Server _server = new SPWeb.Server();
        /// <summary>
        /// Holds the credentials that the UserID and Password properties read and write. Both
        /// constructors attach it to _server as SPSecuritySoapValue.
        /// </summary>
        private SPWeb.SPSecuritySoap _soap = new SPWeb.SPSecuritySoap();
        private ResultAnalysis _resAnaly ;
        private HttpDownload.HttpDownfile _httpDownFile;
        /// <summary>
        /// The three fields hold POSID, ZIPFile and param of the current HttpDownload, because
        /// _httpDownFile_CheckFileEvent only receives event args and needs them to query the
        /// server.
        /// </summary>
        private string __posid;
        private string __zipfile;
        private string __param;

        /// <summary>
        /// Local root for downloaded packages, a "__down" folder beside the assembly. With the
        /// parameterless constructor it stays empty until URL is assigned.
        /// </summary>
        private string __downpath = string.Empty;

        /// <summary>
        /// Sets no server address, no credentials and no download folder, so URL has to be assigned
        /// before any download or upload call.
        /// </summary>
        public WebClient()
        {
            _httpDownFile = new HttpDownload.HttpDownfile();
            _httpDownFile.CheckFileEvent += new HttpDownload.HttpDownRequest<HttpDownload.HttpEventArgs>(_httpDownFile_CheckFileEvent);
            _httpDownFile.FileExistEvent += new ZenbeNia.Web.HttpDownload.HttpDownRequest<ZenbeNia.Web.HttpDownload.HttpEventArgs>(_httpDownFile_FileExistEvent);
            _resAnaly = new ResultAnalysis(ZenbeNia.Web.Analysis.ClientXml.Instance);
            _soap.ValidString = "<VALID_STRING>";
            _server.SPSecuritySoapValue = _soap;

            _defaulticlient = new DefaultLogicClient();
        }

        public WebClient(string url):this(url,string.Empty,string.Empty)
        {

        }

        public WebClient(string url, string userid, string password)
        {
            // The CodeBase directory starts with a "file:" scheme. TrimStart removes any leading
            // run of the characters f, i, l, e, ':' and '\\', so "file:\C:\app\__down" becomes
            // "C:\app\__down".
            __downpath = string.Format("{0}\\{1}", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase), "__down");
            __downpath = __downpath.TrimStart('f', 'i', 'l', 'e', ':', '\\');

            _httpDownFile = new HttpDownload.HttpDownfile();
            _httpDownFile.CheckFileEvent += new HttpDownload.HttpDownRequest<HttpDownload.HttpEventArgs>(_httpDownFile_CheckFileEvent);
            _httpDownFile.FileExistEvent += new ZenbeNia.Web.HttpDownload.HttpDownRequest<ZenbeNia.Web.HttpDownload.HttpEventArgs>(_httpDownFile_FileExistEvent);

            _url = url.TrimStart('f', 'i', 'l', 'e', ':', '\\').TrimEnd('/');
            _server.Url = string.Format("{0}/Server.asmx", url.TrimEnd('/'));
 
            _resAnaly = new ResultAnalysis(ZenbeNia.Web.Analysis.ClientXml.Instance);

            _soap.ValidString = "<VALID_STRING>";
            _soap.UserID = userid;
            _soap.Password = password;
            _server.SPSecuritySoapValue = _soap;

            _defaulticlient = new DefaultLogicClient();
  
        }

        /// <summary>
        /// A new delegate built from the same target and method compares equal to the one added, so
        /// these lines remove the handlers attached in the constructor.
        /// </summary>
        ~WebClient()
        {
            _httpDownFile.CheckFileEvent -= new HttpDownload.HttpDownRequest<HttpDownload.HttpEventArgs>(_httpDownFile_CheckFileEvent);
            _httpDownFile.FileExistEvent -= new ZenbeNia.Web.HttpDownload.HttpDownRequest<ZenbeNia.Web.HttpDownload.HttpEventArgs>(_httpDownFile_FileExistEvent);
        }

        public string URL
        {
            get
            {
                return _server.Url;
            }
            set
            {
                _server.Url = string.Format("{0}/Server.asmx", value);
                _url = value.TrimEnd('/');
                __downpath = string.Format("{0}\\{1}", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase), "__down");
                __downpath = __downpath.TrimStart('f', 'i', 'l', 'e', ':', '\\');
            }

        }

        /// <summary>
        /// Passed straight through to the service proxy.
        /// </summary>
        public int Timeout
        {
            get
            {
                return _server.Timeout;
            }
            set
            {
                _server.Timeout = value;
            }
        }

        public string UserID
        {
            get
            {
                return _soap.UserID;
            }
            set
            {
                _soap.UserID = value;
            }
        }

        public string Password
        {
            get
            {
                return _soap.Password;
            }
            set
            {
                _soap.Password = value;
            }
        }

        /// <summary>
        /// Supplies the logic client for params whose first segment is not "__Default"; a later
        /// call replaces the earlier one.
        /// </summary>
        public void SetLogicClass(ILogicClient logic)
        {
            _iclient = logic;
        }

        /// <summary>
        /// Shows a modal DownForm in HTTP-download mode and blocks until it closes, then disposes
        /// it.
        /// </summary>
        public void UIHttpDownload(string POSID, string param)
        {
            ZenbeNia.Web.Client.UIDownload.DownForm frm = new UIDownload.DownForm(UIDownload.DownFormMode.httpdownload);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Shows a modal DownForm in web-download mode, blocks until it closes, then disposes it.
        /// </summary>
        public void UIWebDownload(string param, DownResultType drType)
        {
            ZenbeNia.Web.Client.UIDownload.DownForm frm = new UIDownload.DownForm(UIDownload.DownFormMode.webdownload);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Defaults the result type to ListTable.
        /// </summary>
        public void UIWebDownload(string param)
        {
            this.UIWebDownload(param, DownResultType.ListTable);
        }


        /// <summary>
        /// Defaults executeEvent to true and, through the next overload, Continue to false.
        /// </summary>
        public int HttpDownload(string POSID, string ZIPFile, string param, MessageHandler MessageMethod)
        {
            return this.HttpDownload(POSID, ZIPFile, param, true, MessageMethod);
        }

        public int HttpDownload(string POSID, string ZIPFile, string param, bool executeEvent, MessageHandler MessageMethod)
        {
            return this.HttpDownload(POSID, ZIPFile, param, executeEvent, false, MessageMethod);
        }

        /// <summary>
        /// Returns -1 when the downloader reports -1 and 1 in every other case. The package is
        /// unzipped and handed on only for codes 1 and -2. Errors thrown during the download come
        /// back as WebClientException.
        /// </summary>
        public int HttpDownload(string POSID, string ZIPFile, string param, bool executeEvent, bool Continue, MessageHandler MessageMethod)
        {
            // Both checks run before any field changes, so a rejected call leaves the stored
            // download state untouched.
            if (string.IsNullOrEmpty(POSID))
            {
                throw new WebClientException("PosId can't empty!");
            }
            if (string.IsNullOrEmpty(ZIPFile))
            {
                throw new WebClientException("ZipFile can't empty!");
            }

            int result = 1;

            // Registers the handler on both logic clients so they can report progress during the
            // steps below; with a null handler nothing is registered.
            if (null != MessageMethod)
            {
                _defaulticlient.MessageMethod(MessageMethod);

                if(null != _iclient)
                {
                    _iclient.MessageMethod(MessageMethod);
                }
            }

            // Stored for _httpDownFile_CheckFileEvent, which runs during DownFile and needs these
            // values for its server query.
            __posid = POSID;
            __zipfile = ZIPFile;
            __param = param;

            // With __downpath "C:\app\__down", POSID "P01" and ZIPFile "d.zip", this gives
            // "C:\app\__down\P01\d.zip" locally and "<_url>/__Download/P01/d.zip" as the source.
            string downfile = string.Format("{0}\\{1}\\{2}", __downpath, POSID, ZIPFile);
            downfile = downfile.TrimStart('f', 'i', 'l', 'e', ':', '\\');

            string url = string.Format("{0}/__Download/{1}/{2}", _url, POSID, ZIPFile);

            if (null != MessageMethod)
            {
                _httpDownFile.MessageMethod(MessageMethod);
            }

            int downResult = -1;            

            try
            {
                // executeEvent and Continue are passed to the downloader unchanged.
                downResult = _httpDownFile.DownFile(url, downfile, executeEvent, Continue);
            }
            catch (System.Net.WebException err)
            {
                throw new WebClientException("服务器错误!", err);
            }
            catch (Exception err)
            {
                // IndexOf > 0 only matches "Valid" after the first character. A message that
                // starts with "Valid" or lacks it falls to the generic branch, which keeps the
                // original message.
                if (err.Message.IndexOf("Valid") > 0)
                {
                    throw new WebClientException("服务器身份验证失败!", err);
                }
                else
                {
                    throw new WebClientException(err.Message, err);
                }
            }

            // Codes 1 and -2 both lead to unzipping into __downpath\POSID; list receives the names
            // returned by the unzip call.
            if (1 == downResult || -2 == downResult)
            {
                if (null != MessageMethod)
                {
                    MessageMethod("正在解压下载的文件...");
                }
                List<string> list = ZenbeNia.Compress.SharpZIP.UnZipMutiFile(downfile, string.Format("{0}\\{1}", __downpath, POSID), false);

                if (null != MessageMethod)
                {
                    MessageMethod("解压文件完成...");
                }

                // The same first-segment rule as WebDownload and WebUpload. A null param throws
                // here, after the download and unzip have already run.
                if (param.Split('|')[0] == "__Default")
                {
                    _defaulticlient.HttpDownload(param, list);
                }
                else
                {
                    _iclient.HttpDownload(param, list);
                }
            }
            else if (-1 == downResult)
            {
                // Only -1 changes the result; any other code returns 1 without unzipping.
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Answers the downloader's check before a transfer. ReDown asks the server with the resume
        /// flag false, Continue asks with it true. The reply is "length md5" separated by a space,
        /// so "2048 X" sets Filelength 2048 and MD5 "X". A non-numeric first token throws
        /// FormatException, a reply without a space throws IndexOutOfRangeException, and other
        /// options leave args untouched.
        /// </summary>
        private void _httpDownFile_CheckFileEvent(HttpDownload.HttpEventArgs args, string msg)
        {
            switch (args.Option)
            {
                case ZenbeNia.Web.HttpDownload.HttpDownOption.ReDown:
                    string data = _server.HttpDownload(__posid, __zipfile, false, __param);
                    args.Filelength = long.Parse(data.Split(' ')[0]);
                    args.MD5 = data.Split(' ')[1];
                    break;
                case ZenbeNia.Web.HttpDownload.HttpDownOption.Continue:
                    string data1 = _server.HttpDownload(__posid, __zipfile, true, __param);
                    args.Filelength = long.Parse(data1.Split(' ')[0]);
                    args.MD5 = data1.Split(' ')[1];
                    break;
            }
        }

        /// <summary>
        /// Turns the downloader's proposed option into a user choice by showing a message box and
        /// writing the answer back to args.Option. Options other than Ask, ReDown and Continue are
        /// left unchanged.
        /// </summary>
        private void _httpDownFile_FileExistEvent(HttpDownload.HttpEventArgs args, string msg)
        {
            switch (args.Option)
            {
                // Ask case: Yes becomes ReDown and No becomes Cancel.
                case ZenbeNia.Web.HttpDownload.HttpDownOption.Ask:
                    DialogResult d1 = MessageBox.Show("是否下载?(Y/N)", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    switch (d1)
                    { 
                        case DialogResult.Yes:
                            args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.ReDown;
                            break;
                        case DialogResult.No:
                            args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.Cancel;
                            break;
                    }

                    break;
                case ZenbeNia.Web.HttpDownload.HttpDownOption.ReDown:
                    // The file already exists. Yes downloads it again, No keeps the old file
                    // (UserOld), Cancel stops.
                    DialogResult d2 = MessageBox.Show("文件已经下载过,是否重新下载?\nYes(是):重新下载\nNo(否):使用旧文件\nCancel(取消):取消操作", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        switch (d2)
                        {
                            case DialogResult.Yes:
                                args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.ReDown;
                                break;
                            case DialogResult.No:
                                args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.UserOld;
                                break;
                            case DialogResult.Cancel:
                                args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.Cancel;
                                break;
                        }
                    
                    break;
                // Continue case: Yes keeps Continue, No switches to ReDown, and Cancel stops.
                case ZenbeNia.Web.HttpDownload.HttpDownOption.Continue:
                    DialogResult d3 = MessageBox.Show("文件未下载完成,是否下载?\nYes(是):续传\nNo(否):重新下载\nCancel(取消):取消操作", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    switch (d3)
                    {
                        case DialogResult.Yes:
                            args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.Continue;
                            break;
                        case DialogResult.No:
                            args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.ReDown;
                            break;
                        case DialogResult.Cancel:
                            args.Option = ZenbeNia.Web.HttpDownload.HttpDownOption.Cancel;
                            break;
                    }
                    break;
            }

        }

        /// <summary>
        /// Uses no progress handler and, through the next overload, the ListTable result type.
        /// </summary>
        public string WebDownload(string param)
        {
            return WebDownload(param, null);
        }

        public string WebDownload(string param, MessageHandler MessageMethod)
        {
            return WebDownload(param, DownResultType.ListTable, MessageMethod);
        }

        /// <summary>
        /// Returns the logic client's message. It returns "__empty" when the server sends nothing,
        /// and an empty string when drType matches neither case.
        /// </summary>
        public string WebDownload(string param, DownResultType drType, MessageHandler MessageMethod)
        {
            if (null != MessageMethod)
            {
                _defaulticlient.MessageMethod(MessageMethod);

                if (null != _iclient)
                {
                    _iclient.MessageMethod(MessageMethod);
                }

                // The progress text is built only when a handler is given. For
                // "__Default|{Goods:'1'};{Shop}" the keys are Goods and Shop, and the message
                // lists their DownList Value texts joined by commas. A key missing from DownList
                // throws KeyNotFoundException, which is raised before the try and so is not
                // wrapped.
                ClientXml xml = ClientXml.Instance;
                string[] stack = param.Split('|');
                StringBuilder sb = new StringBuilder();
                // A non-default param, or "__Default" without a second segment, produces a message
                // that names no tables.
                if (stack[0] == "__Default" && stack.Length >= 2)
                {
                    string[] temp = stack[1].Split(';');
                    foreach (string t in temp)
                    {
                        string value = t.TrimStart('{').TrimEnd('}');
                        string sqlKey = value.Split(':')[0];
                        sb.Append(string.Format("{0},", xml.DownList[sqlKey].Value));
                    }
                }
                MessageMethod(string.Format("正在下载 {0} 数据...", sb.ToString().TrimEnd(',')));
            }
            // Every exception is rewrapped here, including the WebClientException from the inner
            // catches, which keeps the same message. Each WebClientException constructor writes a
            // log entry, so one server failure produces two entries.
            try
            {
                string result = string.Empty;
                try
                {
                    result = _server.WebDownload(param);
                }
                catch (System.Net.WebException err)
                {
                    throw new WebClientException("服务器错误!", err);

                }
                catch (Exception err)
                {

                    if (err.Message.IndexOf("Valid") > 0)
                    {
                        throw new WebClientException("服务器身份验证失败!", err);

                    }
                    else
                    {
                        throw new WebClientException(err.Message, err);

                    }
                }

                // "__empty" is the same marker that WebUpload checks in a logic client's output.
                if (string.IsNullOrEmpty(result))
                {
                    if (null != MessageMethod)
                    {
                        MessageMethod("下载数据为空!");
                    }
                    return "__empty";
                }


                // A null _iclient with a non-default param throws inside the try and is rewrapped
                // below.
                ZenbeNia.Web.Core.ILogicClient iclient;
                if (param.Split('|')[0] == "__Default")
                {
                    iclient = _defaulticlient;
                }
                else
                {
                    iclient = _iclient;
                }
                

                string msg = string.Empty;
                switch (drType)
                {
                    case DownResultType.ListTable:
                        if (null != MessageMethod)
                        {
                            MessageMethod("正在解析下载后的数据...");
                        }
                        // Parsed by a ResultAnalysis bound to ClientXml.Instance; the String case
                        // passes the raw server text instead.
                        TableList list = _resAnaly.PopListTable(result);
                        msg = iclient.WebDownload(param, list);
                        break;
                    case DownResultType.String:
                        msg = iclient.WebDownload(param, result);
                        break;

                }
                return msg;

            }
            catch (Exception err)
            {
                throw new WebClientException(err.Message, err);
            }
        }

        public string WebUpload(string param)
        {
            return this.WebUpload(param, null);
        }

        /// <summary>
        /// The logic client builds the content. Null or empty content returns "no data!", and
        /// "__empty" returns an empty string without contacting the server. Otherwise the content
        /// is sent and WebUploadComplete runs afterwards.
        /// </summary>
        public string WebUpload(string param, MessageHandler MessageMethod)
        {
            if (null != MessageMethod)
            {
                _defaulticlient.MessageMethod(MessageMethod);

                if (null != _iclient)
                {
                    _iclient.MessageMethod(MessageMethod);
                }
            }

            ZenbeNia.Web.Core.ILogicClient iclient;

            if (param.Split('|')[0] == "__Default")
            {
                iclient = _defaulticlient;
            }
            else
            {
                iclient = _iclient;
            }

            string content = string.Empty;

            // Only the logic client call is wrapped; an exception from _server.WebUpload below
            // reaches the caller as thrown.
            try
            {
                content = iclient.WebUpload(param);
            }
            catch (System.Net.WebException err)
            {
                throw new WebClientException("服务器错误!", err);

            }
            catch (Exception err)
            {

                if (err.Message.IndexOf("Valid") > 0)
                {
                    throw new WebClientException("服务器身份验证失败!", err);

                }
                else
                {
                    throw new WebClientException(err.Message, err);

                }
            }

            string result = string.Empty;

            if (string.IsNullOrEmpty(content))
            {
                return "no data!";
            }

            if (content != "__empty")
            {
                result = _server.WebUpload(param, content);
                if (null != MessageMethod)
                {
                    MessageMethod("上传数据完成!");
                }

                // Reached only after the server call returned without throwing, so a failed upload
                // never triggers it.
                iclient.WebUploadComplete();
            }

            return result;
        }

        /// <summary>
        /// Sends the caller's content directly, with no logic client and no WebUploadComplete. A
        /// content of "__empty" is sent like any other text.
        /// </summary>
        public string WebUpload(string param, string content, MessageHandler MessageMethod)
        {
            if (null != MessageMethod)
            {
                _defaulticlient.MessageMethod(MessageMethod);

                if (null != _iclient)
                {
                    _iclient.MessageMethod(MessageMethod);
                }
            }
 
            if (string.IsNullOrEmpty(content))
            {
                return "no data!";
            }

            string result = result = _server.WebUpload(param, content);
            if (null != MessageMethod)
            {
                MessageMethod("上传数据完成!");
            }

            return result;
        }

        /// <summary>
        /// Passed straight through to the service.
        /// </summary>
        public string WebMethod(string strType, string[] param)
        {
            return _server.WebMethod(strType, param);
        }

        public string GetDateTime()
        {
            return _server.GetDateTime();
        }

        /// <summary>
        /// True only when GetDateTime returns a non-empty string without throwing; every exception
        /// gives false.
        /// </summary>
        public bool IsOnline()
        {
            bool flag = false;
            try
            {
                string date = _server.GetDateTime();
                if (!string.IsNullOrEmpty(date))
                {
                    flag = true;
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns an empty string whenever the call does not throw, even if the date is empty. A
        /// WebException returns the server-fault prefix plus its message, and any other exception
        /// the network-fault prefix plus its message.
        /// </summary>
        public string Online()
        {
            string result = string.Empty;
            try
            {
                string date = _server.GetDateTime();
            }
            catch (System.Net.WebException err)
            {
                return "服务器故障." + err.Message;
            }
            catch (Exception err)
            {
                return "网络故障." + err.Message;
            }

            return result;
        }
    }

    /// <summary>
    /// Builds the param strings that WebDownload and the logic clients split. Push calls accumulate
    /// entries, and Finish returns the result and empties the builder for reuse.
    /// </summary>
    public class ClientParameter : ZenbeNia.Web.Analysis.Parameter
    {
        private StringBuilder _sb = new StringBuilder();

        public ClientParameter()
        {
        }

        /// <summary>
        /// Push("Goods", "1", "2") appends "{Goods:'1','2'};". A null wheres appends "{Goods};".
        /// </summary>
        public void Push(string ClientName, params string[] wheres)
        {
            _sb.Append("{");
            _sb.Append(ClientName);

            if (null != wheres)
            {
                _sb.Append(":");
                foreach (string temp in wheres)
                {
                    _sb.Append(string.Format("'{0}'", temp));
                    _sb.Append(",");
                }
                // Drops the trailing comma. With an empty array no comma was added, so the ':' is
                // dropped instead and the entry is again "{Goods};".
                _sb.Remove(_sb.Length - 1, 1);
            }

            _sb.Append("}");
            _sb.Append(";");
        }

        public void Push(string ClientName)
        {
            // A null literal binds to the params array itself, so wheres is null and no ':' is
            // written.
            this.Push(ClientName, null);
        }

        public string Finish()
        {
            return this.Finish(true); 
        }

        /// <summary>
        /// After Push("Goods","1","2") and Push("Shop"), Finish(true) gives
        /// "__Default|{Goods:'1','2'};{Shop}" and Finish(false) gives "Goods:'1','2';Shop". With no
        /// pushes, Finish(true) returns "__Default", and Finish(false) calls Remove(-1, 1) and
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string Finish(bool Default)
        {
            if(Default)
            {
                _sb.Insert(0, "__Default|");
            }

            _sb.Remove(_sb.Length - 1, 1);

            string result = _sb.ToString();
            // Empties the builder so the next Push starts a new param.
            _sb.Remove(0, result.Length);

            if(!Default)
            {
                result = result.Replace("{","").Replace("}","");
            }
            return result;
        }

    }
}
namespace ZenbeNia.Web.Analysis
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using ZenbeNia.Web;
    using System.Text;
    using System.Xml.Schema;
    using ZenbeNia.Web.Security;
    using ZenbeNia.Device.Core;
    using ZenbeNia.Web.Client.Properties;

    /// <summary>
    /// Singleton holding settings read once from "ClientTableSchema.cfg" beside the assembly:
    /// separator characters, a connection string and provider, and dictionaries of download tables,
    /// upload tables and named values. WebClient's ResultAnalysis and WebDownload's progress text
    /// both use Instance.
    /// </summary>
    public class ClientXml : ZenbeNia.Web.Analysis.AbstractXML
    {
        /// <summary>
        /// One download table, keyed in DownList by ClientName. Columns holds the Columns attribute
        /// and Value the element's inner text, which WebDownload shows in progress messages.
        /// DeleteOldRecord defaults to true, Increment to false and PK to empty.
        /// </summary>
        public class Down
        {
            private string _tablename;
            private string _clientname;
            private string _sql;
            private string _value;
            private bool _increment = false;
            private bool _deloldrec = true;
            private string _pk = string.Empty;

            public Down(string client, string col, string value)
            {
                _clientname = client;
                _sql = col;
                _value = value;
            }

            public string TableName
            {
                get { return _tablename; }
                set { _tablename = value; }
            }
            public string ClientName
            {
                get { return _clientname; }
                internal set { _clientname = value; }
            }

            public string Columns
            {
                get { return _sql; }
                internal set { _sql = value; }
            }

            public string Value
            {
                get { return _value; }
                internal set { _value = value; }
            }

            public bool DeleteOldRecord
            {
                get { return _deloldrec; }
                internal set { _deloldrec = value; }
            }

            public string PK
            {
                get { return _pk; }
                set { _pk = value; }
            }

            /// <summary>
            /// 是否只下载新增的数据
            /// </summary>
            public bool Increment
            {
                get { return _increment; }
                set { _increment = value; }
            }
        }

        /// <summary>
        /// One upload table, keyed in UpList by Name, with Value taken from the element's inner
        /// text. SqlCommand is required in the file, while UpCommand and PK default to empty.
        /// </summary>
        public class Up
        {
            private string _name;
            private string _value;
            private string _sql;
            private string _upsql = string.Empty;
            private string _pk = string.Empty;

            public Up(string name, string value)
            {
                _name = name;
                _value = value;
            }
            public string Name
            {
                get { return _name; }
                internal set { _name = value; }
            }

            public string Value
            {
                get { return _value; }
                internal set { _value = value; }
            }

            public string SqlCommand
            {
                get { return _sql; }
                internal set { _sql = value; }
            }

            public string UpCommand
            {
                get { return _upsql; }
                internal set { _upsql = value; }
            }

            public string PK
            {
                get { return _pk; }
                set { _pk = value; }
            }
        }

        /// <summary>
        /// One name/value pair from a Configure Tag element, keyed in ConfigureList by Name.
        /// </summary>
        public class Configure
        {
            private string _name;
            private string _value;

            public Configure(string name,string value)
            {
                _name = name;
                _value = value;
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }

        private XmlDocument xmlDoc;
        private readonly string _xmlpath;
        private Dictionary<string, Down> _downList;
        private Dictionary<string, Up> _upList;
        private Dictionary<string, Configure> _configure;

        private bool _tableCopy = false;
        private bool _bulkCopy = false;
        private string _provider;
        private string _connectionstring;

        /// <summary>
        /// Same leading-character trim as WebClient, which gives the assembly's folder as a plain
        /// path. It is also substituted into the connection string.
        /// </summary>
        private string _loadpath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).TrimStart('f', 'i', 'l', 'e', ':', '\\');

        /// <summary>
        /// Runs once, from the static field initializer. Because of that, an exception here
        /// surfaces at first use of ClientXml as a TypeInitializationException, and the type stays
        /// unusable afterwards.
        /// </summary>
        private ClientXml()
        {
            _xmlpath = _loadpath + "\\ClientTableSchema.cfg";
            try
            {
                Read();
            }
            catch (Exception err)
            {
                // Mono aborts when it finalizes an instance of a type whose initializer failed.
                GC.SuppressFinalize(this);
                throw new ZenbeNia.Web.Client.WebClientException(err.Message,err);
            }
        }

        /// <summary>
        /// Only empties the download dictionary; the other collections are left as they are.
        /// </summary>
        ~ClientXml()
        {
            if (null != _downList)
            {
                _downList.Clear();
            }
        }

        #region 属性
        /// <summary>
        /// Created during type initialization, so every caller shares one instance and Read runs
        /// once per application domain.
        /// </summary>
        private static readonly ClientXml _instance = new ClientXml();
        public static ClientXml Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion
       
        #region Read
        /// <summary>
        /// Fails before touching the file when Sys.ValidSupoinPDA returns false, using the validPDA
        /// resource text as the message.
        /// </summary>
        private void Read()
        {
            if (!Sys.ValidSupoinPDA())
            {
                throw new Exception(ZenbeNia.Web.Client.Properties.Resource.validPDA);
            }

            // The null check makes loading a one-time step per instance.
            if (null == xmlDoc)
            {
                xmlDoc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities
                // referenced by the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(_xmlpath);

                // SplitChar is optional, but if present all four attributes are required (note the
                // spelling "TabelsChar"); a missing one throws NullReferenceException.
                XmlNode splitNode = xmlDoc.SelectSingleNode("//Client//SplitChar");
                if (null != splitNode)
                {
                    this.FieldsChar = splitNode.Attributes["FieldsChar"].Value;
                    this.RowsChar = splitNode.Attributes["RowsChar"].Value;
                    this.TableChar = splitNode.Attributes["TabelsChar"].Value;
                    this.WhereChar = splitNode.Attributes["WheresChar"].Value;
                }

                XmlNode connectionNode = xmlDoc.SelectSingleNode("//Client//ConnectionString");
                if (null != connectionNode)
                {
                    if (null != connectionNode.Attributes.GetNamedItem("Password"))
                    {
                        Password = connectionNode.Attributes["Password"].Value;
                    }

                    // The {0} in Value is replaced by the load path, so "Data Source={0}\db.sdf"
                    // becomes "Data Source=C:\app\db.sdf". Decryption below runs on this formatted
                    // string, and only when the Password member is non-empty.
                    _connectionstring = string.Format(connectionNode.Attributes["Value"].Value, _loadpath);
                    _provider = connectionNode.Attributes["ProviderName"].Value;

                    if (!string.IsNullOrEmpty(this.Password))
                    {
                        _connectionstring = Rc2Provider.Decryptor(_connectionstring, this.Password);                        
                    }

                    // bool.Parse accepts "true" or "false" in any case, and any other text throws
                    // FormatException.
                    if (null != connectionNode.Attributes.GetNamedItem("BulkCopy"))
                    {
                        _bulkCopy = bool.Parse(connectionNode.Attributes["BulkCopy"].Value);
                    }
                    if (null != connectionNode.Attributes.GetNamedItem("TableCopy"))
                    {
                        _tableCopy = bool.Parse(connectionNode.Attributes["TableCopy"].Value);
                    }
                }
                else
                {
                    throw new Exception("终端配置文件数据库连接串不能为空!");
                }

                // Entries are keyed by ClientName; a duplicate name makes Add throw
                // ArgumentException. ClientName, Columns and TableName are required, and a missing
                // one throws NullReferenceException.
                _downList = new Dictionary<string, Down>();
                XmlNodeList downTable = xmlDoc.SelectNodes("//Client//Down//Table");
                if (null != downTable)
                {
                    foreach (XmlNode table in downTable)
                    {
                        string _table = table.Attributes["ClientName"].Value;
                        Down down = new Down(_table, table.Attributes["Columns"].Value, table.InnerText);
                        down.TableName = table.Attributes["TableName"].Value;
                        if (null != table.Attributes.GetNamedItem("DeleteOldRecord"))
                        {
                            down.DeleteOldRecord = bool.Parse(table.Attributes["DeleteOldRecord"].Value);
                        }

                        if (null != table.Attributes.GetNamedItem("Increment"))
                        {
                            down.Increment = bool.Parse(table.Attributes["Increment"].Value);
                        }

                        if (null != table.Attributes.GetNamedItem("PK"))
                        {
                            down.PK = table.Attributes["PK"].Value;
                        }

                        _downList.Add(_table, down);
                    }
                
                }

                // Keyed by the Name attribute, with Name and SqlCommand required; a duplicate Name
                // throws on Add.
                _upList = new Dictionary<string, Up>();
                XmlNodeList upTable = xmlDoc.SelectNodes("//Client//Up//Table");
                if (null != upTable)
                {
                    foreach (XmlNode uptab in upTable)
                    {
                        Up up = new Up(uptab.Attributes["Name"].Value, uptab.InnerText);
                        up.SqlCommand = uptab.Attributes["SqlCommand"].Value;

                        if (null != uptab.Attributes.GetNamedItem("UpCommand"))
                        {
                            up.UpCommand = uptab.Attributes["UpCommand"].Value;
                        }

                        if (null != uptab.Attributes.GetNamedItem("PK"))
                        {
                            up.PK = uptab.Attributes["PK"].Value;
                        }
                        _upList.Add(uptab.Attributes["Name"].Value, up);
                    }
                
                }

                // Each Tag needs both Name and Value attributes, and duplicate names throw on Add.
                _configure = new Dictionary<string, Configure>();
                XmlNodeList configureNode = xmlDoc.SelectNodes("//Client//Configure//Tag");
                if (null != configureNode)
                {
                    foreach (XmlNode n in configureNode)
                    {
                        Configure c = new Configure(n.Attributes["Name"].Value, n.Attributes["Value"].Value);
                        _configure.Add(n.Attributes["Name"].Value, c);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 是否复制.sdftab表
        /// </summary>
        public bool TableCopy
        {
            get
            {
                return _tableCopy;
            }
            set
            {
                _tableCopy = value;
            }
        }

        /// <summary>
        /// 是否用高速办法批量插入数据
        /// </summary>
        public bool BulkCopy
        {
            get
            {
                return _bulkCopy;
            }
            set
            {
                _bulkCopy = value;
            }
        }

        /// <summary>
        /// 提供者名称
        /// </summary>
        public string ProviderName
        {
            get
            {
                return _provider;
            }
        }

        /// <summary>
        /// 连接串
        /// </summary>
        public string ConnectionString
        {
            get 
            {
                return _connectionstring;
            
            }
        }


        /// <summary>
        /// 存放底层配置参数
        /// </summary>
        public Dictionary<string, Configure> ConfigureList
        {
            get 
            {
                return _configure;
            }
        }

        /// <summary>
        /// 要下载的表集合
        /// </summary>
        public Dictionary<string, Down> DownList
        {
            get { return _downList; }
        }

        /// <summary>
        /// 要上传的表集合
        /// </summary>
        public Dictionary<string, Up> UpList
        {
            get { return _upList; }
        }
    }
}
namespace ZenbeNia.Web.Client.Properties
{
using System;


    /// <summary>
    ///   Provides strongly-typed language-neutral access to localized strings.
    /// </summary>
    // 这个类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource
    {

        /// <summary>
        /// Created on first use of ResourceManager and then reused by every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {   
            get
            {
                if (object.ReferenceEquals(resourceMan, null) == true)
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenbeNia.Web.Client.Properties.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// resourceCulture stays null unless Culture is set, and a null culture makes the lookup
        /// use the current UI culture.
        /// </summary>
        internal static string validPDA
        {
            get
            {
                return ResourceManager.GetString("validPDA", resourceCulture);
            }
        }
    }
}
namespace ZenbeNia.Web.Client.UIDownload
{
    using System;
    using System.Text;
    using System.Data;
    using System.Xml;
    using ZenbeNia.Web.Core;

    public class DownloadLogic
    {
        public DownloadLogic()
        {
        }

    }
}
namespace ZenbeNia.Web.Client
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Each construction writes a log entry, so wrapping an exception again writes another one.
    /// </summary>
    public class WebClientException : Exception 
    {
        public WebClientException(string errmsg)
            : base(errmsg)
        {
            // Logs the new exception itself; the other constructor logs the inner exception
            // instead.
            Log.WriteLog(errmsg, this);
        }

        public WebClientException(string errmsg, Exception e)
            : base(errmsg, e)
        {
            Log.WriteLog(errmsg, e);
        }
    }

    public class Log
    {
        public static void WriteLog(object content)
        {
            Log.WriteLog(string.Empty, content);
        }

        /// <summary>
        /// Appends "time--&gt;param--&gt;content" to Log\yyyy.MM\yyyy-MM-dd.txt under the assembly
        /// folder, creating the month folder as needed. It then deletes the previous year's month
        /// folders.
        /// </summary>
        public static void WriteLog(string param, object content)
        {
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);

            string logPath = string.Format("{0}\\Log\\{1}", path, DateTime.Now.ToString("yyyy.MM")).TrimStart('f', 'i', 'l', 'e', ':', '\\').TrimEnd('/');
            if(!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }

            string logFile = string.Format("{0}\\{1}.txt", logPath, DateTime.Now.ToString("yyyy-MM-dd"));
            // Opening the file happens outside the try, so a failure here propagates to the
            // caller, including out of a WebClientException constructor. Write errors inside the
            // try are swallowed.
            StreamWriter sw = new StreamWriter(logFile,true);

            try
            {
                sw.WriteLine(string.Format("{0}-->{1}-->{2}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), param, content));
                sw.Flush();
            }
            catch(Exception){}
            finally
            {
                try
                {
                    string logDir = string.Format("{0}\\Log",path).TrimStart('f', 'i', 'l', 'e', ':', '\\').TrimEnd('/');
                    // If the current year is Y, the pattern matches folders such as "(Y-1).01" to
                    // "(Y-1).12". Folders from two or more years back do not match.
                    string[] logArr = Directory.GetDirectories(logDir, string.Format("{0}.??", DateTime.Now.AddYears(-1).ToString("yyyy")));

                    foreach (string s in logArr)
                    {
                        Directory.Delete(s, true);
                    }
                }
                catch
                {
                    // A failed cleanup is noted in the same day's file, which is still open here.
                    sw.WriteLine(string.Format("{0}-->清除历史日志失败!", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
                    sw.Flush();
                }


                sw.Close();
            }
        }
    }

    /// <summary>
    /// Selects how WebDownload hands server data to the logic client: ListTable parses it into a
    /// TableList first, and String passes the raw text.
    /// </summary>
    public enum DownResultType
    {
        ListTable = 0,
        String = 1,
    }
}
