namespace Ralmeno.WebService.DocAveWebServiceWrapper {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DocAveWebServiceSoap", Namespace="http://www.ralmeno.com/")]
    public class DocAveWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ServerTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendMessageWithoutConfirmOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendMessageWithConfirmOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendMqMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutDataBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataBufferCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataBufferOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDataBuffersOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public DocAveWebService() {
            this.Url = global::Ralmeno.WebService.Properties.Settings.Default.DocAveWebServiceWrapper_DocAveWebServiceWrapper_DocAveWebService;
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event ServerTimeCompletedEventHandler ServerTimeCompleted;
        
        public event SendMessageWithoutConfirmCompletedEventHandler SendMessageWithoutConfirmCompleted;
        
        public event SendMessageWithConfirmCompletedEventHandler SendMessageWithConfirmCompleted;
        
        public event SendMqMessageCompletedEventHandler SendMqMessageCompleted;
        
        public event PutDataBufferCompletedEventHandler PutDataBufferCompleted;
        
        public event GetDataBufferCountCompletedEventHandler GetDataBufferCountCompleted;
        
        public event GetDataBufferCompletedEventHandler GetDataBufferCompleted;
        
        public event RemoveDataBuffersCompletedEventHandler RemoveDataBuffersCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/ServerTime", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ServerTime() {
            object[] results = this.Invoke("ServerTime", new object[0]);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/SendMessageWithoutConfirm", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendMessageWithoutConfirm(string agentHost, int agentPort, string xmlMessage) {
            object[] results = this.Invoke("SendMessageWithoutConfirm", new object[] {
                        agentHost,
                        agentPort,
                        xmlMessage});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/SendMessageWithConfirm", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendMessageWithConfirm(string agentHost, int agentPort, string xmlMessage, out string confirmMsg) {
            object[] results = this.Invoke("SendMessageWithConfirm", new object[] {
                        agentHost,
                        agentPort,
                        xmlMessage});
            confirmMsg = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/SendMqMessage", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendMqMessage(string agentHost, int agentPort, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] aveMQMessageBytes) {
            object[] results = this.Invoke("SendMqMessage", new object[] {
                        agentHost,
                        agentPort,
                        aveMQMessageBytes});
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/PutDataBuffer", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PutDataBuffer(string sessionId, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] dataBuffer) {
            object[] results = this.Invoke("PutDataBuffer", new object[] {
                        sessionId,
                        dataBuffer});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/GetDataBufferCount", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetDataBufferCount(string sessionId) {
            object[] results = this.Invoke("GetDataBufferCount", new object[] {
                        sessionId});
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/GetDataBuffer", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataBuffer(string sessionId) {
            object[] results = this.Invoke("GetDataBuffer", new object[] {
                        sessionId});
            return ((byte[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ralmeno.com/RemoveDataBuffers", RequestNamespace="http://www.ralmeno.com/", ResponseNamespace="http://www.ralmeno.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RemoveDataBuffers(string sessionId) {
            object[] results = this.Invoke("RemoveDataBuffers", new object[] {
                        sessionId});
            return ((bool)(results[0]));
        }
    }
}
