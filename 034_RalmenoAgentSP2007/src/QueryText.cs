/*
 * Pairs separate keyword and metadata query texts with the SSP or web application they target;
 * isWebApp tells which of the two.
 */
namespace Ralmeno.AgentSP2007
{
    public class QueryText
    {
        //Wssοast server 传过来的sspName是空.
        //这里作为一个标记，当发送到引擎的服务器时，作为判断。
        public string sspName;
        public string webAppName;
        public bool isWebApp;
        public string keyWordQueryText;
        public string metaDataQueryText;
       
        
    }
}
