using Ralmeno.Sms;
namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// A Web Configuration modification.(a set)
    /// </summary>
    public class WebConfigModificationInfo : PersistedObject
    {
        public string Name;
        public string Owner;
        public string Path;
        /// <summary>
        /// Sequence is unsigned, so it is never negative, and ModType is plain text rather than an
        /// enum.
        /// </summary>
        public uint Sequence;
        public string ModType;
        public string Value;
    }
}
