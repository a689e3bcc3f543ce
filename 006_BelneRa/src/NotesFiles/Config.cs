namespace BelneRa.NotesFiles
{
    /// <summary>
    /// Connection settings of the Notes wizard. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class Config
    {
    }
}
