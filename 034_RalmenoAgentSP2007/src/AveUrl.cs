/*
 * Pairs a URL string with an integer status; these start as null and 0.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public class AveUrl
    {
        public String url;
        public int status;
    }
}
