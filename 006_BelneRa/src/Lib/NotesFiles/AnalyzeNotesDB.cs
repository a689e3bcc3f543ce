namespace NotesFiles
{
    /// <summary>
    /// Analysis of one Notes database. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class AnalyzeNotesDB
    {
    }
}
