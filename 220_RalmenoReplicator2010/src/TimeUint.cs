/*
 * Time unit enumeration: day, month or year.
 */
namespace Ralmeno.Replicator2010
{
    public enum TimeUint
    {
        Day,
        Month,
        Year
    }
}
