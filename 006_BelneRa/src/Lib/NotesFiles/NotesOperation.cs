namespace NotesFiles
{
    /// <summary>
    /// One operation on the Notes side. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class NotesOperation
    {
    }
}
