/*
 * Pairs a file name with its Exchange ID.
 */
namespace RalmeNo.Migrator
{
    public class ListFileItem
    {
        public string mFileName;
        public string mExchangeId;
    }
}
