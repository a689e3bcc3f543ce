namespace Ralmeno.Common
{
    /// <summary>
    /// Where a job keeps its backup files; the job classes hold one in a field and call none of its members.
    /// </summary>
    public class BaseFileStorage
    {
    }
}
