namespace NorreZo.SP2010.CMDMRP.Common
{
    /// <summary>
    /// The worker that writes a job's report; the wrapper controls keep one in a field and call none of its members.
    /// </summary>
    public class JobReportWorker
    {
    }
}
