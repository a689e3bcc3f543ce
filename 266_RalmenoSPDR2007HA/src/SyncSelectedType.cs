namespace Ralmeno.SPDR2007HA
{
    /// <summary>
    /// 0 Not Selected:nothing has been selected.The user hasn't selected any content.
    /// 1 Selected All:The user selected anything mean all objects.All objects must NOT be 0 or 2 .
    /// 2 Part Selected: The user selected something mean not all objects.some objects must be 0 or 1 or 2
    /// 
    /// </summary>
    public enum SyncSelectedType
    {
        /// <summary>
        /// The explicit numbers match the ones listed in the summary above.
        /// </summary>
        NotSelected=0,
        SelectedAll = 1,
        PartSelected=2

    }
}
