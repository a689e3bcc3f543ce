/*
 * String codes, kept as text rather than numbers, that label which kind of item a browse refers
 * to.
 */
namespace RenlaTra
{
    public class BrowserType
    {
        public const string server = "2";
        public const string Database = "100";
        public const string searchConditionDoc = "200";
        public const string view = "300";
    }
}
