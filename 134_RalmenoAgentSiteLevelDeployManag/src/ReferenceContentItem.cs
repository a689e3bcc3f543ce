/*
 * Describes a referenced content item by a flag character, a name, a ContentItemType and a level.
 */
using System;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class ReferenceContentItem
    {
        public char Flag;     
        public string Name;
        public ContentItemType Type;
        public int Level;
    }
}
