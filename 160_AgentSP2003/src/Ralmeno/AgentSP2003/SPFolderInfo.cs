/*
 * Pairs a folder's Guid with its name as two public fields.
 */
using System;

namespace Ralmeno.AgentSP2003
{
    public class SPFolderInfo
    {
        public Guid id;
        public string name;
    }
}
