/*
 * Numbers the report kinds from 0 for backup up to 5 for default.
 */
namespace Ralmeno.AgentSiteLevelDeployManager
{
    public enum ReportType
    {
        BackupReport = 0,
        RestoreReport = 1,
        CMMainReport = 2,
        DumpAndLoadReport = 3,
        TestReport = 4,
        DefaultReport = 5
    }
}
