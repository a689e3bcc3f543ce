/*
 * Holds a message-solution string and a list of per-web-application entries, each with virtual
 * server and feature text.
 */
using System.Collections.Generic;

namespace RalmeNo.FileShare
{
    public class FilterConfigList
    {
        public string MessageSolution;

        public List<FilterConfig> List;
    }

    public class FilterConfig
    {
        public string WebappId;

        public string VirtualServer;

        public string ActiveFeature;
    }
}
