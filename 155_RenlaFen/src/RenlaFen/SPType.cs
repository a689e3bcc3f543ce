/*
 * Ranks scopes from farm down to list, with negative codes for special values.
 */
namespace RenlaFen
{
    internal enum SPType : int
    {
        Invalid = -2,
        TopLevel = -1,
        Farm = 0,
        WebApplication = 1,
        ContentDatabase = 2,
        SiteCollection = 3,
        Site = 4,
        List = 5,
    }
}
