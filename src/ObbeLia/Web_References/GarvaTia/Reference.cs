namespace GarvaTia {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GarvaTiaSoap", Namespace="http://tempuri.org/")]
    public partial class GarvaTia : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public GarvaTia() {
            this.Url = Common.Constant.ServiceURL;
        }
        
        /// <remarks/>
        public GarvaTia(string url) {
            this.Url = url;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DoRegister", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MRegisterResponse DoRegister(MRegisterRequest request) {
            object[] results = this.Invoke("DoRegister", new object[] {
                        request});
            return ((MRegisterResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DoUnRegister", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MUnRegisterResponse DoUnRegister(MUnRegisterRequest request) {
            object[] results = this.Invoke("DoUnRegister", new object[] {
                        request});
            return ((MUnRegisterResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MRegisterRequest {
        
        /// <remarks/>
        public string MACAddress;
        
        /// <remarks/>
        public string CYVATRA_CPUSerialnNo;
        
        /// <remarks/>
        public string CYVATRA_LicenseNO;
        
        /// <remarks/>
        public MProduct product;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MUnRegisterRequest {
        
        /// <remarks/>
        public string CYVATRA_CPUSerialNO;
        
        /// <remarks/>
        public MProduct product;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MProduct {
        
        /// <remarks/>
        public string ProductID;
        
        /// <remarks/>
        public string ProductName;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MUnRegisterResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MRegisterResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MResponse {
        
        /// <remarks/>
        public bool isError;
        
        /// <remarks/>
        public int statuscode;
        
        /// <remarks/>
        public MErrors error;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MRegisterResponse : MResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MUnRegisterResponse : MResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MErrors {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error")]
        public MError[] error;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MError {
        
        /// <remarks/>
        public string description;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void DoRegisterCompletedEventHandler(object sender, DoRegisterCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void DoUnRegisterCompletedEventHandler(object sender, DoUnRegisterCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class DoRegisterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal DoRegisterCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public partial class DoUnRegisterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal DoUnRegisterCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}
