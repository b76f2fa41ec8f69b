/*
 * A SOAP extension that swaps the message stream for an in-memory buffer, so each message passes
 * through SharpZIP, and that checks a security header on incoming server calls. ChainStream
 * records both streams first; ProcessMessage then acts per stage, with the buffer serving as the
 * serializer's target and the deserializer's source. The compression level comes from
 * SPZipSoapExtensionAttribute on a method, or is 9 when configured per service, and reaches the
 * instance through Initialize.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using ZenbeNia.Compress;
namespace ZenbeNia.Web.SoapExtension
{
    public class SPSoapExtension : System.Web.Services.Protocols.SoapExtension
    {
       #region 压缩扩展部份

        int compressLevel = 9;
        private Stream _oldStream;
        private Stream _newStream;


        /// <summary>
        /// 链接对象流，拦截序列化后的数据流和原始数据流。
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public override Stream ChainStream(Stream stream)
        {
            // The original stream stays the wire side; serialization writes into, and
            // deserialization reads from, the returned MemoryStream.
            _oldStream = stream;
            _newStream = new MemoryStream();
            return _newStream;
        }

        /// <summary>
        /// 初始化对象方法
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public override object GetInitializer(Type serviceType)
        {            
            return this.compressLevel;
        }


        /// <summary>
        /// The level set on the method's attribute is returned here and handed back later to
        /// Initialize.
        /// </summary>
        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
        {
           return ((SPZipSoapExtensionAttribute)attribute).CompressLevel;
        }

        /// <summary>
        /// 初始化对象方法
        /// </summary>
        /// <param name="initializer"></param>
        public override void Initialize(object initializer)
        {
            this.compressLevel = (int)initializer;
        }

        /// <summary>
        /// 处理SOAP消息。
        /// </summary>
        /// <param name="message"></param>
        public override void ProcessMessage(SoapMessage message)
        {
            bool isValid = false;
            switch (message.Stage)
            {
                case SoapMessageStage.BeforeSerialize:
                    break;
                case SoapMessageStage.AfterSerialize:
                    //压缩服务器应答的数据
                    _newStream.Seek(0, SeekOrigin.Begin);
                    
                    // After the buffer is rewound, its whole content goes to StreamZip together
                    // with the original stream and the level.
                    SharpZIP.StreamZip(_newStream, this._oldStream, this.compressLevel);
                    break;
                case SoapMessageStage.BeforeDeserialize:
                    //解压客户端传过来的数据，并设置流位置
                    SharpZIP.StreamUnZip(_oldStream, _newStream);
                    // Rewind so the deserializer reads the unzipped message from its start.
                    _newStream.Seek(0, SeekOrigin.Begin);
                    break;
                case SoapMessageStage.AfterDeserialize:
                    // Client-side messages skip the header check; only server-side messages are
                    // authenticated.
                    if (message as SoapClientMessage != null)
                    {
                        return;
                    }
                    // Only the first SPSecuritySoap header counts: the loop stops there whether or
                    // not its ValidString matches.
                    foreach (SoapHeader header in message.Headers)
                    {
                        if (header is SPSecuritySoap)
                        {
                            SPSecuritySoap sp = (SPSecuritySoap)header;
                            if (sp.ValidString == SoapValid.ValidString)
                            {
                                isValid = true;
                            }
                            break;
                        }
                    }
                    // With no headers, or no matching header, the call fails with a client-fault
                    // SoapException.
                    if (!isValid || message.Headers.Count == 0)
                    {
                        throw new SoapException("身份验证失败!", SoapException.ClientFaultCode);
                    }
                    break;
              default:
                    //do nothing.
                    break;
            }
       }
        #endregion

    }
    /// <summary>
    /// Placing this on a web method attaches SPSoapExtension to it; CompressLevel, 9 by default, is
    /// read by the per-method GetInitializer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SPZipSoapExtensionAttribute : SoapExtensionAttribute
    {
        /// <summary>
        /// Indicates the type to use for our SOAP extension.
        /// </summary>
        public override System.Type ExtensionType
        {
            get { return typeof(SPSoapExtension); }
        }

        int priority;

        public override int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        int compressLevel = 9;
        /// <summary>
        /// 压缩等级
        /// </summary>
        public int CompressLevel
        {
            get { return compressLevel; }
            set { compressLevel = value; }
        }
    }
}
