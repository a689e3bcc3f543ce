namespace Ralmeno.Item.Backup
{
    /// <summary>
    /// One include or exclude rule of the regular expression filter; the filter keeps them in lists and calls none of its members.
    /// </summary>
    public class AveRegexFilterDto
    {
    }
}
