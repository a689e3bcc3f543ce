/*
 * Persisted relocation of a web application from one host header and port to another, with server
 * comment and secure flag.
 */
using Ralmeno.Sms;
namespace Ralmeno.VCSPFarm
{    
    public class WebApplicationRelocationInfo : PersistedObject
    {
        public string FromHostHeader;
        public int FromPort;
        public string FromServerComment;
        public bool IsSecure;
        public string ToHostHeader;
        public int ToPort;
    }
}
