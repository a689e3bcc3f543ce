/*
 * One tree entry: a level, a one-character type, a name, selection and new-creation flags, and a
 * URL.
 */
using System;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class TreeItemNode
    {
        public int Level;
        public char Type;
        public string Name;
        public bool IsSelected;
        public bool IsNewCreated;
        public string Url;
    }
}
