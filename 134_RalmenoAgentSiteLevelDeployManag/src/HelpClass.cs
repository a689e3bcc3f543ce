/*
 * Static class whose only member is a private constant of regex special characters.
 */
using System;


namespace Ralmeno.AgentSiteLevelDeployManager
{
    [Serializable]
    public static class HelpClass
    {
        private const string SpecialChars = ".$^{[(|)+\\";
    }
}
