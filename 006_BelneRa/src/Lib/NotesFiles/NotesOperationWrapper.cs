namespace NotesFiles
{
    /// <summary>
    /// Session on the Notes side of the migration tool. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class NotesOperationWrapper
    {
    }
}
