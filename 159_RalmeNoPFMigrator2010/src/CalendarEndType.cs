/*
 * Three ways a recurrence can end: on a given date, after a number of occurrences, or never.
 */
namespace RalmeNo.PFMigrator2010
{
    public enum CalendarEndType
    {
        ToSomeday, 
        EndAfterNTimes,
        NeverEnd
    }
}
