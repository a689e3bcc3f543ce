using System;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A member's answer to the control job about a site's forms-based authentication web.config (read or saved).
    /// </summary>
    [Serializable]
    public class FBAMessage : RemoteMessage
    {
        public bool hasWebConfigFile;
        public string webConfigFilePath;
        public string webConfigFileString;
        public bool saveWebConfigSuccess;
    }
}
