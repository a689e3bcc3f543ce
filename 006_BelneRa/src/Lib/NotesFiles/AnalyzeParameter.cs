namespace NotesFiles
{
    /// <summary>
    /// Filter settings of a Notes database analysis. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class AnalyzeParameter
    {
    }
}
