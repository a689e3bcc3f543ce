/*
 * Pairs an SSP name with an integer status; AveSearchQuery keeps a list of these.
 */
using System;

namespace Ralmeno.AgentSP2007
{
    public class SSPStatus
    {
        public String sspName;
        public int status;

    }
}
