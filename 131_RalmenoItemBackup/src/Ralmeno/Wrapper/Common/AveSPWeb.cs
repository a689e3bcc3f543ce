namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// A site as the SP2010 backups wrap it; they keep them in fields and call none of its members.
    /// </summary>
    public class AveSPWeb
    {
    }
}
