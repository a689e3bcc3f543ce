namespace Ralmeno.AgentSP2010
{
    public class QueryText
    {
        public string sspName;

        public string webAppName;

        /// <summary>
        /// isWebApp and isFast are independent flags, and both are false until set.
        /// </summary>
        public bool isWebApp;

        public bool isFast;

        /// <summary>
        /// For native search object. Use FullTextSqlQuery to search.
        /// </summary>
        public string keyWordQueryText;
    }
}
