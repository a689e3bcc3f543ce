namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// A site's columns as the SP2010 backups wrap them; the backup events take them and call none of their members.
    /// </summary>
    public class AveSPWebFieldCollection
    {
    }
}
