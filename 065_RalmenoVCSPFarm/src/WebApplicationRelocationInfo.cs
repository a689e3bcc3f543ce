namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Used as part of a KEY that uniquely defines a web application binding (without including sites).
    /// </summary>
    public class WebApplicationRelocationInfo : PersistedObject
    {
        // These 4 things are "keys"
        public string FromHostHeader;
        public int FromPort;
        public string FromServerComment;
        /// <summary>
        /// Because IsSecure is part of the key, secure and plain bindings on the same host and port
        /// stay separate entries.
        /// </summary>
        public bool IsSecure;

        // These 2 things are what they both get changed to
        public string ToHostHeader;
        public int ToPort;
    }
}
