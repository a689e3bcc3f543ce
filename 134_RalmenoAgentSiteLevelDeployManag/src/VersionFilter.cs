/*
 * Serializable version filter holding a single integer field, LastestVersionNums.
 */
using System;

namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public class VersionFilter
    {
        public int LastestVersionNums;
    }
}
