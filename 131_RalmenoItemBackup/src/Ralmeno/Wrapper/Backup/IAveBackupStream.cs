namespace Ralmeno.Wrapper.Backup
{
    /// <summary>
    /// The stream a backup writes its objects to; the backup classes keep one in a field and call none of its members.
    /// </summary>
    public interface IAveBackupStream
    {
    }
}
