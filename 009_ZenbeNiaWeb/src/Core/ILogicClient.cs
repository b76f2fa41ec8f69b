/*
 * Abstract base for logic clients that sets up the shared state they use. It loads the data-access
 * provider named in the client XML configuration, initialises it with the configured connection
 * string, and registers it with DalFactory.
 */
using System;
using System.Collections.Generic;

namespace ZenbeNia.Web.Core
{
    /// <summary>
    /// 基础方法
    /// </summary>
    public abstract class ILogicClient : AbstractMessage
    {
        /// <summary>
        /// Text token that stands for a database null in uploaded and downloaded rows.
        /// </summary>
        protected const string DBNULL = "NULL";

        /// <summary>
        /// 上传解析XML对象
        /// </summary>
        protected ZenbeNia.Web.Analysis.ClientXml cxml =
            ZenbeNia.Web.Analysis.ClientXml.Instance;

        protected ZenbeNia.Data.IDALayer _dal;

        /// <summary>
        /// Update statements collected during an upload and run later by WebUploadComplete.
        /// </summary>
        protected List<string> ParamsCollection = new List<string>();

        protected string Params = string.Empty;

        /// <summary>
        /// 分析结果为文本的类
        /// </summary>
        protected Utility.ResultAnalysis Analysis = new Utility.ResultAnalysis(ZenbeNia.Web.Analysis.ClientXml.Instance);

        /// <summary>
        /// The provider's type name is ProviderName with ".dll" replaced by an empty string. If
        /// Type.GetType cannot find that type it returns null, and CreateInstance then throws.
        /// </summary>
        public ILogicClient()
        {
            _dal = (ZenbeNia.Data.IDALayer)Activator.CreateInstance(Type.GetType(Utility.StringFormat.Replace(cxml.ProviderName, ".dll", string.Empty)));
            _dal.Init(cxml.ConnectionString);
            ZenbeNia.Data.DalFactory.SetProvider(_dal);
        }

        public abstract string WebUpload(string param);

        public abstract string WebUploadComplete();

        public abstract void HttpDownload(string param, List<string> localfile);
        
        /// <summary>
        /// 同时批量下载(加速) 
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="tables">服务器返回的结果</param>
        public abstract  string WebDownload(string param, TableList tables);

        /// <summary>
        /// 批量并发下载(加速) 
        /// </summary>
        /// <param name="param">参数</param>
        /// <param name="content">无</param>
        public abstract  string WebDownload(string param, string content);
    }
}
