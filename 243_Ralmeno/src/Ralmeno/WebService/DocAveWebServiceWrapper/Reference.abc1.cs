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
        
        public string Url {
            get;
            set;
        }
        
        public bool UseDefaultCredentials {
            get;
            set;
        }
        
        public event ServerTimeCompletedEventHandler ServerTimeCompleted;
        
        public event SendMessageWithoutConfirmCompletedEventHandler SendMessageWithoutConfirmCompleted;
        
        public event SendMessageWithConfirmCompletedEventHandler SendMessageWithConfirmCompleted;
        
        public event SendMqMessageCompletedEventHandler SendMqMessageCompleted;
        
        public event PutDataBufferCompletedEventHandler PutDataBufferCompleted;
        
        public event GetDataBufferCountCompletedEventHandler GetDataBufferCountCompleted;
        
        public event GetDataBufferCompletedEventHandler GetDataBufferCompleted;
        
        public event RemoveDataBuffersCompletedEventHandler RemoveDataBuffersCompleted;
    }
}
