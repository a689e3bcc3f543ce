namespace BelneRa.NotesFiles
{
    /// <summary>
    /// One difference between two replicas. The migration tool only keeps it in fields; none of its members is called.
    /// </summary>
    public class ReplicaCompareResult
    {
    }
}
