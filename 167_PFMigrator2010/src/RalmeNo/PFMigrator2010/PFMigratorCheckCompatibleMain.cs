
/*
 * Declares a class that holds static state: a work path, plan and job names, and a log object.
 */
namespace RalmeNo.PFMigrator2010
{
    [Ralmeno.Common.AveVersionAttribute("$Revision: 103701 $")]
    class PFMigratorCheckCompatibleMain
    {
        private static string workPath;
        private static string planname;
        private static string jobname;
        private static Ralmeno.Common.EvtaBex mLog; 
    }
}
