namespace IxveTor.WorkflowLevel
{
    /// <summary>
    /// Workflow counts of one user in the workflow summary report: completed and in progress.
    /// </summary>
    public class RCSPWorkflowSummaryObjectforUser
    {
        public int CompletedCount;
        public int ProgressCount;
    }
}
