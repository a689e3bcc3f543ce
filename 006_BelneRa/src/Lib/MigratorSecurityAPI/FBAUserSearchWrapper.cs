namespace MigratorSecurityAPI
{
    /// <summary>
    /// Forms-based-authentication user search for user mapping. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class FBAUserSearchWrapper
    {
    }
}
