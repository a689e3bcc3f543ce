namespace IxveTor.WorkflowLevel
{
    /// <summary>
    /// Workflow counts of one list in the workflow summary report: completed and in progress.
    /// </summary>
    public class RCSPWorkflowSummaryObjectforList
    {
        public int CompletedCount;
        public int ProgressCount;
    }
}
