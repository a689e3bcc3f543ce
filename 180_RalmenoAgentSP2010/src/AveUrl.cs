/*
 * Pairs a URL string with an integer status; the filterUrls lists of URLFilter and WSSFilter hold
 * it.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Ralmeno.AgentSP2010
{
    public class AveUrl
    {
        public string url;
        public int status;
    }
}
