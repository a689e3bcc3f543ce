/*
 * Pairs a file name with an Exchange ID, both public strings.
 */
namespace RalmeNo.PFMigrator2010
{
    public class ListFileItem
    {
        public string mFileName;
        public string mExchangeId;
    }
}
