/*
 * Units for a repeating interval: day, week or month, valued 0, 1 and 2.
 */
namespace Ralmeno.Replicator
{
    enum IntervalUnit
    {
        Day,

        Week,

        Month
    }
}
