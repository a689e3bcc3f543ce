namespace BelneRa.NotesFiles
{
    /// <summary>
    /// Comparison of replica histories. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class ReplicaHistoryComparer
    {
    }
}
