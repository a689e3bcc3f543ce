namespace Ralmeno.Wrapper.Common
{
    /// <summary>
    /// The SharePoint wrapper's list object; the archive backup keeps one as a field and calls none of its members.
    /// </summary>
    public class AveSPList
    {
    }
}
