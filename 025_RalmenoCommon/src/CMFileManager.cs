namespace Ralmeno.Common
{
    /// <summary>
    /// The content manager's file manager; the job classes hold one in a field and call none of its members.
    /// </summary>
    public class CMFileManager
    {
    }
}
