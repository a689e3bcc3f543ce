namespace MigratorSecurityAPI
{
    /// <summary>
    /// Domain user search for user mapping. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class DomainUserSearcherWrapper
    {
    }
}
