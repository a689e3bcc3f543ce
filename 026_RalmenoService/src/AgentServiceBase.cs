/*
 * Defines the contract for services that handle XML request messages, and the per-request context
 * they use to reply. A service gets a parsed message together with a RequestProcess, whose network
 * connection carries every response. The default handler records an error naming the concrete
 * service type, sends it as an error response, and leaves the error text for GetErrorMessage.
 */
using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralmeno.Service
{
    using Ralmeno.Common;

    public interface IRequestService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ProcessMessage(XmlNode message, RequestProcess request);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetErrorMessage();
    }

    [AveVersion("$Revision: 90938 $")]
    public class RequestProcess
    {
        private static EvtaBex mLog = null;

        public AveNetwork mNetwork;
        public string mResponseType;
        public long mAgentType;

        public string MyFullName;
        public string Language;
        public string LanguageMessage;

        static int aliveCount = 0;

        public ServiceEnvironment env;

        public RequestProcess(ServiceEnvironment env)
        {
            this.env = env;
        }

        public void ReadStreamToXmlDoc(string message, XmlDocument doc)
        {
            // Clearing the resolver stops LoadXml from fetching external DTDs or entities named in
            // the message.
            doc.XmlResolver = null;
            doc.LoadXml(message);
        }

        public void SendResponseMessage(string message)
        {
            // The constructor does not set mNetwork, so it must be assigned before any response is
            // sent.
            mNetwork.SendMessage(message);
        }

        public void SendErrorMessage(string message)
        {
            // Escape turns quotes, ampersands and angle brackets into entities so the text stays
            // inside the attribute.
            SendResponseMessage("<Response type=\"" + mResponseType + "\"><Error message=\"" + System.Security.SecurityElement.Escape(message) + "\" /></Response>");
        }
    }

    [AveVersion("$Revision: 90938 $")]
    public abstract partial class AgentServiceBase : IRequestService
    {
        private static EvtaBex mLog = null;
        #region attributes
        protected Impersonator mSecurity;
        protected string mError;
        #endregion

        public virtual int ProcessMessage(XmlNode message, RequestProcess request)
        {
            mError = GetType().FullName + " holds no handler for this message";
            request.SendErrorMessage(mError);
            return -1;
        }

        public virtual string GetErrorMessage()
        {
            return mError;
        }

    }
}
