/*
 * Carries one property entry: a one-character Type code, a name, a value and a path.
 */
using System;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    public class PropertyItem
    {
        public char Type;   //W:Web; L:List; F:FIed
        public string Name;
        public string Value;
        public string Path;
    }
}
