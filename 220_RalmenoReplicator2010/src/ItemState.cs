namespace Ralmeno.Replicator2010
{
    public enum ItemState
    {
        /// <summary>
        /// Unvaried is 0 and the default. SecondaryDeleted is 5.
        /// </summary>
        Unvaried,
        New,
        Modified,
        Delete,
        Failed,

        /// <summary>
        /// On the second does not exist, but originally primary was
        /// </summary>
        SecondaryDeleted,
    }
}
