/*
 * Enumerates the four recurrence patterns, daily through yearly, with values zero to three.
 */
namespace RalmeNo.Migrator
{
    //Defined calendar pattern type
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103701 $")]
    public enum CalendarPatternType
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3,
    }
}
