/*
 * Serializable record that names an agent group and lists its member agent IDs.
 */
using System;
using System.Collections.Generic;

namespace Ralmeno.Replicator
{
    [Serializable]
    public class AgentGroupInfo
    {
        public string ID;
        public string Name;
        public List<string> AgentIDList;
    }
}
