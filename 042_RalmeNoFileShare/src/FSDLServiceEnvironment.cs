using System;
using System.Xml;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// The agent's environment as the connector reads it (root folder, socket and SSL modes,
    /// IPv6): the agent's own ServiceEnvironment, with the connector's own setting of its
    /// VCEnv.cfg.
    /// </summary>
    public class FSDLServiceEnvironment : Ralmeno.Common.ServiceEnvironment
    {
        /// <summary>The agent's root folder (read from the agent's service key).</summary>
        public string GetRootDirectory()
        {
            initialize();
            return mRootDir;
        }

        /// <summary>
        /// VCEnv.cfg's isReSetupConflictNetShare="true": a share already connected under other
        /// credentials is disconnected and connected again.
        /// </summary>
        public bool IsReSetupConflictNetShare
        {
            get
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(mRootDir + "\\data\\VCEnv.cfg");
                    return ((XmlElement)doc.FirstChild).GetAttribute("isReSetupConflictNetShare").Equals("true", StringComparison.OrdinalIgnoreCase);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
