namespace BelneRa.NotesFiles
{
    /// <summary>
    /// Design differences between a database and its template. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class TemplateComparison
    {
    }
}
