namespace NotesFiles
{
    /// <summary>
    /// Log of the Notes tools. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class Logger
    {
    }
}
