namespace RalmeNo.Migrator
{
    //defined the end type of the calendar
    public enum CalendarEndType
    {
        /// <summary>
        /// Each member has an explicit number, so a stored integer keeps its meaning even if
        /// members are reordered.
        /// </summary>
        ToSomeday = 0,
        EndAfterNTimes = 1,
        NeverEnd = 2
    }
}
