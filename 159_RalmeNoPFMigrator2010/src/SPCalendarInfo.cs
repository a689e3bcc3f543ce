/*
 * Two enums: recurrence frequency from Daily to Yearly, and the weekdays Sun through Sat, numbered
 * 0 to 6.
 */
namespace RalmeNo.PFMigrator2010
{
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103701 $")]
    public enum CalendarPatternType
    {
        Daily, Weekly, Monthly, Yearly
    }
    public enum DayInWeek
    {
        Sun, Mon, Tue, Wed, Thu, Fri, Sat
    }
}
