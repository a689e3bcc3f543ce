namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    ///    ReportResult ItemType.
    /// </summary>
    public enum ReportItemType
    {
        /// <summary>
        /// Item.
        /// </summary>
        Item = 0,
        /// <summary>
        /// Folder.
        /// </summary>
        Folder = 1,
        /// <summary>
        /// Values are explicit, so keep Link at 2 when adding kinds.
        /// </summary>
        Link = 2,
    }
}
