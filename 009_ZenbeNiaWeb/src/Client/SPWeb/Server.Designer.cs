namespace ZenbeNia.Web.Client.SPWeb {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServerSoap", Namespace="http://tempuri.org/")]
    public partial class Server : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private SPSecuritySoap sPSecuritySoapValueField;
        
        /// <remarks/>
        public Server() {
            this.Url = "http://localhost:3517/Server.asmx";
        }
        
        /// <remarks/>
        public SPSecuritySoap SPSecuritySoapValue {
            get {
                return this.sPSecuritySoapValueField;
            }
            set {
                this.sPSecuritySoapValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDateTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDateTime() {
            object[] results = this.Invoke("GetDateTime", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDateTime(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDateTime", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetDateTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SPSecuritySoapValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/HttpDownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HttpDownload(string POSID, string ZIPFile, bool IsContinue, string param) {
            object[] results = this.Invoke("HttpDownload", new object[] {
                        POSID,
                        ZIPFile,
                        IsContinue,
                        param});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHttpDownload(string POSID, string ZIPFile, bool IsContinue, string param, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HttpDownload", new object[] {
                        POSID,
                        ZIPFile,
                        IsContinue,
                        param}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndHttpDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SPSecuritySoapValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WebDownload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [ZenbeNia.Web.SoapExtension.SPZipSoapExtensionAttribute()]
        public string WebDownload(string param) {
            object[] results = this.Invoke("WebDownload", new object[] {
                        param});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWebDownload(string param, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WebDownload", new object[] {
                        param}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndWebDownload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SPSecuritySoapValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WebUpload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [ZenbeNia.Web.SoapExtension.SPZipSoapExtensionAttribute()]
        public string WebUpload(string param, string content) {
            object[] results = this.Invoke("WebUpload", new object[] {
                        param,
                        content});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWebUpload(string param, string content, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WebUpload", new object[] {
                        param,
                        content}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndWebUpload(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("SPSecuritySoapValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WebMethod", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WebMethod(string strType, string[] param) {
            object[] results = this.Invoke("WebMethod", new object[] {
                        strType,
                        param});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWebMethod(string strType, string[] param, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WebMethod", new object[] {
                        strType,
                        param}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndWebMethod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("SPSecuritySoap", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class SPSecuritySoap : System.Web.Services.Protocols.SoapHeader {
        
        private string validStringField;
        
        private string userIDField;
        
        private string passwordField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public string ValidString {
            get {
                return this.validStringField;
            }
            set {
                this.validStringField = value;
            }
        }
        
        /// <remarks/>
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}
