namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// The stream a restore reads its objects from; the restore classes keep one in a field and call none of its members.
    /// </summary>
    public interface IAveRestoreStream
    {
    }
}
