using System;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Plain record of four strings, and every field stays null until assigned.
    /// </summary>
    class AveMappingItem
    {
        public string Name;
        public string Type;
        public string ManageName;
        public string SSPName;
    }
}
