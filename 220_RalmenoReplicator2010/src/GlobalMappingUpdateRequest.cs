using System;

namespace Ralmeno.Replicator2010
{
    /// <summary>
    /// All fields are public and the class has an implicit parameterless constructor, so
    /// XmlSerializer and binary serialization both carry it.
    /// </summary>
    [Serializable]
    public class GlobalMappingUpdateRequest
    {
        public bool FireFromServer;

        public string mContentXmlFromServer;

        public string mGlobalMappingXml;

        public string mFireAgentHostFullName;

        public string mFireAgentManager;

        /// <summary>
        /// Set to true for a unified parameters passed to the primary and secondary
        /// </summary>
        public bool mChangeCommitToDatabase;
    }
}
