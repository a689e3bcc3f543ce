namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// The report of an item backup; its implementers are called through no member of it.
    /// </summary>
    public interface IAveBackupReport
    {
    }
}
