namespace Ralmeno.NA2007
{
    /// <summary>
    /// The settings of an NA2007 backup or restore; the jobs keep them in a field and call none of their members.
    /// </summary>
    public class AveRestoreConfig
    {
    }
}
