namespace RalmeNo.Migrator
{
    //defined the day in one week
    public enum DayInWeek
    {
        /// <summary>
        /// The numbering matches System.DayOfWeek (Sunday 0 to Saturday 6), so values cast directly
        /// between the two.
        /// </summary>
        Sun = 0,
        Mon = 1,
        Tue = 2,
        Wed = 3,
        Thu = 4,
        Fri = 5,
        Sat = 6
    }
}
