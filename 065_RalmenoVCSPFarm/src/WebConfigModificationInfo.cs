namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Key properties of the SPWebConfigModification object, without body.
    /// </summary>
    public class WebConfigModificationInfo : PersistedObject
    {
        public string Name;
        public string Owner;
        public string Path;
        public uint Sequence;
        /// <summary>
        /// The modification type is held as text rather than as an enumeration value.
        /// </summary>
        public string ModType;
        public string Value;
    }
}
